/*
 * UI tests for three custom controls, each hosted in a shown Form. C_FilePreview must drop an
 * image whose load is overtaken by a newer file, C_DiskTreeView.SetPath must resolve a path ending
 * in "..", and C_TabControl must put hidden pages back in their original order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyEmailClient;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class ControlTests
    {
        public ControlTests()
        {
            // This runs before every test, since xUnit creates a new instance for each test.
            Ui.UseFormsContext();
        }

        [Fact]
        public void FilePreview_ANewerFileReplacesAnImageStillLoading()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            {
                var preview = new C_FilePreview { Dock = DockStyle.Fill };
                form.Controls.Add(preview);
                form.Show();
                string picture = Path.Combine(folder.Root, "picture.png");
                // The test relies on this large image's load still being under way when FilePath
                // changes to the text file.
                using (var bitmap = new Bitmap(1500, 1500))
                    bitmap.Save(picture, ImageFormat.Png);

                preview.FilePath = picture;
                BackgroundWorker imageLoad = Ui.Field<BackgroundWorker>(preview, "backgroundWorker");
                preview.FilePath = Path.Combine(folder.Root, "x.txt");
                // imageLoad and textLoad are taken before and after the switch, and the wait needs
                // both to be idle, even if the control uses a new worker for the second load.
                BackgroundWorker textLoad = Ui.Field<BackgroundWorker>(preview, "backgroundWorker");
                Ui.PumpUntil(() => !imageLoad.IsBusy && !textLoad.IsBusy);
                Application.DoEvents();

                // The stale image must not be shown, and the RTF tab for the text file must be
                // selected.
                Assert.Null(Ui.Field<PictureBox>(preview, "pictureBox").Image);
                Assert.Same(Ui.Field<TabPage>(preview, "tabPageRtf"), Ui.Field<C_TabControl>(preview, "c_TabControlFile").SelectedTab);
            }
        }

        [Fact]
        public void SetPath_ReloadsAFolderWithItsOwnSubfoldersWhenAPartMatchesNoChild()
        {
            using (var folder = new TestFolder())
            using (var form = new Form())
            {
                var tree = new C_DiskTreeView { Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                form.Show();

                // ".." matches no child of "a", so the expected node is "a" itself, reloaded with
                // its own subfolder "b".
                TreeNode node = tree.SetPath(Path.Combine(folder.Root, "a", ".."));

                Assert.Equal("a", node.Text);
                Assert.Equal(new[] { "b" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void TabControl_ShowsAHiddenPageBackInItsPlaceAndReadsTheFirstPagesIndex()
        {
            using (var form = new Form())
            {
                var tabs = new C_TabControl { EnableTabCaptions = true };
                TabPage[] pages = { new TabPage("A"), new TabPage("B"), new TabPage("C"), new TabPage("D") };
                tabs.TabPages.AddRange(pages);
                form.Controls.Add(tabs);
                form.Show();
                tabs.SelectedIndex = 0;
                Assert.Equal(0, tabs.OrderIndexOfSelectedPage);

                // Hiding B and D and then showing D must put D after C, and showing B must place
                // it back between A and C, not at the end.
                tabs.HideTabPage(pages[1]);
                tabs.HideTabPage(pages[3]);
                tabs.ShowTabPage(pages[3]);
                Assert.Equal(new[] { "A", "C", "D" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                tabs.ShowTabPage(pages[1]);
                Assert.Equal(new[] { "A", "B", "C", "D" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }
    }
}
