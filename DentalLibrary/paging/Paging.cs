/*
 * Computes the page count and a window of at most ten page links around the current page.
 * setPageNum must be called first, since until then every getter returns 1.
 */
namespace DentalLibrary.paging
{
	public class Paging
	{
		public Paging()
		{}

		private int firstPage = 1;

		private int lastPage = 1;

		private int pages = 1;

		private int pageNow = 1;

		/// <summary>
		/// Inputs out of range are normalised: a page below 1 becomes 1, negative records become 0,
		/// and a page size of 0 or less becomes 10. The page count is rounded up, so 250 records at
		/// 20 per page give 13 pages.
		/// </summary>
		public void setPageNum(int pageNo, int recordsCount, int eachRecords)
		{
			int pageNum = 0;

			if(pageNo<=0)
				pageNo = 1;

			if(recordsCount<0)
				recordsCount = 0;

			if(eachRecords<=0)
				eachRecords = 10;

			if(recordsCount%eachRecords > 0)
			{
				pageNum = (recordsCount/eachRecords)+1;
			}
			else
			{
				pageNum = recordsCount/eachRecords;
			}
			pages = pageNum;
			if ( pageNo > pageNum)
			{
				pageNo = pageNum;
			}

			pageNow = pageNo;

			// With no records pageNum is 0, so the current page is forced back to 1 while pages
			// and lastPage stay 0.
			if(pageNow<=0)
				pageNow=1;
	
			if(pageNum < 10)
			{
				this.firstPage = 1;
				this.lastPage = pageNum;
			}
			else
			{
				// With ten or more pages the window is always ten wide. Pages 1 to 5 give 1..10;
				// page 11 of 13 first gives 7..16, then shifts to 4..13.
				if(pageNo-4 < 1)
				{
					this.firstPage = 1;
					if ( pageNo+5 > pageNum)
					{
						this.lastPage = pageNum;
					}
					else
					{
						this.lastPage = 10;
					}
				}
				else
				{
					this.firstPage=(pageNo-4);

					if(pageNo+5 > pageNum)
					{
						this.lastPage = pageNum;
						this.firstPage = lastPage -9;
					}
					else
					{
						this.lastPage=(pageNo+5);
					}
				}

			}
		}

		public int getFirstPage()
		{
			return firstPage;
		}

		public int getLastPage()
		{
			return lastPage;
		}

		public int getPages()
		{
			return pages;
		}

		public int getPageNo()
		{
			return pageNow;
		}


	}
}
