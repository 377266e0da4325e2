/*
 * Tests string, picture, flag and compression helpers. Most checks run the same input through both
 * Global_Fun and Global_Fun_Web, so the two must agree. Helpers that walk a string run inside
 * Within5Seconds, so a loop that never ends fails the test instead of hanging the run. HasDrawing
 * checks that GenPicture drew something, and CompressFiles works on a TestFolder tree.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using C_QuasaRoPublic;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Runs the work on a pool thread and fails after five seconds; a stuck task is left
        /// running, since a Task cannot be stopped from outside.
        /// </summary>
        private static string Within5Seconds(Func<string> work)
        {
            Task<string> task = Task.Run(work);
            Assert.True(task.Wait(5000), "no end in sight");
            return task.Result;
        }

        [Fact]
        public void GetSecureHtml_RenamesSrcBeforeAnyWhitespaceAndEqualsAndEndsOnATrailingSrc()
        {
            bool found;
            // src becomes _src_ even when a tab or CR LF sits before the equals sign, and found
            // reports the change.
            Assert.Equal("<img _src_\t=\"a.png\">", Global_Fun.GetSecureHtml("<img src\t=\"a.png\">", out found));
            Assert.True(found);
            Assert.Equal("<img _src_\r\n=\"a.png\">", Global_Fun_Web.GetSecureHtml("<img src\r\n=\"a.png\">", out found));
            Assert.True(found);

            // A trailing src with no equals sign after it is left as it is, and the call must
            // still return.
            Assert.Equal("see src", Within5Seconds(() => { bool f; return Global_Fun.GetSecureHtml("see src", out f); }));
            Assert.Equal("see src", Within5Seconds(() => { bool f; return Global_Fun_Web.GetSecureHtml("see src", out f); }));
        }

        [Fact]
        public void ReplaceStr_ReplacesEachMatchOnceWhenTheValueHoldsTheName()
        {
            // The value "&amp;" itself holds "&", so the search must go on past each inserted
            // value; each & must become &amp; exactly once.
            Assert.Equal("a &amp; b &amp;", Within5Seconds(() => Global_Fun.ReplaceStr("a & b &", "&", "&amp;", StringComparison.Ordinal)));
            Assert.Equal("a &amp; b &amp;", Within5Seconds(() => Global_Fun_Web.ReplaceStr("a & b &", "&", "&amp;", StringComparison.Ordinal)));
            // An empty name gives the text back unchanged within the time limit.
            Assert.Equal("text", Within5Seconds(() => Global_Fun.ReplaceStr("text", "", "x", StringComparison.Ordinal)));
        }

        [Fact]
        public void Hodnota_ReadsAnEmptyValueAndNoneAfterAPrefixAtTheEnd()
        {
            // Only the first [ ] pair is read, and it is empty, so the result is "" rather than
            // "x".
            Assert.Equal("", Global_Fun.Hodnota("a=[];b=[x]", "[", "]", StringComparison.Ordinal));
            Assert.Equal("", Global_Fun_Web.Hodnota("a=[];b=[x]", "[", "]", StringComparison.Ordinal));
            // When the prefix is the last thing in the text there is no value at all, and null
            // comes back instead of "".
            Assert.Null(Global_Fun.Hodnota("key=", "=", ";", StringComparison.Ordinal));
            Assert.Null(Global_Fun_Web.Hodnota("key=", "=", ";", StringComparison.Ordinal));
        }

        private static bool HasDrawing(Image picture)
        {
            // Copying into a Bitmap lets GetPixel work on any Image; a pixel that differs from the
            // top-left one counts as drawing, so a one-colour picture gives false.
            using (var bitmap = new Bitmap(picture))
            {
                Color first = bitmap.GetPixel(0, 0);
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (bitmap.GetPixel(x, y) != first)
                            return true;
            }
            return false;
        }

        [Fact]
        public void GenPicture_ReturnsTheDrawnPicture()
        {
            // The Point is read in swapped order for the size: Point(40, 100) gives a picture 100
            // wide and 40 high.
            using (Image picture = Global_Fun.GenPicture("AB", new Point(40, 100)))
            {
                Assert.Equal(new Size(100, 40), picture.Size);
                Assert.True(HasDrawing(picture));
            }
            using (Image picture = Global_Fun_Web.GenPicture("AB", new Point(40, 100)))
            {
                Assert.True(HasDrawing(picture));
            }
        }

        [Fact]
        public void AddRemoveStatValue_KeepsEachFlagBetweenCommas()
        {
            // Flags are kept upper-cased between commas: null plus a gives ",A,", adding b gives
            // ",A,B,", removing b from ",A,B,C," leaves ",A,C,", and removing the only flag gives
            // null.
            Assert.Equal(",A,", C_Functions.AddRemoveStatValue(null, "a", true));
            Assert.Equal(",A,B,", C_Functions.AddRemoveStatValue(",A,", "b", true));
            Assert.Equal(",A,C,", C_Functions.AddRemoveStatValue(",A,B,C,", "b", false));
            Assert.Null(C_Functions.AddRemoveStatValue(",B,", "b", false));
        }

        [Fact]
        public void CompressFiles_WritesIntoTheOutputFolder()
        {
            using (var folder = new TestFolder())
            {
                // The a/b folder already exists in the TestFolder tree; x.txt must be packed there
                // as x.txt.gz and not beside its source.
                string output = Path.Combine(folder.Root, "a", "b");

                C_Zip.CompressFiles(folder.Root, "*.txt", Path.Combine(output, "packed.gz"));

                Assert.True(File.Exists(Path.Combine(output, "x.txt.gz")));
                Assert.False(File.Exists(Path.Combine(folder.Root, "x.txt.gz")));
            }
        }
    }
}
