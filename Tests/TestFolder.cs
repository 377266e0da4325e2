/*
 * Builds a temporary tree of zero-filled files whose sizes the scan tests add up, and deletes it
 * on Dispose. The assembly attribute turns off parallel test runs, since tests here share the
 * default web proxy, the registry and the program's windows.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiskSpaceFinder.Tests
{
    /// <summary>
    /// A temporary folder tree with files of known sizes, removed after the test:
    /// root/x.txt 100, root/a/y.txt 50, root/a/b/z.jpg 30, root/a/b/w.TXT 20.
    /// </summary>
    public class TestFolder : IDisposable
    {
        /// <summary>
        /// The GUID gives each instance its own root, so trees from different tests never collide.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "dsf-test-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Write("x.txt", 100);
            Write(Path.Combine("a", "y.txt"), 50);
            Write(Path.Combine("a", "b", "z.jpg"), 30);
            Write(Path.Combine("a", "b", "w.TXT"), 20);
        }

        public string Write(string relativePath, int size)
        {
            string path = Path.Combine(Root, relativePath);
            // Missing parent folders are created, so nested paths can be written in any order.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        public void Dispose()
        {
            // A failed delete is ignored, so a locked leftover does not fail the test.
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
