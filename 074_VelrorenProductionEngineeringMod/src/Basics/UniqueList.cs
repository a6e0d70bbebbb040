using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>
    /// List that ignores default values (null for reference types, 0 for numbers) and duplicates
    /// when items are added through Add or AddRange.
    /// </summary>
    public class UniqueList<T> : List<T>
    {
        /// <summary>
        /// Adds an item to the end of the UniqueList&lt;T&gt;.
        /// The item will only be added if UniqueList doesn't already contain the item.
        /// </summary>
        /// <param name="item">The object to be added to the end of the UniqueList&lt;T&gt;</param>
        public new void Add(T item)
        {
            // Contains makes each Add a linear scan, so building a list of n items takes O(n²)
            // time.
            if (!EqualityComparer<T>.Default.Equals(item, default(T)) && !Contains(item))
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Adds the items of collection to the end of the UniqueList&lt;T&gt;.
        /// The items will only be added if UniqueList doesn't already contain the item.
        /// </summary>
        /// <param name="collection">The collection to add items from</param>
        public new void AddRange(IEnumerable<T> collection)
        {
            // Items are checked against the list as it stood before the call, so duplicates inside
            // the collection itself are all added.
            base.AddRange(UniqueItems(collection));
        }

        /// <summary>
        /// Unlike Add, this filter lets default values through.
        /// </summary>
        private IEnumerable<T> UniqueItems(IEnumerable<T> collection)
        {
            foreach (var item in collection)
            {
                if (Contains(item))
                {
                    continue;
                }

                yield return item;
            }
        }
    }
}
