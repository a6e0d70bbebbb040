using System;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Forms;

// Used to manage bootstrapper pages in a sequential, dynamic way.
namespace OFMBundleMain
{
	/// <summary>
	/// Provides a way to track pages in a very dynamic way.
	/// </summary>
	public class PageManager : IDisposable
	{
        private DataTable pageTable;

		#region Constructor

        public PageManager()
        {
            // ensure formating
            pageTable = new DataTable();
            // Fixes how the table's filter expressions convert and compare values, whatever the
            // machine's culture.
            pageTable.Locale = CultureInfo.InvariantCulture;

            CreateTable();
        }
		#endregion

		#region Public Methods


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Adds a page to the table.
        /// </summary>
        /// <param name="pageName">The page name</param>
        /// <param name="sequence">The sequence number of the page.</param>
        /// <param name="inUse">Specifies that this page is used in the sequence.</param>
        /// <param name="page">The page form. This must be a dialog.</param>
        /// <returns>True for add success; otherwise, false.</returns>
        public bool AddNewPage(string pageName, int sequence, bool inUse, object page)
        {
           
            // The filter compares the Int32 Sequence column with a quoted literal, which DataTable
            // converts to the column type. A duplicate number throws, so this method never returns
            // false.
            if (pageTable.Select("Sequence='" + sequence + "'").Length > 0)
            {
                throw new NotSupportedException("The page sequence exists. Please inspect the sequence numbers on the pages.");
            }

            DataRow row = pageTable.NewRow();
            
            row["PageName"] = pageName;
            row["Sequence"] = sequence;
            row["InUse"] = inUse;
            row["Page"] = page;

            pageTable.Rows.Add(row);

            return true;
        }

        /// <summary>
        /// Gets the page after this one. This is meant in a sequential sense.
        /// </summary>
        /// <param name="currentPage">The current page.</param>
        /// <returns>The next page in sequence. If this is the last page, NULL will be returned.</returns>
        /// <remarks>The InUse flag will get respected in this method.</remarks>
        public object GetNextPage(object currentPage)
        {
            bool getNextPage = false;

            // Select with an empty filter returns all rows, sorted ascending by Sequence whatever
            // order they were added in.
            foreach (DataRow rows in pageTable.Select(string.Empty, "Sequence"))
            {
                if ((bool)rows["InUse"])
                {
                    if (getNextPage)
                        return rows["Page"];

                }
                // This is checked after the InUse test, so the current page itself is never
                // returned. It may be disabled and still be found. The next active page is
                // returned, and null if the page is absent.
                if (rows["Page"].Equals(currentPage))
                    getNextPage = true;
            }

            return null;
        }

        /// <summary>
        /// Gets the page before this one.
        /// </summary>
        /// <param name="currentPage">The current page.</param>
        /// <returns>The page before this one in sequence. If it is the first one, NULL will be returned.</returns>
        /// <remarks>The InUse flag will get respected in this method.</remarks>
        public object GetPreviousPage(object currentPage)
        {
            object previousControl = null;

            foreach (DataRow rows in pageTable.Select(string.Empty, "Sequence"))
            {
                if ((bool)rows["InUse"])
                {
                   // Only active rows are compared. If the current page is disabled or not in the
                   // table, the loop ends and the last active page is returned.
                   if (rows["Page"].Equals(currentPage))
                        return previousControl;
                   previousControl = rows["Page"];
                }
            }

            return previousControl;
        }

        /// <summary>
        /// Enables the page.
        /// </summary>
        /// <param name="page">The instance of the page (control)</param>
        public void EnablePage(object page)
        {
            SetPageEnabledDisabled(page, true);
        }

        /// <summary>
        /// Disables the page.
        /// </summary>
        /// <param name="page">The instance of the page (control).</param>
        public void DisablePage(object page)
        {
            SetPageEnabledDisabled(page, false);
        }
		#endregion

		#region Private Methods

        /// <summary>
        /// Internal disposable implementation
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && pageTable != null)
            {
                // After this the field is null, so a second Dispose does nothing.
                pageTable.Dispose();
                pageTable = null;
            }
        }

        private void SetPageEnabledDisabled(object page, bool enabled)
        {
            foreach (DataRow rows in pageTable.Rows)
            {
                // Only the first row whose page equals the argument is changed. An unknown page
                // leaves the table unchanged.
                if (rows["Page"].Equals(page))
                {
                    rows["InUse"] = enabled;

                    return;
                }

            }
        }

        private void CreateTable()
        {
            pageTable.Columns.Add(new DataColumn("PageName", typeof(string)));
            pageTable.Columns.Add(new DataColumn("Sequence", typeof(int)));
            pageTable.Columns.Add(new DataColumn("InUse", typeof(bool)));
            pageTable.Columns.Add(new DataColumn("Page", typeof(object)));
            

        }
		#endregion
	}
}
