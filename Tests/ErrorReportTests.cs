/*
 * Checks error reporting three ways. A report archived through a LocalSite server must reach that
 * server's log. A report sent through a proxy that drops every connection must stay queued and be
 * retried only after a wait. The library's error dialog must size itself to show its whole message
 * panel, both with and without details. The retry test swaps WebRequest.DefaultWebProxy and
 * restores it in finally, so later tests get back the proxy they had.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class ErrorReportTests
    {
        [Fact]
        public void Archive_PostsTheReportToTheWebService()
        {
            using (var site = new LocalSite())
            {
                var sender = new C_ExceptionSender("test-key", "test-source");

                // The server writes each request to LogPath, so finding the operation name and its
                // input parameter there shows the POST reached it.
                Assert.True(sender.Archive(new InvalidOperationException("report me")));
                string log = File.ReadAllText(site.LogPath);
                Assert.Contains("LogError", log);
                Assert.Contains("inputKey", log);
            }
        }

        [Fact]
        public void Send_WaitsBeforeTryingAFailedUploadAgain()
        {
            // Lets completions of background uploads come back to this thread, where PumpUntil
            // runs them.
            Ui.UseFormsContext();
            // A proxy that drops every connection, so each upload fails.
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 makes the system pick a free loopback port, read back from LocalEndpoint
            // below.
            proxy.Start();
            int connections = 0;
            Task.Run(() =>
            {
                try
                {
                    // The loop ends when Stop closes the listener and AcceptTcpClient throws; both
                    // exception types are swallowed so the task ends quietly.
                    while (true)
                        using (proxy.AcceptTcpClient())
                            Interlocked.Increment(ref connections);
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            IWebProxy previousProxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
            var sender = new C_ExceptionSender("test-key", "test-source");
            try
            {
                Assert.True(sender.Send(new InvalidOperationException("report me")));
                Stopwatch watch = Stopwatch.StartNew();
                // Three seconds of pumping: one connection is the first try alone, two allows one
                // retry, and more would mean retries with no wait between them.
                Ui.PumpUntil(() => watch.Elapsed.TotalSeconds >= 3);

                Assert.InRange(connections, 1, 2);
                Assert.False(sender.IsEmpty);
            }
            finally
            {
                // The Forms retry timer is switched off so it cannot tick into the next test after
                // the proxy is gone.
                Ui.Field<System.Windows.Forms.Timer>(sender, "_timer").Enabled = false;
                WebRequest.DefaultWebProxy = previousProxy;
                proxy.Stop();
            }
        }

        [Fact]
        public void LibraryErrorDialog_ShowsItsWholeMessagePanelWithAndWithoutDetails()
        {
            using (var dialog = new C_QuasaRoPublic.C_Exception(new InvalidOperationException("shown")))
            {
                dialog.Show();
                Application.DoEvents();
                Panel panelBase = Ui.Field<Panel>(dialog, "panelBase");
                // Collapsed, the client area must be at least as tall as panelBase so no part of
                // the message is cut off; the message reports both heights.
                Assert.True(dialog.ClientSize.Height >= panelBase.Height, "collapsed: " + dialog.ClientSize.Height + " < " + panelBase.Height);

                Ui.Field<CheckBox>(dialog, "checkBoxShowDetails").Checked = true;
                Application.DoEvents();
                // With details shown, at least 220 more pixels must fit below the panel.
                Assert.True(dialog.ClientSize.Height >= panelBase.Height + 220, "with details: " + dialog.ClientSize.Height);
            }
        }
    }
}
