/*
 * Stores column values for a sequence of fixed-size frames in pages of FrameCountInPage frames,
 * kept in two page caches: a readable cache of committed pages that the subclass fills on first
 * use through OnReadablePageFetched, and a writable cache that exists only during an editing
 * session. BeginEditing opens a session for one context object. Writes then go to copy-on-write
 * pages, and reads by that same context see those pages while other readers see committed data.
 * EndEditing either copies the modified pages into the readable cache and updates the frame count,
 * or drops them, and then tells every column to accept or reject. The read and write helpers walk
 * a frame range page by page, where a value range sits at a byte offset inside each page with a
 * fixed number of bytes per frame.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Velroren.Petrel.Log.IO.Basics
{
    internal abstract class BulkDataBase : IDisposable
    {
        /// <summary>
        /// Read-only view over the list given to Initialize; ReadOnlyCollection wraps that list
        /// rather than copying it.
        /// </summary>
        private ReadOnlyCollection<IBulkDataColumn> m_Columns = null;

        /// <summary>
        /// Non-null exactly while an editing session is open; it is compared by reference to the
        /// context callers pass in.
        /// </summary>
        private object m_EditingContext = null;

        private bool m_FileCaching = false;

        /// <summary>
        /// Committed frame count, changed only when EndEditing accepts changes.
        /// </summary>
        private long m_FrameCount = 0;

        private int m_FrameCountInPage = 0;

        private int m_FrameSize = 0;

        private bool m_IsDisposed = false;

        private int m_PageCountToKeepInMemory = 0;

        /// <summary>
        /// Bytes per page, always recomputed as FrameSize times FrameCountInPage.
        /// </summary>
        private int m_PageSize = 0;

        /// <summary>
        /// Holds committed pages; it is created lazily, replaced when the page layout or caching
        /// mode changes, and disposed with this object.
        /// </summary>
        private BulkDataCache m_ReadablePageCache = null;

        /// <summary>
        /// Holds pages modified in the current session; it exists only between BeginEditing and
        /// EndEditing.
        /// </summary>
        private BulkDataCache m_WritablePageCache = null;

        #region Initialization and termination implementation

        protected BulkDataBase()
        {
        }

        protected abstract void OnChangesAccepted();

        protected abstract void OnDisposed();

        protected abstract void OnFrameCountInPageChanged();

        protected abstract void OnFileCachingChanged();

        /// <summary>
        /// Called only for a page newly mapped in the readable cache whose first frame is below the
        /// committed frame count; the override fills readablePage with stored data.
        /// </summary>
        protected abstract void OnReadablePageFetched(long pageNumber, PageHandle readablePage);

        /// <summary>
        /// Only records settings; neither cache is created here. Example: frameSize 16 and
        /// frameCountInPage 100 give a PageSize of 1600 bytes.
        /// </summary>
        protected void Initialize(IList<IBulkDataColumn> bulkColumns, long frameCount, int frameSize, int frameCountInPage, int pageCountToKeepInMemory, bool fileCaching)
        {
            m_Columns = new ReadOnlyCollection<IBulkDataColumn>(bulkColumns);
            m_FrameCount = frameCount;
            m_FrameSize = frameSize;
            m_FrameCountInPage = frameCountInPage;
            m_PageSize = m_FrameSize * m_FrameCountInPage;
            m_PageCountToKeepInMemory = pageCountToKeepInMemory;
            m_FileCaching = fileCaching;
        }

        public object EditingContext
        {
            get
            {
                return m_EditingContext;
            }
        }

        public IList<IBulkDataColumn> Columns
        {
            get
            {
                return m_Columns;
            }
        }

        public int FrameSize
        {
            get
            {
                return m_FrameSize;
            }
        }

        public int PageSize
        {
            get
            {
                return m_PageSize;
            }
        }

        public int PageCountToKeepInMemory
        {
            get
            {
                return m_PageCountToKeepInMemory;
            }
        }

        public int FrameCountInPage
        {
            get
            {
                return m_FrameCountInPage;
            }
            set
            {
                // Layout changes are ignored during an editing session, because the writable pages
                // were sized with the old page size.
                if ((m_EditingContext != null) ||
                    (m_FrameCountInPage == value))
                {
                    return;
                }

                // Close cache
                if (m_ReadablePageCache != null)
                {
                    // Pages in the old cache have the old size, so the cache is dropped and is
                    // rebuilt lazily by the next read.
                    m_ReadablePageCache.Close();
                    m_ReadablePageCache = null;
                }

                // Set size
                m_FrameCountInPage = value;
                m_PageSize = m_FrameSize * m_FrameCountInPage;

                // Notify listener
                OnFrameCountInPageChanged();
            }
        }

        public bool FileCaching
        {
            get
            {
                return m_FileCaching;
            }
            set
            {
                // As with FrameCountInPage, the setting is locked during editing, and the readable
                // cache is dropped so that it is recreated in the new mode.
                if ((m_EditingContext != null) ||
                    (m_FileCaching == value))
                {
                    return;
                }

                // Close cache
                if (m_ReadablePageCache != null)
                {
                    m_ReadablePageCache.Close();
                    m_ReadablePageCache = null;
                }

                // Set flag
                m_FileCaching = value;

                // Notify listener
                OnFileCachingChanged();
            }
        }

        /// <summary>
        /// A null context gives the committed count; otherwise it gives the largest count any
        /// column reports for that context, or 0 when there are no columns.
        /// </summary>
        public long GetFrameCount(object editingContext)
        {
            // Check no context
            if (editingContext == null)
            {
                return m_FrameCount;
            }

            // Returns max frame count for the context
            long maxFrameCount = 0;

            IList<IBulkDataColumn> bulkColumns = m_Columns;
            foreach (IBulkDataColumn column in bulkColumns)
            {
                maxFrameCount = Math.Max(maxFrameCount, column.GetFrameCount(editingContext));
            }

            return maxFrameCount;
        }

        /// <summary>
        /// Only one session can be open at a time; a second call returns false until EndEditing.
        /// The writable cache uses the current page size and caching mode.
        /// </summary>
        public bool BeginEditing(object editingContext)
        {
            // Check is editing
            if (m_EditingContext != null)
            {
                return false;
            }

            // Keep editing context
            m_EditingContext = editingContext;

            // Create writable page cache
            m_WritablePageCache = BulkDataCache.Create(m_FileCaching, m_PageSize, m_PageCountToKeepInMemory);

            return true;
        }

        /// <summary>
        /// Fails unless editingContext is the same reference that opened the session. Accepting
        /// runs OnChangesAccepted, recomputes the frame count while the context is still set,
        /// copies the modified pages into the readable cache, and then notifies the columns.
        /// Rejecting only notifies the columns. In both cases the writable cache is closed and the
        /// session ends.
        /// </summary>
        public unsafe bool EndEditing(object editingContext, bool acceptChanges)
        {
            // Check is editing
            if ((m_EditingContext == null) || (m_EditingContext != editingContext))
            {
                return false;
            }

            // Accept
            if (acceptChanges)
            {
                // Notify and update cumulated frame count
                OnChangesAccepted();
                // Uses the per-column counts for this context, so frames appended during the
                // session become committed.
                m_FrameCount = GetFrameCount(editingContext);

                // Check readable page cache
                ICollection<long> modifiedPageNumbers = m_WritablePageCache.MappedPages;
                if (modifiedPageNumbers.Count > 0)
                {
                    // Create if not initialized
                    if (m_ReadablePageCache == null)
                    {
                        m_ReadablePageCache = BulkDataCache.Create(m_FileCaching, m_PageSize, m_PageCountToKeepInMemory);
                    }

                    // Copy previously mapped pages
                    long maxCumulatedPageNumber = m_FrameCount / m_FrameCountInPage;
                    // Copying stops at the first page number past the last page that holds frames.
                    // Example: 250 frames with 100 per page give 2, so pages 0, 1 and 2 are
                    // copied.
                    foreach (long pageNumber in modifiedPageNumbers)
                    {
                        if (pageNumber > maxCumulatedPageNumber)
                        {
                            break;
                        }

                        using (PageHandle writablePage = new PageHandle(m_WritablePageCache, pageNumber))
                        using (PageHandle readablePage = new PageHandle(m_ReadablePageCache, pageNumber))
                        {
                            // memcpy takes the source first, so this copies the whole modified
                            // page over the committed one.
                            memcpy(writablePage.Data.ToPointer(), readablePage.Data.ToPointer(), m_PageSize);
                        }
                    }
                }

                // Columns are notified only after the page data has been committed.
                IList<IBulkDataColumn> bulkColumns = m_Columns;
                foreach (IBulkDataColumn column in bulkColumns)
                {
                    column.ChangesAccepted();
                }
            }
            else
            {
                IList<IBulkDataColumn> bulkColumns = m_Columns;
                foreach (IBulkDataColumn column in bulkColumns)
                {
                    column.ChangesRejected();
                }
            }

            // Close writable cache
            m_WritablePageCache.Close();
            // Dropping the reference makes the private GetWritablePage unusable until the next
            // BeginEditing.
            m_WritablePageCache = null;

            // Reset editing context
            m_EditingContext = null;
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~BulkDataBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// An open session is rejected, not accepted. OnDisposed runs on both the Dispose and the
        /// finalizer paths, so an override may run on the finalizer thread, where the caches are
        /// left untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_IsDisposed)
            {
                if (disposing)
                {
                    if (m_EditingContext != null)
                    {
                        EndEditing(m_EditingContext, false);
                    }

                    if (m_ReadablePageCache != null)
                    {
                        m_ReadablePageCache.Dispose();
                        m_ReadablePageCache = null;
                    }
                }

                m_IsDisposed = true;
                OnDisposed();
            }
        }
        #endregion

        #region Convenient implementation
        /// <summary>
        /// The active context reads its own modified page when the writable cache holds one; any
        /// other context, and any page that is not modified, falls back to the committed page.
        /// </summary>
        protected PageHandle GetReadablePage(object editingContext, long pageNumber)
        {
            // Try get page if editing
            if ((m_EditingContext == null) ||
                (m_EditingContext != editingContext) ||
                (m_WritablePageCache == null) ||
                (m_WritablePageCache.IsPageMapped(pageNumber) == false))
            {
                return GetReadablePage(pageNumber);
            }

            return new PageHandle(m_WritablePageCache, pageNumber);
        }

        /// <summary>
        /// Returns null unless the page is already mapped in the writable cache for the active
        /// context; unlike the private overload, it never creates or copies a page.
        /// </summary>
        protected PageHandle GetWritablePage(object editingContext, long pageNumber)
        {
            PageHandle writablePage = null;

            // Try get page if editing
            if ((m_EditingContext != null) &&
                (m_EditingContext == editingContext) &&
                (m_WritablePageCache != null) &&
                (m_WritablePageCache.IsPageMapped(pageNumber)))
            {
                writablePage = new PageHandle(m_WritablePageCache, pageNumber);
            }

            return writablePage;
        }

        /// <summary>
        /// Returns null when the given context does not own the open session.
        /// </summary>
        protected ICollection<long> GetWritablePageNumbers(object editingContext)
        {
            if ((m_EditingContext == null) ||
                (m_EditingContext != editingContext) ||
                (m_WritablePageCache == null))
            {
                return null;
            }

            return m_WritablePageCache.MappedPages;
        }

        // WARNING: use with caution !
        protected static unsafe void memcpy(void* source, void* destination, int byteCount)
        {
            // Copy values as effeciently as possible by copying longs first, then ints and shorts
            // and then finally the requested number of bytes.
            long offset = 0L;
            // Copies 8-byte words first, then at most one int, one short and one byte for the
            // remainder, which is always under 8. Example: 15 bytes copy one long, then 4, 2 and 1
            // bytes.
            if (byteCount >= sizeof(long))
            {
                int longCount = byteCount / sizeof(long);
                long* sourceLongs = (long*)source;
                long* destinationLongs = (long*)destination;
                for (int i = 0; i < longCount; i++)
                {
                    *(destinationLongs + i) = *(sourceLongs + i);
                }

                byteCount -= longCount * sizeof(long);
                offset += longCount * sizeof(long);
            }

            // After the long loop at most 7 bytes remain, so each smaller width is needed at most
            // once.
            if (byteCount >= sizeof(int))
            {
                int* sourceInt = (int*)((long)source + offset);
                int* destinationInt = (int*)((long)destination + offset);
                *destinationInt = *sourceInt;
                byteCount -= sizeof(int);
                offset += sizeof(int);
            }

            if (byteCount >= sizeof(short))
            {
                short* sourceShort = (short*)((long)source + offset);
                short* destinationShort = (short*)((long)destination + offset);
                *destinationShort = *sourceShort;
                byteCount -= sizeof(short);
                offset += sizeof(short);
            }

            if (byteCount >= sizeof(byte))
            {
                byte* sourceByte = (byte*)((long)source + offset);
                byte* destinationByte = (byte*)((long)destination + offset);
                *destinationByte = *sourceByte;
            }
        }

        /// <summary>
        /// Decodes a 7-bit length prefix, low groups first with the high bit meaning that more
        /// bytes follow, and returns the decoded length plus the prefix size, that is, the total
        /// bytes of a length-prefixed value. Example: 0x05 returns 6; 0x80 0x01 decodes 128 and
        /// returns 130.
        /// </summary>
        protected static unsafe int Read7BitEncodedInt(byte* byteArray)
        {
            int length = 0;
            int byteOffset = 0;
            byte value = 0;

            int shift = 0;
            do
            {
                // An int needs at most five 7-bit groups, so decoding stops after five bytes even
                // if the high bit is still set.
                if (shift == 5 * 7)
                {
                    break; // at most 5 bytes of 7 bits for an int
                }

                value = *((byte*)byteArray + byteOffset++);
                length |= (value & ((1 << 7) - 1)) << shift;
                shift += 7;
            } while ((value & (1 << 7)) != 0);

            return length + byteOffset;
        }
        #endregion

        #region Inner class helpers
        /// <summary>
        /// Pins a managed array so that its address can be used from unsafe code until the handle
        /// is disposed.
        /// </summary>
        private class ArrayHandle : IDisposable
        {
            private IntPtr m_Data;
            private GCHandle m_Handle;
            private bool m_IsDisposed;

            public ArrayHandle(Array array)
            {
                m_IsDisposed = false;

                // Pinning keeps the garbage collector from moving the array, so Data stays valid
                // until Free.
                m_Handle = GCHandle.Alloc(array, GCHandleType.Pinned);
                m_Data = m_Handle.AddrOfPinnedObject();
            }

            public IntPtr Data
            {
                get
                {
                    return m_Data;
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~ArrayHandle()
            {
                Dispose(false);
            }

            /// <summary>
            /// The handle is freed on both paths, so an undisposed ArrayHandle still unpins its
            /// array when it is finalized.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!m_IsDisposed)
                {
                    m_Handle.Free();
                    m_Data = IntPtr.Zero;

                    m_IsDisposed = true;
                }
            }
        }
        #endregion

        #region Read implementations
        private delegate object ConvertForRead();

        /// <summary>
        /// Copies a contiguous frame range of raw column bytes into dstArray, page by page;
        /// pageStart and pageStop must bracket the pages that hold the range.
        /// </summary>
        private unsafe void ReadValues(
            object editingContext,
            long frameStart,
            long frameCount,
            int columnSize,
            int pageOffset,
            long pageStart,
            long pageStop,
            byte* dstArray)
        {
            for (long page = pageStart; page <= pageStop; page++)
            {
                // Page start and count
                long pageFrameStart = (page == pageStart) ? frameStart % m_FrameCountInPage : 0;
                // Only the first page starts partway through. Example: 100 frames per page,
                // frameStart 250 and frameCount 120 read frames 50 to 99 of page 2, then frames 0
                // to 69 of page 3.
                long pageFrameCount = Math.Min(frameCount, m_FrameCountInPage - pageFrameStart);

                // Read values
                using (PageHandle readablePage = GetReadablePage(editingContext, page))
                {
                    // Start at the beginning
                    byte* source = (byte*)readablePage.Data.ToPointer() + pageOffset + (pageFrameStart * columnSize);
                    // The bytes sit at pageOffset plus columnSize per frame, so one copy covers
                    // this page's share of the range.
                    memcpy(source, dstArray, columnSize * (int)pageFrameCount);
                }

                // Next
                dstArray += pageFrameCount * columnSize;
                // The remaining count keeps each later page's Math.Min from reading past the range
                // end.
                frameCount -= pageFrameCount;
            }
        }

        /// <summary>
        /// Like the raw overload, but each item is copied into dstArray, which serves as a scratch
        /// buffer reused for every item; convert builds a value from it, and the value is stored in
        /// values at the current index.
        /// </summary>
        private unsafe void ReadValues(
            object editingContext,
            long frameStart,
            long frameCount,
            int columnSize,
            int pageOffset,
            long pageStart,
            long pageStop,
            byte* dstArray,
            Array values,
            int itemSize,
            ConvertForRead convert)
        {
            // Get dims
            int totalItemCount;
            int[] dimensions;
            GetArrayDimension(values, out totalItemCount, out dimensions);

            // Get frame item count
            int frameItemCount = totalItemCount / values.GetLength(0);
            // frameItemCount is the number of items per frame, with the first dimension counting
            // frames; values[10,3] gives 30 / 10 = 3. A first dimension of 0 makes this division
            // throw DivideByZeroException. The indices start at zero and carry on across pages, so
            // values fills in row-major order.
            int[] frameDimensions = new int[dimensions.Length];

            // Iterate pages
            for (long page = pageStart; page <= pageStop; page++)
            {
                // Page start and count
                long pageFrameStart = (page == pageStart) ? frameStart % m_FrameCountInPage : 0;
                long pageFrameCount = Math.Min(frameCount, m_FrameCountInPage - pageFrameStart);

                // Read values
                using (PageHandle readablePage = GetReadablePage(editingContext, page))
                {
                    // Start at the beginning
                    byte* source = (byte*)readablePage.Data.ToPointer() + pageOffset + (pageFrameStart * columnSize);

                    // Read all frames
                    long remainingFrameCount = pageFrameCount;
                    // The slots of one frame follow each other directly; the loop assumes that
                    // columnSize equals frameItemCount times itemSize.
                    while (remainingFrameCount > 0)
                    {
                        // Read all items
                        for (int itemIndex = 0; itemIndex < frameItemCount; itemIndex++)
                        {
                            // Update target
                            memcpy(source, dstArray, itemSize);
                            source += itemSize;

                            // Get the value; as this is the inner method of a function, this won't be evaluated
                            // immediately (which is what we want).
                            values.SetValue(convert(), frameDimensions);
                            // Advances the last index first, so the items of one frame fill one
                            // row.
                            IncrementArrayIndices(frameDimensions, dimensions);
                        }

                        remainingFrameCount--;
                    }
                }

                // Next
                frameCount -= pageFrameCount;
            }
        }

        /// <summary>
        /// Same traversal as the convert overload, but each slot holds a length-prefixed value in a
        /// fixed itemSize slot.
        /// </summary>
        private unsafe void ReadValuesForString(
            object editingContext,
            long frameStart,
            long frameCount,
            int columnSize,
            int pageOffset,
            long pageStart,
            long pageStop,
            byte* dstArray,
            Array values,
            int itemSize,
            ConvertForRead convert)
        {
            // Get dims
            int totalItemCount;
            int[] dimensions;
            GetArrayDimension(values, out totalItemCount, out dimensions);

            // Get frame item count
            int frameItemCount = totalItemCount / values.GetLength(0);
            int[] frameDimensions = new int[dimensions.Length];

            // Iterate pages
            for (long page = pageStart; page <= pageStop; page++)
            {
                // Page start and count
                long pageFrameStart = (page == pageStart) ? frameStart % m_FrameCountInPage : 0;
                long pageFrameCount = Math.Min(frameCount, m_FrameCountInPage - pageFrameStart);

                // Read values
                using (PageHandle readablePage = GetReadablePage(editingContext, page))
                {
                    // Start at the beginning
                    byte* source = (byte*)readablePage.Data.ToPointer() + pageOffset + (pageFrameStart * columnSize);

                    // Read all frames
                    long remainingFrameCount = pageFrameCount;
                    while (remainingFrameCount > 0)
                    {
                        // Read all items
                        for (int itemIndex = 0; itemIndex < frameItemCount; itemIndex++)
                        {
                            // Update target
                            memcpy(source, dstArray, Read7BitEncodedInt(source));
                            // Only the prefix and its payload are copied into the scratch buffer,
                            // but the walk moves by the full slot. Example: a slot of 32 bytes
                            // starting with 0x05 copies 6 bytes and then skips 32.
                            source += itemSize;

                            // Get the value; as this is the inner method of a function, this won't be evaluated
                            // immediately (which is what we want).
                            values.SetValue(convert(), frameDimensions);
                            IncrementArrayIndices(frameDimensions, dimensions);
                        }

                        remainingFrameCount--;
                    }
                }

                // Next
                frameCount -= pageFrameCount;
            }
        }
        #endregion

        #region Write implementations
        private delegate void ConvertForWrite(object input);

        /// <summary>
        /// Mirror of the raw ReadValues: srcArray is copied into writable pages. It relies on the
        /// private GetWritablePage, so it only works during an editing session.
        /// </summary>
        private unsafe void WriteValues(
            long frameStart,
            long frameCount,
            int columnSize,
            int pageOffset,
            long pageStart,
            long pageStop,
            byte* srcArray)
        {
            for (long page = pageStart; page <= pageStop; page++)
            {
                long pageFrameStart = (page == pageStart) ? frameStart % m_FrameCountInPage : 0;
                long pageFrameCount = Math.Min(frameCount, m_FrameCountInPage - pageFrameStart);

                // Write values
                using (PageHandle writablePage = GetWritablePage(page))
                {
                    // Start at the beginning
                    byte* source = (byte*)writablePage.Data.ToPointer() + pageOffset + (pageFrameStart * columnSize);
                    // The argument named source is the page position here, so srcArray supplies
                    // the bytes.
                    memcpy(srcArray, source, columnSize * (int)pageFrameCount);
                }

                // Next
                srcArray += pageFrameCount * columnSize;
                frameCount -= pageFrameCount;
            }
        }

        /// <summary>
        /// For each item, convert encodes the value into the scratch buffer srcArray, and then
        /// itemSize bytes are copied into the page slot.
        /// </summary>
        private unsafe void WriteValues(
            long frameStart,
            long frameCount,
            int columnSize,
            int pageOffset,
            long pageStart,
            long pageStop,
            byte* srcArray,
            Array values,
            int itemSize,
            ConvertForWrite convert)
        {
            // Get dims
            int totalItemCount;
            int[] dimensions;
            GetArrayDimension(values, out totalItemCount, out dimensions);

            // Get frame item count
            int frameItemCount = totalItemCount / values.GetLength(0);
            int[] frameDimensions = new int[dimensions.Length];

            // Iterate pages
            for (long page = pageStart; page <= pageStop; page++)
            {
                // Page start and count
                long pageFrameStart = (page == pageStart) ? frameStart % m_FrameCountInPage : 0;
                long pageFrameCount = Math.Min(frameCount, m_FrameCountInPage - pageFrameStart);

                // Write values
                using (PageHandle writablePage = GetWritablePage(page))
                {
                    // Start at the beginning
                    byte* source = (byte*)writablePage.Data.ToPointer() + pageOffset + (pageFrameStart * columnSize);

                    // Read all frames
                    long remainingFrameCount = pageFrameCount;
                    while (remainingFrameCount > 0)
                    {
                        // Read all items
                        for (int itemIndex = 0; itemIndex < frameItemCount; itemIndex++)
                        {
                            // Conversion runs before the copy so that srcArray holds this item's
                            // bytes.
                            convert(values.GetValue(frameDimensions));
                            IncrementArrayIndices(frameDimensions, dimensions);

                            // Update target
                            memcpy(srcArray, source, itemSize);
                            source += itemSize;
                        }

                        remainingFrameCount--;
                    }
                }

                // Next
                frameCount -= pageFrameCount;
            }
        }

        /// <summary>
        /// Writes length-prefixed values into fixed itemSize slots, copying only the prefix plus
        /// the payload that convert places in srcArray.
        /// </summary>
        private unsafe void WriteValuesForString(
            long frameStart,
            long frameCount,
            int columnSize,
            int pageOffset,
            long pageStart,
            long pageStop,
            byte* srcArray,
            Array values,
            int itemSize,
            ConvertForWrite convert)
        {
            // Get dims
            int totalItemCount;
            int[] dimensions;
            GetArrayDimension(values, out totalItemCount, out dimensions);

            // Get frame item count
            int frameItemCount;
            // A one-dimensional array written as a single frame treats every element as an item of
            // that frame. Example: string[4] with frameCount 1 gives 4 items, while with
            // frameCount 4 it gives 1 item per frame.
            if (values.Rank == 1 && frameCount == 1)
            {
                frameItemCount = values.GetLength(0);
            }
            else
            {
                frameItemCount = totalItemCount / values.GetLength(0);
            }

            int[] frameDimensions = new int[dimensions.Length];

            // Iterate pages
            for (long page = pageStart; page <= pageStop; page++)
            {
                // Page start and count
                long pageFrameStart = (page == pageStart) ? frameStart % m_FrameCountInPage : 0;
                long pageFrameCount = Math.Min(frameCount, m_FrameCountInPage - pageFrameStart);

                // Write values
                using (PageHandle writablePage = GetWritablePage(page))
                {
                    // Start at the beginning
                    byte* source = (byte*)writablePage.Data.ToPointer() + pageOffset + (pageFrameStart * columnSize);

                    // Read all frames
                    long remainingFrameCount = pageFrameCount;
                    while (remainingFrameCount > 0)
                    {
                        // Read all items
                        for (int itemIndex = 0; itemIndex < frameItemCount; itemIndex++)
                        {
                            convert(values.GetValue(frameDimensions));
                            IncrementArrayIndices(frameDimensions, dimensions);

                            // Update target
                            memcpy(srcArray, source, Read7BitEncodedInt(srcArray));
                            // Bytes in the slot beyond the encoded value keep whatever the page
                            // already held.
                            source += itemSize;
                        }

                        remainingFrameCount--;
                    }
                }

                // Next
                frameCount -= pageFrameCount;
            }
        }
        #endregion

        #region Implementation helpers
        /// <summary>
        /// Returns a committed page, mapping it and creating the cache on demand; pages first
        /// mapped past the committed frames are left unfilled. Example: with 250 frames and 100 per
        /// page, pages 0 to 2 are fetched and page 3 (300 ≥ 250) is not.
        /// </summary>
        private PageHandle GetReadablePage(long pageNumber)
        {
            // Create cache if needed
            if (m_ReadablePageCache == null)
            {
                m_ReadablePageCache = BulkDataCache.Create(m_FileCaching, m_PageSize, m_PageCountToKeepInMemory);
            }

            // Check if already present
            bool isPageMapped = m_ReadablePageCache.IsPageMapped(pageNumber);

            // Get the prefetched page ready to be used.
            PageHandle readablePage = null;
            PageHandle readablePageToReturn = null;
            try
            {
                // isPageMapped was read before this mapping, so it tells whether the page is new
                // to the cache.
                readablePage = new PageHandle(m_ReadablePageCache, pageNumber);

                // Fetch page
                if (!isPageMapped)
                {
                    // Check that the page we are trying to read actually contains data
                    if ((pageNumber * m_FrameCountInPage) < m_FrameCount)
                    {
                        OnReadablePageFetched(pageNumber, readablePage);
                    }
                }

                // Ownership passes to the caller; if the fetch throws, the finally block disposes
                // the handle so that the page is unmapped.
                readablePageToReturn = readablePage;
                readablePage = null;
            }
            finally
            {
                if (readablePage != null)
                {
                    readablePage.Dispose();
                    readablePage = null;
                }
            }

            return readablePageToReturn;
        }

        /// <summary>
        /// Copy-on-write: the first time a page is mapped in the writable cache and it lies within
        /// the committed frames, the committed content is copied in, so that partial writes keep
        /// the other bytes. It requires an open editing session.
        /// </summary>
        private unsafe PageHandle GetWritablePage(long pageNumber)
        {
            // Check if already mapped
            bool isPageMapped = m_WritablePageCache.IsPageMapped(pageNumber);

            PageHandle writablePage = null;
            PageHandle writablePageToReturn = null;
            try
            {
                writablePage = new PageHandle(m_WritablePageCache, pageNumber);

                // Make a copy of previous page if modifying an existing page
                if (!isPageMapped)
                {
                    // Check that the page we are trying to modify actually contains data
                    if ((pageNumber * m_FrameCountInPage) < m_FrameCount)
                    {
                        // Reads the committed page without any editing context, so it never sees
                        // the writable cache.
                        using (PageHandle readablePage = GetReadablePage(pageNumber))
                        {
                            memcpy(readablePage.Data.ToPointer(), writablePage.Data.ToPointer(), m_PageSize);
                        }
                    }
                }

                writablePageToReturn = writablePage;
                writablePage = null;
            }
            finally
            {
                if (writablePage != null)
                {
                    writablePage.Dispose();
                    writablePage = null;
                }
            }

            return writablePageToReturn;
        }

        /// <summary>
        /// totalItemCount is the product of all lengths; values[10,3] gives dimensions {10, 3} and
        /// 30. Any zero length gives 0.
        /// </summary>
        protected static void GetArrayDimension(Array values, out int totalItemCount, out int[] dimensions)
        {
            totalItemCount = 1;
            dimensions = new int[values.Rank];
            for (int i = 0; i < dimensions.Length; i++)
            {
                dimensions[i] = values.GetLength(i);
                totalItemCount = totalItemCount * dimensions[i];
            }
        }

        /// <summary>
        /// Advances the indices like an odometer, with the last index fastest. Example: dims {2,3}
        /// step [0,2] to [1,0], and [1,2] wraps to [0,0].
        /// </summary>
        protected static void IncrementArrayIndices(int[] indices, int[] dimensions)
        {
            for (int i = indices.Length - 1; i >= 0; i--)
            {
                indices[i]++;
                if (indices[i] < dimensions[i])
                {
                    break;
                }
                indices[i] = 0;
            }
        }
        #endregion
    }
}
