/*
 * Tests program update checks against a LocalSite server that serves an update.xml written by
 * Offer. Offered versions are derived from the running Application.ProductVersion, so the tests
 * follow whatever version the build carries. Checks cover a newer build, the same version, an
 * older major version with a higher minor, and falling back from a dead default proxy to the
 * http_proxy variable. They also cover a download that leaves the updater usable, a program start
 * that stays quiet while updates are postponed and blocked, and a site with no list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using C_QuasaRoPublic;
using Microsoft.Win32;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class UpdateTests
    {
        private static void Offer(LocalSite site, Version offered)
        {
            // The list has one DSF product entry, and only its Version element differs between
            // tests.
            File.WriteAllText(Path.Combine(site.Folder, "update.xml"),
                "<Update><Product><Enabled>true</Enabled><Status>true</Status><Word>4</Word><ProductCode>DSF</ProductCode>" +
                "<Version>" + offered + "</Version><FrameworkVersion>4.0</FrameworkVersion><Message>{standard}</Message></Product></Update>");
        }

        private static Version NewerBuild()
        {
            Version running = new Version(Application.ProductVersion);
            return new Version(running.Major, running.Minor, running.Build + 1, 0);
        }

        private static C_UpdateProgram.UpdateStatEnum CheckAgainstOffer(Version offered)
        {
            using (var site = new LocalSite())
            {
                Offer(site, offered);
                // Each check gets its own site and updater, so two checks in one test share no
                // state.
                using (var updater = new C_UpdateProgram(null, "DSF", null))
                {
                    return updater.CheckUpdate();
                }
            }
        }

        [Fact]
        public void CheckUpdate_FindsANewerBuildOfTheRunningVersion()
        {
            Assert.Equal(C_UpdateProgram.UpdateStatEnum.NeedUpdate, CheckAgainstOffer(NewerBuild()));
            // Offering exactly the running version must report IsCurrentVersion, not NeedUpdate.
            Assert.Equal(C_UpdateProgram.UpdateStatEnum.IsCurrentVersion, CheckAgainstOffer(new Version(Application.ProductVersion)));
        }

        [Fact]
        public void CheckUpdate_OffersNoMinorUpdateFromAnOlderMajorVersion()
        {
            Version running = new Version(Application.ProductVersion);
            using (var site = new LocalSite())
            {
                Offer(site, new Version(running.Major - 1, running.Minor + 1, 0, 0));
                using (var updater = new C_UpdateProgram(null, "DSF", null))
                {
                    Assert.Equal(C_UpdateProgram.UpdateStatEnum.IsNewest, updater.CheckUpdate());
                    Assert.False(updater.MinorUpdateAvailable);
                }
            }
        }

        [Fact]
        public void CheckUpdate_ReadsTheListThroughTheSystemProxyWhenTheDirectTryFails()
        {
            // Takes a free port and closes it at once, so a proxy there refuses every connection.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            string httpProxy = Environment.GetEnvironmentVariable("http_proxy");
            using (var site = new LocalSite())
            {
                Offer(site, NewerBuild());
                // The default proxy leads to the closed port, so the first try fails; only
                // http_proxy reaches the site, and NeedUpdate shows the updater fell back to it.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + closedPort);
                Environment.SetEnvironmentVariable("http_proxy", site.Proxy.ToString());
                try
                {
                    using (var updater = new C_UpdateProgram(null, "DSF", null))
                    {
                        Assert.Equal(C_UpdateProgram.UpdateStatEnum.NeedUpdate, updater.CheckUpdate());
                    }
                }
                finally
                {
                    // Restored even on failure, since the variable belongs to the whole test
                    // process.
                    Environment.SetEnvironmentVariable("http_proxy", httpProxy);
                }
            }
        }

        [Fact]
        public void DownloadFileAsync_LeavesTheUpdaterFreeForTheNextCheck()
        {
            // The download's completion event is posted through this context and raised while
            // PumpUntil pumps.
            Ui.UseFormsContext();
            using (var site = new LocalSite())
            {
                Offer(site, NewerBuild());
                File.WriteAllText(Path.Combine(site.Folder, "notes.txt"), "notes");
                using (var updater = new C_UpdateProgram(null, "DSF", null))
                {
                    updater.CheckUpdate();
                    bool completed = false;
                    updater.OnDownloadCompleted += (s, e) => completed = true;
                    // The download folder under the site folder is not created here before the
                    // call.
                    updater.DownloadFileAsync(new Uri(site.Proxy, "notes.txt").ToString(), Path.Combine(site.Folder, "download", "notes.txt"));
                    Ui.PumpUntil(() => completed);

                    Assert.Equal("notes", File.ReadAllText(Path.Combine(site.Folder, "download", "notes.txt")));
                    // A second check after the download must still give NeedUpdate, so the updater
                    // is not left busy.
                    Assert.Equal(C_UpdateProgram.UpdateStatEnum.NeedUpdate, updater.CheckUpdate());
                }
            }
        }

        [Fact]
        public void AutoUpdate_AtStartOffersNothingWhilePostponedAndSkipped_AndTheWindowStillCloses()
        {
            Version offered = NewerBuild();
            using (var site = new LocalSite())
            using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\EvraLia\DiskSpaceFinder\Settings"))
            {
                Offer(site, offered);
                object updateTime = settings.GetValue("UpdateTime"), blockedVersion = settings.GetValue("BlockedVersion");
                // UpdateTime one hour ahead postpones the check at start, and BlockedVersion names
                // the offered version; the time is written as yyyyMMddHHmmss text.
                settings.SetValue("UpdateTime", DateTime.Now.AddHours(1).ToString("yyyyMMddHHmmss"));
                settings.SetValue("BlockedVersion", offered.ToString());
                settings.Flush();
                Process program = Ui.StartProgram(site.Proxy);
                try
                {
                    string window = Ui.WaitForWindow("^Disk Space Finder$");
                    // Five seconds give the program time to query the site at start; no visible
                    // Program update window may appear.
                    Thread.Sleep(5000);
                    Assert.Equal("", Ui.Xdotool("search --onlyvisible --name \"^Program update$\""));
                    Ui.CloseWindow(long.Parse(window));
                    Assert.True(program.WaitForExit(30000), "the main window did not close when asked");
                }
                finally
                {
                    try { program.Kill(); } catch { }
                    if (updateTime == null) settings.DeleteValue("UpdateTime", false); else settings.SetValue("UpdateTime", updateTime);
                    if (blockedVersion == null) settings.DeleteValue("BlockedVersion", false); else settings.SetValue("BlockedVersion", blockedVersion);
                }
            }
        }

        [Fact]
        public void CheckUpdate_ReportsNoConnectionWithoutTheSite()
        {
            using (var site = new LocalSite())
            {
                using (var updater = new C_UpdateProgram(null, "DSF", null))
                {
                    // No Offer is written, so the site serves no list, and the check must report
                    // NotConnected.
                    Assert.Equal(C_UpdateProgram.UpdateStatEnum.NotConnected, updater.CheckUpdate());
                }
            }
        }
    }
}
