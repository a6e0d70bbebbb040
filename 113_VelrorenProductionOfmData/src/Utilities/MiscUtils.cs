using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;


namespace Velroren.Production.Ofm.Data.Utilities
{
    /// <summary>
    /// Miscelaneous utility functions.
    /// </summary>
    public sealed class MiscUtils
    {
        /// <summary>
        /// Converts a <typeparamref name="System.byte[]"/> into a comma separated <typeparamref name="string"/> of ints.
        /// </summary>
        /// <param name="raw"><typeparamref name="byte"/> array to convert.</param>
        /// <returns>The <typeparamref name="string"/> representation.</returns>
        /// <externalAPI/>
        public static string MakeByteArrayIntoCommaIntString(byte[] raw)
        {
            // Example: { 1, 20, 255 } gives "1, 20, 255"; an empty array gives an empty string.
            string value = string.Empty;
            for (int i = 0; i < raw.Length; i++)
            {
                // Repeated string concatenation costs quadratic time in the array length.
                value += raw[i].ToString("g") + ", ";
            }

            // trim off the last 2 characters (a comma and a space)
            if (value.Length >= 2)
                value = value.Substring(0, value.Length - 2);
            return value;
        }
        /// <summary>
        /// Converts a comma separated <typeparamref name="string"/> of integers between 0 and 255 into a <typeparamref name="System.byte[]"/>,
        /// note that integers outside of the stated range will throw a <typeparamref name="System.ArgumentOutOfRangeException"/>
        /// and differentiates it from a "none" integer item (casted from "a3" -> throws <typeparamref name="System.ArgumentException"/>).  
        /// </summary>
        /// <param name="raw">Comma separated <typeparamref name="string"/>.</param>
        /// <returns>Parsed <typeparamref name="byte"/> array.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Invalid integer (outside the range of 0-255).</exception>
        /// <exception cref="System.ArgumentException">One of the items is not an integer.</exception>
        /// <externalAPI/>
        public static byte[] MakeCommaStringIntoByteArray(string raw)
        {
            // make sure this is a non-zero string
            if (raw == null || raw == string.Empty)
            {
                // Digit runs are matched anywhere, so any other character acts as a separator;
                // "a3" yields { 3 } rather than throwing.
                throw new System.ArgumentException("Must be a comma delimited string of integers between 0 and 255");
            }

            // match everything that is set between commas
            string matchStr = @"(\d+)";
            // get the matches
            MatchCollection matches = Regex.Matches(raw, matchStr);

            // if there aren't any matches, this isn't a match
            if (matches.Count == 0)
            {
                throw new System.ArgumentException("Must be a comma delimited string of integers between 0 and 255");
            }

            // setup the byte array
            byte[] value = new byte[matches.Count];
            // for each match
            for (int j = 0; j < matches.Count; j++)
            {
                // parse it as an in32
                int i = Int32.Parse(matches[j].Value);
                // make sure its within the valid range
                if (i < 0 || i > 255)
                {
                    // The text is passed as the parameter name, not the message.
                    throw new ArgumentOutOfRangeException("Must be integers between 0 and 255.");
                }
                // since its in range cast it as a byte and add it to the return array
                value[j] = (byte)i;
            }

            // return the byte array
            return value;
        }

        /// <summary>
        /// Returns the typesafe <typeparamref name="Nullable"/> for a given <typeparamref name="Enumeration"/> when it can be casted (otherwise returns <typeparamref name="Nullable.None"/>).
        /// </summary>
        /// <typeparam name="T"><typeparamref name="Enumeration"/> type.</typeparam>
        /// <param name="value"><typeparamref name="String"/> that is intended to be the <typeparamref name="Enumeration"/> value.</param>
        /// <returns>Typesafe <typeparamref name="Nullable"/> when it can be casted (otherwise returns <typeparamref name="Nullable.None"/>).</returns>
        public static T? GetEnumValue<T>(string value) where T : struct
        {
            // Returns null for null, empty or unparsable text; parsing ignores case. Numeric text
            // such as "7" parses even if no member has that value.
            T? outValue = default(T?);
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    outValue = (T?)Enum.Parse(typeof(T), value, true);
                }
                catch (Exception)
                {
                    outValue = default(T?);
                }
            }
            return outValue;
        }

        /// <summary>
        /// Creates a new unique identifier as a 32 digit string.
        /// </summary>
        /// <returns>The new identifier.</returns>
        public static string NewId()
        {
            // "N" format is 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Returns a key value for a <typeparamref name="DataRow"/> out of each field in the passed array of column ordinals.
        /// </summary>
        /// <param name="row">System <typeparamref name="DataRow"/> to query.</param>
        /// <param name="version">Gets the row data that carries the passed version.</param>
        /// <param name="columnOrds">Array of column ordinals (off the <typeparamref name="DataRow"/>).</param>
        /// <param name="delimiter">Delimiter to use in between key parts.</param>
        /// <returns>Key for the given <typeparamref name="DataRow"/> broken out by the given column ordinals.</returns>
        private static string _GetKey(DataRow row, DataRowVersion version, int[] columnOrds, string delimiter)
        {
            // Example: values 12 and "A" with delimiter "|" give "12|A"; a DBNull field adds an
            // empty part. Requesting a version the row lacks throws.
            StringBuilder key = new StringBuilder();
            for (int i = 0; i < columnOrds.Length; i++)
            {
                if (i != 0)
                {
                    key.Append(delimiter);
                }
                key.Append(row[columnOrds[i], version].ToString());
            }

            return key.ToString();
        }
        /// <summary>
        /// Combines the values of keyElements into a single key string.
        /// The elements will be joined by a global delimiter.
        /// </summary>
        /// <param name="keyElements"></param>
        /// <returns></returns>
        /// <externalAPI/>
        public static string GetKey(params string[] keyElements)
        {
            // Null elements become empty parts, so ("a", null) gives "a|".
            return String.Join(DefaultDelimiter, keyElements);
        }
        /// <summary>
        /// Default delimiter used in the key generation above.
        /// </summary>
        public const string DefaultDelimiter = "|";
    }
}
