using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DiskSpaceFinder.Tests
{
    /// <summary>
    /// Runs the stubs' SiteServer on a free loopback port over a temporary site folder, and points
    /// the default web proxy at it, as the http_proxy setting does for the program.
    /// </summary>
    public class LocalSite : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dsf-site-" + Guid.NewGuid().ToString("N"));
        public string LogPath { get { return Path.Combine(Folder, "logerror.log"); } }
        /// <summary>The server's address, as the program's http_proxy setting takes it.</summary>
        public readonly Uri Proxy;
        private readonly Process _server;
        private readonly IWebProxy _previousProxy = WebRequest.DefaultWebProxy;

        public LocalSite()
        {
            Directory.CreateDirectory(Folder);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SiteServer.exe");
            _server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", exe, port, Folder, LogPath)) { UseShellExecute = false, RedirectStandardOutput = true });
            _server.StandardOutput.ReadLine();
            Proxy = new Uri("http://127.0.0.1:" + port);
            WebRequest.DefaultWebProxy = new WebProxy(Proxy);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _previousProxy;
            try { _server.Kill(); } catch { }
            try { Directory.Delete(Folder, true); } catch { }
        }
    }
}
