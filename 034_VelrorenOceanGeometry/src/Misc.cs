/*
 * Formats strings as a parenthesized list joined by the current culture's list separator, and
 * splits such text back apart.
 */
using System;
using System.Globalization;

namespace Velroren.Ocean.Geometry {
    internal static class Misc {
        internal static string Stringer(params string[] strings) {
            return "(" + String.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator, strings) + ")";
        }

        /// <summary>
        /// Strips one outer pair of parentheses only when both are present, and returns an empty
        /// array for null or empty input; text written under a culture with another separator will
        /// not split back.
        /// </summary>
        internal static string[] Splitter(string strings) {
            if (String.IsNullOrEmpty(strings)) {
                return new string[0];
            }
            if (strings.StartsWith("(", StringComparison.Ordinal) && strings.EndsWith(")", StringComparison.Ordinal)) {
                strings = strings.Substring(1, strings.Length - 2);
            }
            return strings.Split(new[] { CultureInfo.CurrentCulture.TextInfo.ListSeparator }, StringSplitOptions.None);
        }
    }
}
