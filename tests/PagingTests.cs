/*
 * Checks Paging's page count, current page and the window of at most ten page links around the
 * current page.
 */
using DentalLibrary.paging;
using Xunit;

namespace Dental.Tests
{
    public class PagingTests
    {
        [Theory]
        [InlineData(2, 1, 10)]
        [InlineData(12, 8, 17)]
        [InlineData(28, 21, 30)]
        public void windowOfTenPagesAroundTheCurrentOne(int page, int first, int last)
        {
            Paging paging = new Paging();
            // 300 records at 10 a page give 30 pages; the window runs from 4 before the current
            // page to 5 after it (12 gives 8 to 17), shifted to stay within 1 to 30 (2 gives 1 to
            // 10, 28 gives 21 to 30).
            paging.setPageNum(page, 300, 10);
            Assert.Equal(30, paging.getPages());
            Assert.Equal(page, paging.getPageNo());
            Assert.Equal(first, paging.getFirstPage());
            Assert.Equal(last, paging.getLastPage());
        }

        [Fact]
        public void badInputIsClamped()
        {
            Paging paging = new Paging();
            // A negative record count and a zero page size give no pages, page 1 and an empty
            // window from 1 to 0.
            paging.setPageNum(0, -5, 0);
            Assert.Equal(0, paging.getPages());
            Assert.Equal(1, paging.getPageNo());
            Assert.Equal(1, paging.getFirstPage());
            Assert.Equal(0, paging.getLastPage());

            // 25 records at the default 10 a page round up to 3 pages; a page past the end is the last.
            paging.setPageNum(50, 25, -1);
            Assert.Equal(3, paging.getPages());
            Assert.Equal(3, paging.getPageNo());
            Assert.Equal(3, paging.getLastPage());
        }
    }
}
