using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    /// <summary>
    /// Extends native string class
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Evaluates whether the string is null, empty, or consists only of white-space characters.
        /// </summary>
        public static bool IsEmptyOrWhiteSpace(this string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }

        public static string Replace(this string thisString, string oldValue, string newValue, StringComparison stringComparison)
        {
            string remnant = thisString;
            Int32 k = remnant.IndexOf(oldValue, stringComparison);
            while (k != -1)
            {
                remnant = remnant.Remove(k, oldValue.Length);
                remnant = remnant.Insert(k, newValue);
                k += newValue.Length;
                k = remnant.IndexOf(oldValue, k, stringComparison);
            }
            return remnant;
        }

        /// <summary>
        /// Determines whether the string contains another string by a specified type of search.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison stringComparison)
        {
            return source?.IndexOf(toCheck, stringComparison) >= 0;
        }

        /// <summary>
        /// Determines whether an inumerable contains an string by a specified type of search.
        /// </summary>
        public static bool Contains(this IEnumerable<string> items, string value, StringComparison stringComparison)
        {
            StringComparer comparison;
            switch (stringComparison)
            {
                case StringComparison.CurrentCulture:
                    comparison = System.StringComparer.CurrentCulture;
                    break;
                case StringComparison.CurrentCultureIgnoreCase:
                    comparison = System.StringComparer.CurrentCultureIgnoreCase;
                    break;
                case StringComparison.InvariantCulture:
                    comparison = System.StringComparer.InvariantCulture;
                    break;
                case StringComparison.InvariantCultureIgnoreCase:
                    comparison = System.StringComparer.InvariantCultureIgnoreCase;
                    break;
                case StringComparison.Ordinal:
                    comparison = System.StringComparer.Ordinal;
                    break;
                case StringComparison.OrdinalIgnoreCase:
                    comparison = System.StringComparer.OrdinalIgnoreCase;
                    break;
                default:
                    throw new NotImplementedException();
            }

            return Enumerable.Contains(items, value, comparison);
        }

        /// <summary>
        /// Returns distinct strings based on ordinal comparinson - the default for the Distinct LINQ method
        /// </summary>
        public static IEnumerable<string> RemoveDuplicates(this IEnumerable<string> strings)
        {
            if (strings == null)
            {
                yield break;
            }

            HashSet<string> uniqueStrings = new HashSet<string>();

            foreach (var s in strings)
            {
                if (uniqueStrings.Add(s))
                {
                    yield return s;
                }
            }
        }

        /// <summary>
        /// Removes marked characters at string beginning.
        /// </summary>
        /// <param name="str">Source string.</param>
        /// <param name="match">Characters to remove.</param>
        /// <returns>String without characters to remove.</returns>
        public static string RemoveFirstAtStart(this string str, string match)
        {
            if (str.StartsWith(match))
            {
                return str.Substring(match.Length);
            }
            return str;
        }
    }
}
