using System;
using System.Collections.ObjectModel;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public class OrderedObservableCollection<T> : ObservableCollection<T> where T : IComparable
    {
        /// <summary>
        /// The index argument is ignored. The item goes before the first element that is not less
        /// than it, so it precedes any existing equal items.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            // Go through the collection from the beginning.
            for (int i = 0; i < Count; ++i)
            {
                int sign = Math.Sign(this[i].CompareTo(item));

                if (sign == 0 || sign == 1)
                {
                    base.InsertItem(i, item);
                    return;
                }
            }

            // Still not found an item greater or equal to the item to insert, so add it at the end.
            base.InsertItem(Count, item);
        }
    }
}
