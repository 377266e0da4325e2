/*
 * Checks what happens when the licence library refuses to load. The client must have no instance,
 * its stat value must be invalid, and activation must fail. After LoadModule, the main window must
 * stay in TrialExpired mode with no stat value.
 */
using System;
using C_QuasaRo;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void RefusingLicenceLibrary_GivesNoInstanceAndNoActivation()
        {
            var client = new C_QuasaRoClientPublic(this, "DSFA,DSFB", "http://www.evralia.example/");
            var statValue = new C_AppInfo.TStatValue(this, client);

            Assert.Null(client.Instance);
            Assert.False(statValue.Valid);
            Assert.False(client.Activate("ANY-KEY", statValue, client.GetDefaultFileName(2)));
        }

        [Fact]
        public void MainWindow_StaysInTrialExpiredModeAfterLoadingTheModule()
        {
            using (var form = new FormMain())
            {
                form.LoadModule();

                Assert.Equal(FormMain.AppModeEnum.TrialExpired, form.AppMode);
                Assert.Null(form.GetStatValue());
            }
        }
    }
}
