// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that this part calls.
using System;

namespace Velroren.Production.Ofm.Common.Utilities
{
    public static class MathUtility
    {
        private const double Tolerance = 1e-10;

        /// <summary>
        /// True when the two values differ by no more than 1e-10 of the larger of them (equal
        /// infinities are equal, NaN equals nothing), so a value is equal to zero only when it is
        /// zero, and a tiny sum of squares still counts as a divisor.
        /// </summary>
        public static bool IsEqual(this double value1, double value2)
        {
            return value1 == value2 || Math.Abs(value1 - value2) <= Tolerance * Math.Max(Math.Abs(value1), Math.Abs(value2));
        }

        /// <summary>
        /// The opposite of IsEqual.
        /// </summary>
        public static bool IsNotEqual(this double value1, double value2)
        {
            return !IsEqual(value1, value2);
        }

        /// <summary>value1 is larger than value2 by more than the tolerance.</summary>
        public static bool IsMore(this double value1, double value2)
        {
            return value1 > value2 && IsNotEqual(value1, value2);
        }

        /// <summary>value1 is smaller than value2 by more than the tolerance.</summary>
        public static bool IsLess(this double value1, double value2)
        {
            return value1 < value2 && IsNotEqual(value1, value2);
        }

        /// <summary>
        /// True when value1 is above value2 or equal to it (as IsEqual).
        /// </summary>
        public static bool IsMoreOrEqual(this double value1, double value2)
        {
            return value1 > value2 || IsEqual(value1, value2);
        }

        /// <summary>
        /// True when the two dates differ.
        /// </summary>
        public static bool IsNotEqual(this DateTime value1, DateTime value2)
        {
            return value1 != value2;
        }
    }
}
