/*
 * Tests the main window in two ways. In-process tests build FormMain on this thread and read its
 * private controls through Ui.Field. Out-of-process tests start the exe under mono and drive it
 * with xdotool and X client messages. They save the registry values they change and restore them
 * in finally.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            // xUnit makes a new instance for each test, so every test here gets the Forms context
            // before it creates a window.
            Ui.UseFormsContext();
        }

        [Fact]
        public void MainWindow_OpensWithDrivesScanModesAndPreviewModes()
        {
            using (var form = new FormMain())
            {
                form.Show();
                Application.DoEvents();

                Assert.True(Ui.Field<ComboBox>(form, "comboBoxDisk").Items.Count > 0);
                // Scan and preview modes have fixed counts; drives and special folders depend on
                // the machine, so they are only checked for being filled.
                Assert.Equal(4, Ui.Field<ComboBox>(form, "comboBoxScanMode").Items.Count);
                Assert.Equal(3, Ui.Field<ComboBox>(form, "comboBoxPreview").Items.Count);
                Assert.True(Ui.Field<ComboBox>(form, "comboBoxSpecialFolder").Items.Count > 1);
                // A non-null TopNode shows the tree was filled when the window opened.
                Assert.NotNull(Ui.Field<C_DiskTreeView>(form, "c_DiskTreeView1").TopNode);
            }
        }

        [Fact]
        public void MainWindow_OpensWhereItsPlaceWasSaved()
        {
            using (RegistryKey saved = Registry.CurrentUser.CreateSubKey(@"Software\EvraLia\DiskSpaceFinder\Controls\FormMain"))
            {
                object left = saved.GetValue("Left"), top = saved.GetValue("Top");
                // Known coordinates are stored, and xdotool's shell output must then place the
                // window at exactly X=130 and Y=70.
                saved.SetValue("Left", 130);
                saved.SetValue("Top", 70);
                // Flush writes the values out so the newly started process reads them.
                saved.Flush();
                Process program = Ui.StartProgram();
                try
                {
                    Assert.Contains("X=130\nY=70\n", Ui.Xdotool("getwindowgeometry --shell " + Ui.WaitForWindow("^Disk Space Finder$")));
                }
                finally
                {
                    try { program.Kill(); } catch { }
                    // A value that did not exist before is deleted; otherwise the old value is
                    // written back.
                    if (left == null) saved.DeleteValue("Left", false); else saved.SetValue("Left", left);
                    if (top == null) saved.DeleteValue("Top", false); else saved.SetValue("Top", top);
                }
            }
        }

        [Fact]
        public void Settings_StoresTheLanguagePickedLastThoughItIsTheRunningOne()
        {
            const string settingsKey = @"Software\EvraLia\DiskSpaceFinder\Settings";
            object language;
            // Each key is closed at once, so this process reads again what the program wrote.
            using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(settingsKey))
            {
                language = settings.GetValue("Language");
                // sk-SK is stored as the language before start, so it is the running one.
                settings.SetValue("Language", "sk-SK");
            }
            Process program = Ui.StartProgram();
            try
            {
                string main = Ui.WaitForWindow("^Disk Space Finder$");
                // The click at 947,19 in the main window opens the Settings window.
                Ui.Xdotool("mousemove --window " + main + " 947 19 click 1");
                string window = Ui.WaitForWindow("^Settings$");
                // The running language is Slovak: pick English, refuse the restart, then pick Slovak again.
                // A pick that comes before the window takes input is lost, so it is tried again.
                for (int attempt = 0; attempt < 3; attempt++)
                {
                    // Up moves the list from Slovak to English; the loop stops once a Confirmation
                    // window shows, and the synced search after it fails the test if none ever
                    // does.
                    Ui.Xdotool("sleep 1 mousemove --window " + window + " 178 65 click 1 sleep 0.5 key Up");
                    if (Ui.Xdotool("sleep 3 search --onlyvisible --name \"Confirmation$\"") != "")
                        break;
                }
                // Escape refuses the restart.
                Ui.Xdotool("search --sync --onlyvisible --name \"Confirmation$\" sleep 0.5 key Escape");
                // Down picks Slovak again, and the pause lets the pick settle before the window
                // closes.
                Ui.Xdotool("mousemove --window " + window + " 178 65 click 1 sleep 0.5 key Down sleep 1");
                // WaitForWindow returns the window id as decimal text, parsed here for
                // CloseWindow.
                Ui.CloseWindow(long.Parse(main));
                Assert.True(program.WaitForExit(30000), "the main window did not close when asked");

                // The key is opened fresh after exit, so the value read is what the program stored
                // on close.
                using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(settingsKey))
                    Assert.Equal("sk-SK", settings.GetValue("Language"));
            }
            finally
            {
                try { program.Kill(); } catch { }
                using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(settingsKey))
                    if (language == null) settings.DeleteValue("Language", false); else settings.SetValue("Language", language);
            }
        }

        [Fact]
        public void Scan_CountsTowardsTheTrialAndTheCountSurvivesANewWindow()
        {
            using (var folder = new TestFolder())
            {
                long before;
                using (var form = new FormMain())
                {
                    form.Show();
                    // The count is read before the scan so the later check can look for exactly
                    // one more.
                    before = Ui.Field<C_Counter>(form, "_counter").ScanCount;
                    Ui.Field<Label>(form, "labelPath").Text = folder.Root;
                    // The private Scan method reads its folder from labelPath's text.
                    Ui.Call(form, "Scan");
                    var info = Ui.Field<C_DiskInfoControl>(form, "c_DiskInfoControl1");
                    // Both conditions are needed: an idle finder with no current folder means the
                    // scan has not started yet.
                    Ui.PumpUntil(() => !info.DirFinder.IsBusy && info.CurrentFolder != null);
                    Assert.Equal("Rescan", Ui.Field<Button>(form, "buttonRun").Text);
                }
                using (var form = new FormMain())
                {
                    // A new window reads the count again, so the increase must have been stored
                    // outside the first window.
                    Assert.Equal(before + 1, Ui.Field<C_Counter>(form, "_counter").ScanCount);
                }
            }
        }
    }
}
