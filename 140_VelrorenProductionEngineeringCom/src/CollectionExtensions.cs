using System.Collections.Generic;

namespace Velroren.Production.Engineering.Common
{
    public static class CollectionExtensions
    {
        /// <summary>Adds the items one by one (for collections that, unlike List, lack AddRange).</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
