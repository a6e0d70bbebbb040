using System;
using Xunit;

namespace OFMBundleMain.Tests
{
    public class PageManagerTests
    {
        [Fact]
        public void StepsFollowTheSequenceAndSkipDisabledPages()
        {
            using (PageManager pages = new PageManager())
            {
                pages.AddNewPage("welcome", 1, true, "welcome");
                pages.AddNewPage("setup", 3, true, "setup");
                pages.AddNewPage("licence", 2, true, "licence");
                pages.DisablePage("licence");

                Assert.Equal("setup", pages.GetNextPage("welcome"));
                Assert.Null(pages.GetNextPage("setup"));
                Assert.Equal("welcome", pages.GetPreviousPage("setup"));
                Assert.Null(pages.GetPreviousPage("welcome"));
                Assert.Throws<NotSupportedException>(() => pages.AddNewPage("again", 3, true, "again"));
            }
        }
    }
}
