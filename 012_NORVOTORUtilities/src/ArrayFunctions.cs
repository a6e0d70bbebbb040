/*
 * Static helpers for arrays and sequences. They build a 1-based two-dimensional object array, join
 * items into a comma-separated string, compare two sequences either in order or as sets, and
 * binary-search a sorted list. The overloads without a comparer pass null, and the comparer-taking
 * overloads replace it with the default equality or ordering comparer, so each pair shares one
 * body. The SortedList overload searches the list's Keys with the list's own comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    public static class ArrayFunctions
    {
        //----------------------------------------------------------------------
        public static object[,] CreateOneBasedArray(int numRows, int numCols)
        {
            int[] lengths = new int[] { numRows, numCols };
            int[] lowerBounds = new int[] { 1, 1 };
            // Giving lower bounds of {1, 1} makes both dimensions start at 1. For example, numRows
            // 3 and numCols 2 give valid indices [1..3, 1..2], and indexing [0, 0] throws.
            return (object[,])Array.CreateInstance(typeof(object), lengths, lowerBounds);
        }
        //----------------------------------------------------------------------
        public static string ToString<T>(IEnumerable<T> array)
        {
            // A null sequence yields an empty string instead of throwing, and so does an empty
            // sequence.
            if (null == array) return String.Empty;
            StringBuilder buffer = new StringBuilder();
            int counter = 0;
            foreach (var value in array)
            {
                // The post-increment puts the separator before every item except the first, so {1,
                // 2, 3} becomes "1, 2, 3".
                if (counter++ > 0) buffer.Append(", ");
                // Items must be non-null, because ToString is called on each one directly.
                buffer.Append(value.ToString());
            }
            return buffer.ToString();
        }
        //----------------------------------------------------------------------
        public static string ToString<T>(IEnumerable<T> array, string format) where T : IFormattable
        {
            if (null == array) return String.Empty;
            StringBuilder buffer = new StringBuilder();
            int counter = 0;
            foreach (var value in array)
            {
                if (counter++ > 0) buffer.Append(", ");
                // Each item is formatted with the same format string and a null provider, so the
                // current culture applies. For example, "F2" on {1.5, 2} gives "1.50, 2.00" where
                // the decimal point is a dot.
                buffer.Append(value.ToString(format, null));
            }
            return buffer.ToString();
        }
        //----------------------------------------------------------------------
        public static bool IsIdenticalTo<T>(this IList<T> list, IList<T> other)
        {
            return IsIdenticalTo(list, other, null);
        }
        //----------------------------------------------------------------------
        public static bool IsIdenticalTo<T>(this IList<T> list, IList<T> other, IEqualityComparer<T> comparer)
        {
            // Two nulls count as identical, while exactly one null gives false.
            if (null != list && null != other)
            {
                // Lists of different length return false without any element being compared.
                if (list.Count != other.Count) return false;
                if (null == comparer)
                {
                    comparer = EqualityComparer<T>.Default;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    // Elements are compared position by position, and the first mismatch ends the
                    // scan.
                    if (!comparer.Equals(list[i], other[i])) return false;
                }
                return true;
            }
            else if (null == list && null == other)
            {
                return true;
            }
            return false;
        }
        //----------------------------------------------------------------------
        public static bool IsEquivalentTo<T>(this IEnumerable<T> array, IEnumerable<T> other)
        {
            return IsEquivalentTo<T>(array, other, null);
        }
        //----------------------------------------------------------------------
        public static bool IsEquivalentTo<T>(this IEnumerable<T> array, IEnumerable<T> other, IEqualityComparer<T> comparer)
        {
            if (null != array && null != other)
            {
                // Count() walks each sequence in full, so lazy sequences are enumerated more than
                // once in this method.
                if (array.Count() != other.Count()) return false;
                if (null == comparer)
                {
                    comparer = EqualityComparer<T>.Default;
                }
                // Except works on distinct elements in both directions, so repeats are not
                // weighed. {1, 1, 2} and {1, 2, 2} have equal counts and both differences are
                // empty, so they count as equivalent.
                if (array.Except(other, comparer).Count() > 0) return false;
                if (other.Except(array, comparer).Count() > 0) return false;
                return true;
            }
            else if (null == array && null == other)
            {
                return true;
            }
            return false;
        }
        //----------------------------------------------------------------------
        public static int BinarySearch<T>(this IList<T> sortedList, T value)
        {
            return BinarySearch(sortedList, value, null);
        }
        //----------------------------------------------------------------------
        public static int BinarySearch<T>(this IList<T> sortedList, T value, IComparer<T> comparer)
        {
            // A null list is rejected, and a null comparer falls back to Comparer<T>.Default.
            if (null == sortedList) throw new ArgumentNullException("sortedList");
            if (null == comparer)
            {
                comparer = Comparer<T>.Default;
            }
            int min = 0;
            int max = sortedList.Count - 1;
            while (min <= max)
            {
                // Computing min + (max - min) / 2 keeps the midpoint from overflowing, which
                // adding min and max directly could do for large indices.
                int mid = min + ((max - min) >> 1);
                int comp;
                try
                {
                    comp = comparer.Compare(sortedList[mid], value);
                }
                catch (Exception ex)
                {
                    // Any comparer failure is rethrown as InvalidOperationException, with the
                    // original exception as the inner exception.
                    throw new InvalidOperationException("Comparison failed!", ex);
                }
                if (0 == comp) return mid;
                if (comp < 0)
                {
                    min = mid + 1;
                }
                else
                {
                    max = mid - 1;
                }
            }
            // When the value is absent, the result is the bitwise complement of its insertion
            // index, which is always negative. Searching for 4 in {1, 3, 5}: mid 1 (3 < 4) sets
            // min to 2, then mid 2 (5 > 4) sets max to 1, and the method returns ~2 = -3. The
            // caller gets 2 back with ~result.
            return ~min;
        }
        //----------------------------------------------------------------------
        public static int BinarySearch<TKey, TValue>(this SortedList<TKey, TValue> sortedList, TKey value)
        {
            // The keys are kept sorted by sortedList.Comparer, so the search uses that same
            // comparer. The returned index is the key's position in the list.
            return BinarySearch<TKey>(sortedList.Keys, value, sortedList.Comparer);
        }
    }
}
