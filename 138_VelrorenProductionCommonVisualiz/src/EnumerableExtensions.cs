using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Primitives
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// True when both hold equal items in the same order; a null other is never equal.
        /// </summary>
        public static bool VectorEquals<T>(this IEnumerable<T> items, IEnumerable<T> other, IEqualityComparer<T> comparer = null)
        {
            return other != null && items.SequenceEqual(other, comparer ?? EqualityComparer<T>.Default);
        }

        /// <summary>
        /// The next count values of generator, taken as the sequence is read.
        /// </summary>
        public static IEnumerable<T> Repeat<T>(int count, Func<T> generator)
        {
            for (var i = 0; i < count; i++)
            {
                yield return generator();
            }
        }

        /// <summary>
        /// All items but the last count ones, read in one pass.
        /// </summary>
        public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> items, int count)
        {
            var held = new Queue<T>();
            foreach (var item in items)
            {
                held.Enqueue(item);
                if (held.Count > count)
                {
                    yield return held.Dequeue();
                }
            }
        }
    }
}
