using System;

namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// Compares doubles by their distance in units in the last place (ULPs), so values that differ
    /// only by rounding count as equal.
    /// </summary>
    public static class DoubleComparison
    {
        public static bool AlmostEqual(double a, double b, long maxUlps = 4)
        {
            if (double.IsNaN(a) || double.IsNaN(b))
                return false;
            if (a == b)
                return true;

            // Wraps for far-apart values of opposite sign, which still land outside the range.
            var distance = unchecked(Ordered(a) - Ordered(b));
            return distance >= -maxUlps && distance <= maxUlps;
        }

        /// <summary>
        /// Maps the bits of a double onto a scale where adjacent doubles are adjacent integers and
        /// -0 and +0 meet.
        /// </summary>
        private static long Ordered(double value)
        {
            var bits = BitConverter.DoubleToInt64Bits(value);
            return bits < 0 ? long.MinValue - bits : bits;
        }
    }
}
