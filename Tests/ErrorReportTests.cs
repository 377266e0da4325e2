using System;
using System.IO;
using Xunit;

namespace DiskSpaceFinder.Tests
{
    public class ErrorReportTests
    {
        [Fact]
        public void Archive_PostsTheReportToTheWebService()
        {
            using (var site = new LocalSite())
            {
                var sender = new C_ExceptionSender("test-key", "test-source");

                Assert.True(sender.Archive(new InvalidOperationException("report me")));
                string log = File.ReadAllText(site.LogPath);
                Assert.Contains("LogError", log);
                Assert.Contains("inputKey", log);
            }
        }
    }
}
