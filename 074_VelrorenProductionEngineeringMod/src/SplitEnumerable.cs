/*
 * Splits a sequence into consecutive chunks of a fixed size and returns each chunk as a grouping
 * whose key is its zero-based chunk index. The Split extension reads the input once. It fills a
 * list and yields a SplitEnumerable<T> wrapper each time the list reaches the group size. The
 * wrapper only hands out the enumerator of the list it was given.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;

    public class SplitEnumerable<T> : IGrouping<int, T>
    {
        public SplitEnumerable(int groupIndex, IEnumerable<T> groupElements)
        {
            this.groupIndex = groupIndex;
            this.groupElements = groupElements;
        }

        #region IGrouping Members

        public int Key
        {
            get
            {
                return this.groupIndex;
            }
        }

        #endregion

        private readonly int groupIndex;
        private readonly IEnumerable<T> groupElements;

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return this.groupElements.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.groupElements.GetEnumerator();
        }

        #endregion
    }

    public static class SplitEnumerable
    {
        /// <summary>
        /// Runs lazily, and nothing happens until the result is enumerated. Example: five elements
        /// with groupSize 2 yield key 0 [a,b], key 1 [c,d] and key 2 [e]. With a groupSize of zero,
        /// Count never equals it, so every element ends up in one final group with key 0. A
        /// negative groupSize makes the List constructor throw on the first enumeration.
        /// </summary>
        public static IEnumerable<IGrouping<int, T>> Split<T>(this IEnumerable<T> collection, int groupSize)
        {
            var groupElements = new List<T>(groupSize);
            var groupIndex = 0;
            foreach (var element in collection)
            {
                groupElements.Add(element);

                if (groupElements.Count == groupSize)
                {
                    var splitEnumerable = groupElements;
                    // A new list is allocated instead of clearing the old one, because the group
                    // just yielded still refers to the old list and would otherwise change under
                    // the caller.
                    groupElements = new List<T>(groupSize);
                    yield return new SplitEnumerable<T>(groupIndex++, splitEnumerable);
                }
            }

            // The trailing partial group is emitted only when it holds elements, so an empty input
            // yields no groups at all.
            if (groupElements.Count > 0)
            {
                yield return new SplitEnumerable<T>(groupIndex, groupElements);
            }
        }
    }
}
