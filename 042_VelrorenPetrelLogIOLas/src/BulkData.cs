using System.Collections.Generic;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Paged store for sample rows. Setup is left entirely to the base Initialize, and every change
    /// hook is an empty override.
    /// </summary>
    internal class BulkData : BulkDataBase
    {
        public BulkData(IList<IBulkDataColumn> bulkColumns, long frameCount, int frameSize, int frameCountInPage, int pageCountToKeepInMemory, bool fileCaching)
             : base()
        {
            // frameSize is the byte width of one row, and frameCountInPage is the number of rows
            // in each page.
            Initialize(bulkColumns, frameCount, frameSize, frameCountInPage, pageCountToKeepInMemory, fileCaching);
        }

        #region Base class overrides

        /// <summary>
        /// Occurs when the pip systems accept the changes since last time it was called.
        /// </summary>
        protected override void OnChangesAccepted()
        {
        }
        /// <summary>
        /// Occurs when the pip system is disposed.
        /// </summary>
        protected override void OnDisposed()
        {
        }

        /// <summary>
        /// Occurs when the frame count in page is changed.
        /// </summary>
        protected override void OnFrameCountInPageChanged()
        {
        }

        /// <summary>
        /// Occurs when the file caching flag is changed.
        /// </summary>
        protected override void OnFileCachingChanged()
        {
        }

        /// <summary>
        /// Occurs when a readable page is fetched from the physical source.
        /// </summary>
        /// <param name="pageNumber">The number of the page that fetched.</param>
        /// <param name="readablePage">The handle to the fetched page.</param>
        protected override void OnReadablePageFetched(long pageNumber, PageHandle readablePage)
        {
        }

        #endregion
    }
}
