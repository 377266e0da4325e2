/*
 * Integration tests for C_DiskInfoControl that scan a TestFolder in a shown Form. They check the
 * folder, file and file-type grids, navigation through RootPath, and the delete commands. The
 * assertions expect the folder to hold x.txt and other files at its root and a subfolder "a"
 * containing "b".
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class DiskInfoControlTests
    {
        public DiskInfoControlTests()
        {
            Ui.UseFormsContext();
        }

        private static C_DiskInfoControl ScanInForm(Form form, string root)
        {
            // Each test starts from a completed scan of root, because this helper returns only
            // once DirFinder has finished and CurrentFolder is set, with the file-size limit at 0.
            var control = new C_DiskInfoControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            control.numericUpDownFileSizeLimit.Value = 0;
            control.RootPath = root;
            control.GrabFolder(root, "*.*", "*", C_DirFinder.ScanModeEnum.AllFiles);
            Ui.PumpUntil(() => !control.DirFinder.IsBusy && control.CurrentFolder != null);
            return control;
        }

        [Fact]
        public void GrabFolder_ListsSubfoldersAndTheChosenFoldersFilesBiggestFirst()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            {
                C_DiskInfoControl control = ScanInForm(form, folder.Root);
                DataGridView folders = Ui.Field<DataGridView>(control, "dataGridViewFolders");
                DataGridView files = Ui.Field<DataGridView>(control, "dataGridViewFiles");
                // The root view shows four files and two folder rows, with "a" in the second row.
                Ui.PumpUntil(() => files.Rows.Count == 4 && !control.IsBusy);
                Assert.Equal(2, folders.Rows.Count);
                Assert.Equal("a", folders.Rows[1].Cells[0].Value);

                // Selecting "a" switches the file grid to its three files ordered by size, with
                // y.txt first and the last one 20 bytes.
                folders.CurrentCell = folders.Rows[1].Cells[0];
                Ui.PumpUntil(() => files.Rows.Count == 3 && !control.IsBusy);

                Assert.Equal("y.txt", files.Rows[0].Cells[0].Value);
                Assert.Equal(20L, files.Rows[2].Cells[2].Value);
            }
        }

        [Fact]
        public void FileTypes_ListTheFilesOfTheChosenExtensionWhateverTheirCase()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            {
                C_DiskInfoControl control = ScanInForm(form, folder.Root);
                DataGridView files = Ui.Field<DataGridView>(control, "dataGridViewFiles");
                DataGridView types = Ui.Field<DataGridView>(control, "dataGridViewFileExt");
                Ui.PumpUntil(() => files.Rows.Count == 4 && !control.IsBusy);

                // Tab 1 is the file-type view, where the .TXT row totals 170 bytes. The file grid
                // then lists the three files of that type, including w.TXT, which differs only in
                // case.
                Ui.Field<TabControl>(control, "tabControlInfo").SelectedIndex = 1;
                Ui.PumpUntil(() => types.Rows.Count == 2 && !control.IsBusy);
                Assert.Equal(".TXT", types.Rows[0].Cells[0].Value);
                Assert.Equal(170L, types.Rows[0].Cells[1].Value);

                Ui.PumpUntil(() => files.Rows.Count == 3 && !control.IsBusy);
                Assert.Equal(new[] { "x.txt", "y.txt", "w.TXT" }, new[] { files.Rows[0].Cells[0].Value, files.Rows[1].Cells[0].Value, files.Rows[2].Cells[0].Value });
            }
        }

        [Fact]
        public void RootPath_ShowsANestedScannedFolderWithoutANewScan()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            {
                C_DiskInfoControl control = ScanInForm(form, folder.Root);

                // Moving RootPath to the already scanned a\b must switch CurrentFolder at once,
                // with no wait, and show its size of 50.
                control.RootPath = Path.Combine(folder.Root, "a", "b");

                Assert.Equal("b", control.CurrentFolder.Name);
                Assert.Equal(50, control.CurrentFolder.Size);
            }
        }

        [Fact]
        public void DoCommand_DeletesTheConfirmedFileAndTheNonEmptyFolderOnRetry()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            using (Ui.Answer(f => f is FormConfirm, DialogResult.Yes))
            {
                C_DiskInfoControl control = ScanInForm(form, folder.Root);
                DataGridView files = Ui.Field<DataGridView>(control, "dataGridViewFiles");
                DataGridView folders = Ui.Field<DataGridView>(control, "dataGridViewFolders");
                Ui.PumpUntil(() => files.Rows.Count == 4 && !control.IsBusy);
                files.ClearSelection();
                files.Rows[0].Selected = true;

                // Row 0 of the root file grid is x.txt, so that file is the one deleted after the
                // Yes confirmation.
                Ui.Call(control, "DoCommand", files, C_DiskInfoControl.CommandEnum.DeleteFile);

                Assert.False(File.Exists(Path.Combine(folder.Root, "x.txt")));

                using (Ui.Answer(f => !(f is FormConfirm), DialogResult.Retry))
                {
                    folders.ClearSelection();
                    foreach (DataGridViewRow row in folders.Rows)
                        row.Selected = (string)row.Cells[0].Value == "a";
                    // The test expects deleting the non-empty folder "a" to raise a dialog other
                    // than FormConfirm, and the folder to be gone after Retry is answered.
                    Ui.Call(control, "DoCommand", folders, C_DiskInfoControl.CommandEnum.DeleteDir);
                }

                Assert.False(Directory.Exists(Path.Combine(folder.Root, "a")));
            }
        }
    }
}
