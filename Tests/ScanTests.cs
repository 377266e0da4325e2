/*
 * Checks C_DirFinder scan results against the TestFolder tree of four files of 100, 50, 30 and 20
 * bytes. It also checks the folder filter for each scan mode and C_Counter's command limits. Each
 * scan test builds a fresh tree and removes it afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class ScanTests
    {
        [Fact]
        public void GrabDir_TotalsNestedFoldersAndCountsPerExtension()
        {
            using (var folder = new TestFolder())
            {
                C_DirInfo info = new C_DirFinder().GrabDir(folder.Root, C_DirFinder.ScanModeEnum.AllFiles);

                // 200 = 100 + 50 + 30 + 20, and the folders a and a/b make 2.
                Assert.Equal(200, info.Size);
                Assert.Equal(4, info.FilesCount);
                Assert.Equal(2, info.FoldersCount);
                // w.TXT is counted with .txt: three files, 100 + 50 + 20 = 170.
                Assert.Equal(3, info.FileTypes[".txt"].FilesCount);
                Assert.Equal(170, info.FileTypes[".txt"].Size);
                Assert.Equal(1, info.FileTypes[".jpg"].FilesCount);
                // a/b holds z.jpg (30) and w.TXT (20), so 50.
                Assert.Equal(50, info.SubDir["a"].SubDir["b"].Size);
            }
        }

        [Fact]
        public void GrabDir_FileMaskLimitsTheCountedFiles()
        {
            using (var folder = new TestFolder())
            {
                // With the file mask *.jpg, only z.jpg's 30 bytes count and no .txt entry is made.
                C_DirInfo info = new C_DirFinder().GrabDir(folder.Root, C_DirFinder.ScanModeEnum.AllFiles, "*", "*.jpg");

                Assert.Equal(30, info.Size);
                Assert.Equal(1, info.FilesCount);
                Assert.False(info.FileTypes.ContainsKey(".txt"));
            }
        }

        [Fact]
        public void FullPath_JoinsNestedFoldersUnderTheRootName()
        {
            using (var folder = new TestFolder())
            {
                C_DirInfo info = new C_DirFinder().GrabDir(folder.Root, C_DirFinder.ScanModeEnum.AllFiles);
                // FullPath joins the names from the root down, so the root's name is set to its
                // full path first.
                info.Name = folder.Root;

                Assert.Equal(Path.Combine(folder.Root, "a", "b"), info.SubDir["a"].SubDir["b"].FullPath);
            }
        }

        [Fact]
        public void IsAllowedFolder_FollowsTheScanMode()
        {
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // The temp folder passes OnlyDataFolders but a desktop subfolder does not;
            // NoSystemNoProgramsFolders lets that subfolder through, AllFiles allows documents,
            // and an unknown mode refuses it.
            Assert.True(C_DirFinder.IsAllowedFolder(C_DirFinder.ScanModeEnum.OnlyDataFolders, Path.GetTempPath()));
            Assert.False(C_DirFinder.IsAllowedFolder(C_DirFinder.ScanModeEnum.OnlyDataFolders, Path.Combine(desktop, "x")));
            Assert.True(C_DirFinder.IsAllowedFolder(C_DirFinder.ScanModeEnum.NoSystemNoProgramsFolders, Path.Combine(desktop, "x")));
            Assert.True(C_DirFinder.IsAllowedFolder(C_DirFinder.ScanModeEnum.AllFiles, personal));
            Assert.False(C_DirFinder.IsAllowedFolder((C_DirFinder.ScanModeEnum)99, personal));
        }

        [Fact]
        public void CheckLimit_RefusesACommandPastItsLimitButNeverAScan()
        {
            var counter = new C_Counter();
            // DeleteFile is allowed at 7 and refused at 8. CopyFile keeps its own count, and
            // ScanFolder passes even at 1000 scans.
            counter.DeleteFile = 7;
            Assert.True(counter.checkLimit(C_DiskInfoControl.CommandEnum.DeleteFile));
            counter.DeleteFile = 8;
            Assert.False(counter.checkLimit(C_DiskInfoControl.CommandEnum.DeleteFile));
            Assert.True(counter.checkLimit(C_DiskInfoControl.CommandEnum.CopyFile));
            counter.ScanCount = 1000;
            Assert.True(counter.checkLimit(C_DiskInfoControl.CommandEnum.ScanFolder));
        }
    }
}
