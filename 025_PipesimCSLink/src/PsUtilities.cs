using System;
using System.IO;

namespace PipesimCSLink
{
    /// <summary>
    /// Collection of misc utility functions for use with Psllink
    /// </summary>
    public static class PsUtilities
    {
        /// <summary>
        /// Converts the first part of a passed string into a passed char array (which can be of a larger size than the string)
        /// </summary>
        public static void StringToCharArray(string inString, char[] outArray)
        {
            // Reading inString.Length throws NullReferenceException for a null string before this
            // range check can run.
            if (outArray == null || outArray.Length < inString.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(outArray), outArray, "outArray must be large enough to hold inString");
            }

            // Copies without a terminator, matching the blank-padded fixed-length strings of the
            // native side.
            inString.CopyTo(0, outArray, 0, inString.Length);

            // pad with spaces
            for (var i = inString.Length; i < outArray.Length; ++i)
            {
                outArray[i] = ' ';
            }
        }

        /// <summary>
        /// Converts char array to string. Truncates ending " " if any
        /// </summary>
        public static string CharArrayToString(char[] charArray)
        {
            if (charArray == null)
            {
                return null;
            }
            if (charArray.Length < 1)
            {
                return string.Empty;
            }
            var i = charArray.Length - 1;
            // Walks back past trailing spaces, so an all-space array returns an empty string.
            for (; i >= 0 && charArray[i] == ' '; --i)
            {
            }
            return new string(charArray, 0, i + 1);
        }

        public static bool CompareCharArrays(string str, char[] arr)
        {
            // Compares only the first str.Length characters, so trailing content in arr is
            // ignored.
            return CompareCharArrays(str.ToCharArray(), arr, str.Length);
        }

        public static bool CompareCharArrays(char[] arr1, char[] arr2, int length)
        {
            // If either array is shorter than length the result is false instead of an index
            // error.
            if (arr1.Length < length || arr2.Length < length)
            {
                return false;
            }

            for (var i = 0; i < length; i++)
            {
                if (arr1[i] != arr2[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Throws exception if passed Fortran return code (<c>rcode</c>) is non-zero
        /// </summary>
        public static void ThrowIfRcodeNonZero(int rcode)
        {
            // Any nonzero value throws, so callers cannot tell one code from another through this
            // method.
            if (rcode != 0)
            {
                throw new InvalidDataException("Fortran method returned a non-zero rcode!");
            }
        }
    }
}
