// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that this part calls.
using System;

namespace Velroren.Production.Ofm.Common.Utilities
{
    public static class MathUtility
    {
        private const double Tolerance = 1e-10;

        /// <summary>
        /// True when the two values differ by less than 1e-10 (equal infinities are equal, NaN
        /// equals nothing).
        /// </summary>
        public static bool IsEqual(double value1, double value2)
        {
            return value1 == value2 || Math.Abs(value1 - value2) < Tolerance;
        }
    }
}
