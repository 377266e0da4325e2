using System;
using System.IO;
using System.Windows.Forms;
using C_QuasaRoPublic;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class UpdateTests
    {
        private static C_UpdateProgram.UpdateStatEnum CheckAgainstOffer(Version offered)
        {
            using (var site = new LocalSite())
            {
                File.WriteAllText(Path.Combine(site.Folder, "update.xml"),
                    "<Update><Product><Enabled>true</Enabled><Status>true</Status><Word>4</Word><ProductCode>DSF</ProductCode>" +
                    "<Version>" + offered + "</Version><FrameworkVersion>4.0</FrameworkVersion><Message>{standard}</Message></Product></Update>");
                using (var updater = new C_UpdateProgram(null, "DSF", null))
                {
                    return updater.CheckUpdate();
                }
            }
        }

        [Fact]
        public void CheckUpdate_FindsANewerBuildOfTheRunningVersion()
        {
            Version running = new Version(Application.ProductVersion);
            Version newer = new Version(running.Major, running.Minor, running.Build + 1, 0);

            Assert.Equal(C_UpdateProgram.UpdateStatEnum.NeedUpdate, CheckAgainstOffer(newer));
            Assert.Equal(C_UpdateProgram.UpdateStatEnum.IsCurrentVersion, CheckAgainstOffer(running));
        }

        [Fact]
        public void CheckUpdate_ReportsNoConnectionWithoutTheSite()
        {
            using (var site = new LocalSite())
            {
                using (var updater = new C_UpdateProgram(null, "DSF", null))
                {
                    Assert.Equal(C_UpdateProgram.UpdateStatEnum.NotConnected, updater.CheckUpdate());
                }
            }
        }
    }
}
