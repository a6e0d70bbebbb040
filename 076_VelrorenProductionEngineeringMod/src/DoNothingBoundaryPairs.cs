/*
 * An ICollection of BoundaryPair that never holds anything: enumeration yields no items, Add,
 * Clear and CopyTo do nothing, and Contains and Remove always return false. Code that needs a
 * collection can be given this one, and anything added to it is dropped.
 */
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class DoNothingBoundaryPairs : ICollection<BoundaryPair>
    {
        [UsedImplicitly]
        public IEnumerator<BoundaryPair> GetEnumerator()
        {
            yield break;
        }

        [UsedImplicitly]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(BoundaryPair item)
        {
        }

        public void Clear()
        {
        }

        public bool Contains(BoundaryPair item)
        {
            return false;
        }

        public void CopyTo(BoundaryPair[] array, int arrayIndex)
        {
        }

        public bool Remove(BoundaryPair item)
        {
            return false;
        }

        /// <summary>
        /// This class never assigns Count, so it stays 0, which agrees with the empty enumeration.
        /// </summary>
        public int Count { get; private set; }

        public bool IsReadOnly { get; private set; }
    }
}
