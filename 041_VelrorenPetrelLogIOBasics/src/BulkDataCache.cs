using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// Page store behind <see cref="BulkDataBase"/>: fixed-size, zero-filled pages of unmanaged
    /// memory, numbered from 0. With file caching, pages that no handle maps are written to a
    /// temporary file once more than PageCountToKeepInMemory pages are held, and read back when
    /// mapped again.
    /// </summary>
    internal sealed class BulkDataCache : IDisposable
    {
        private readonly int m_PageSize;
        private readonly int m_PageCountToKeepInMemory;
        private readonly SortedDictionary<long, IntPtr> m_InMemory = new SortedDictionary<long, IntPtr>();
        private readonly Dictionary<long, int> m_MapCounts = new Dictionary<long, int>();
        private readonly SortedSet<long> m_Pages = new SortedSet<long>();
        private readonly Dictionary<long, long> m_FileOffsets = new Dictionary<long, long>();
        private FileStream m_File;

        private BulkDataCache(bool fileCaching, int pageSize, int pageCountToKeepInMemory)
        {
            m_PageSize = pageSize;
            m_PageCountToKeepInMemory = pageCountToKeepInMemory;
            if (fileCaching)
            {
                m_File = new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
            }
        }

        public static BulkDataCache Create(bool fileCaching, int pageSize, int pageCountToKeepInMemory)
        {
            return new BulkDataCache(fileCaching, pageSize, pageCountToKeepInMemory);
        }

        /// <summary>
        /// Numbers of the pages created so far, in increasing order.
        /// </summary>
        public ICollection<long> MappedPages
        {
            get { return new List<long>(m_Pages); }
        }

        public bool IsPageMapped(long pageNumber)
        {
            return m_Pages.Contains(pageNumber);
        }

        /// <summary>
        /// Creates the page on first use and returns its address, which stays valid until the
        /// matching <see cref="UnmapPage"/>.
        /// </summary>
        public IntPtr MapPage(long pageNumber)
        {
            IntPtr data;
            if (!m_InMemory.TryGetValue(pageNumber, out data))
            {
                data = Marshal.AllocHGlobal(Math.Max(m_PageSize, 1));
                byte[] bytes = new byte[m_PageSize];
                long offset;
                if (m_FileOffsets.TryGetValue(pageNumber, out offset))
                {
                    m_File.Position = offset;
                    m_File.Read(bytes, 0, m_PageSize);
                }

                Marshal.Copy(bytes, 0, data, m_PageSize);
                m_InMemory.Add(pageNumber, data);
                m_Pages.Add(pageNumber);
            }

            int count;
            m_MapCounts.TryGetValue(pageNumber, out count);
            m_MapCounts[pageNumber] = count + 1;
            return data;
        }

        public void UnmapPage(long pageNumber)
        {
            int count;
            if (!m_MapCounts.TryGetValue(pageNumber, out count))
            {
                return;
            }

            if (count > 1)
            {
                m_MapCounts[pageNumber] = count - 1;
                return;
            }

            m_MapCounts.Remove(pageNumber);
            if (m_File != null && m_InMemory.Count > m_PageCountToKeepInMemory)
            {
                // Spill the page to the file and free its memory.
                long offset;
                if (!m_FileOffsets.TryGetValue(pageNumber, out offset))
                {
                    offset = m_FileOffsets.Count * (long)m_PageSize;
                    m_FileOffsets.Add(pageNumber, offset);
                }

                byte[] bytes = new byte[m_PageSize];
                Marshal.Copy(m_InMemory[pageNumber], bytes, 0, m_PageSize);
                m_File.Position = offset;
                m_File.Write(bytes, 0, m_PageSize);
                Marshal.FreeHGlobal(m_InMemory[pageNumber]);
                m_InMemory.Remove(pageNumber);
            }
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            foreach (IntPtr data in m_InMemory.Values)
            {
                Marshal.FreeHGlobal(data);
            }

            m_InMemory.Clear();
            m_MapCounts.Clear();
            m_Pages.Clear();
            m_FileOffsets.Clear();
            if (m_File != null)
            {
                m_File.Dispose();
                m_File = null;
            }
        }
    }
}
