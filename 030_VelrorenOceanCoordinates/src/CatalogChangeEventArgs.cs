/*
 * Carries the objects added to and removed from a catalog. The constructor enumerates both
 * sequences into new lists, so later changes to the caller's collections do not show through Added
 * or Removed. A null argument throws when foreach starts to enumerate it.
 */
using System;
using System.Collections;

namespace Velroren.Ocean.Coordinates
{
    public class CatalogChangeEventArgs : EventArgs
    {
        private ArrayList m_Removed;
        private ArrayList m_Added;

        public CatalogChangeEventArgs(IEnumerable added, IEnumerable removed)
        {
            m_Removed = new ArrayList();
            m_Added = new ArrayList();

            foreach (object obj in added)
            {
                m_Added.Add(obj);
            }

            foreach (object obj in removed)
            {
                m_Removed.Add(obj);
            }
        }

        public IEnumerable Removed { get { return m_Removed; } }
        public IEnumerable Added { get { return m_Added; } }
    }
}
