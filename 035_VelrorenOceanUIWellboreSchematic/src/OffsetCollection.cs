using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Depth-ordered offsets of a tubular string. FindIndex depends on the list being sorted by
    /// depth, which Sort restores.
    /// </summary>
    public class OffsetCollection : ObservableCollection<OffsetEntry>
    {
        private List<OffsetEntry> InternalList
        {
            // Reads the ObservableCollection's backing Items as a List so BinarySearch and Sort
            // can run on it directly.
            get { return Items as List<OffsetEntry>; }
        }
        #region Features to remove
        public bool ShouldSerializeCapacity()
        {
            return false;
        }
        #endregion Features to remove

        #region Read OffsetEntry values at a specific depth

        // Given a depth, this function returns the index to the entry 
        // that is either at the same depth OR at the next bigger depth.
        // If no entries exist that have a big enough depth, then the
        // last index is returned too.
        public int FindIndex(double depth)
        {
            // The probe's offset is 0 because only its depth takes part in the comparison. On an
            // empty collection this returns -1.
            int offsetIndex = InternalList.BinarySearch(new OffsetEntry(depth, 0));

            // Couldn't find the exact depth entry
            if (offsetIndex < 0)
            {
                // The bitwise complement of a negative result is the insertion point, which is the
                // first entry with a greater depth.
                offsetIndex = ~offsetIndex;
            }

            if (offsetIndex == this.Count)
            {
                offsetIndex--;
            }

            return offsetIndex;
        }

        public int FindExactIndex(double depth)
        {
            // Returns -1 when the collection is empty or the nearest entry's depth is not close to
            // the requested depth.
            int exactDepth = -1;

            if (this.Count > 0)
            {
                int index = FindIndex(depth);

                if (DoubleUtil.AreClose(this[index].Depth, depth))
                {
                    return index;
                }
            }
            return exactDepth;
        }

        // Given a depth value, this function returns the offset value
        // of the tubularstring at that depth. If the OffsetEntry values
        // do not have an exact match for the given depth, an interpolated
        // value of the depth is returned instead.
        public double GetOffsetAtDepth(double depth)
        {
            double offset = 0;

            if (this.Count > 0)
            {
                int index = FindIndex(depth);
                double offsetDepth = this[index].Depth;

                // At or below the deepest entry the offset is held constant. Above the first
                // entry, index is 0, so the offset stays 0.
                if (DoubleUtil.AreClose(offsetDepth, depth) || depth > offsetDepth)
                {
                    offset = this[index].Offset;
                }
                else if (index > 0)
                {
                    // Linear interpolation between neighbours. With entries (100, 2) and (200, 4),
                    // a depth of 150 gives 2 + 2 * 50 / 100 = 3.
                    offset = this[index - 1].Offset + (this[index].Offset - this[index - 1].Offset) * (depth - this[index - 1].Depth) / (offsetDepth - this[index - 1].Depth);
                }
            }

            return offset;
        }

        #endregion
        public void Sort()
        {
            InternalList.Sort();
        }
    }
}
