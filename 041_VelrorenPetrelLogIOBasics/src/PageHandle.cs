/*
 * Keeps one page of a BulkDataCache mapped while the handle lives: the constructor maps it and
 * exposes its address as Data, and Dispose unmaps it, so callers wrap handles in using blocks.
 */
using System;

namespace Velroren.Petrel.Log.IO.Basics
{
    internal sealed class PageHandle : IDisposable
    {
        private BulkDataCache m_Cache;
        private IntPtr m_Data = IntPtr.Zero;
        private bool m_IsDisposed = false;
        private long m_Number = -1;

        internal PageHandle(BulkDataCache cache, long pageNumber)
        {
            m_IsDisposed = false;

            m_Cache = cache;
            m_Number = pageNumber;
            // Data is valid only until Dispose.
            m_Data = cache.MapPage(pageNumber);
        }

        #region IDisposable Members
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

        #endregion

        ~PageHandle()
        {
            Dispose(false);
        }

        /// <summary>
        /// UnmapPage runs only on an explicit Dispose; the finalizer only marks the handle
        /// disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_IsDisposed)
            {
                if (disposing)
                {
                    m_IsDisposed = true;

                    m_Cache.UnmapPage(m_Number);
                    m_Number = 0L;
                    m_Data = IntPtr.Zero;
                    m_Cache = null;
                }

                m_IsDisposed = true;
            }
        }
    }
}
