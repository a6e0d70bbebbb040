using System;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// A set of functions for precision definition.
    /// </summary>
    public static class Precision
    {
        /// <summary>
        /// Defined smallest number of float value.
        /// </summary>
        public const float FLOAT_EPSILON = 5.9604645E-08f;

        /// <summary>
        /// Defined smallest number of double value.
        /// </summary>
        public const double DOUBLE_EPSILON = 1.1102230246251565E-16;

        /// <summary>
        /// A function to approximately check if a and b are equal.
        /// Even if a and b are difference to each other, the function returns true
        /// if that difference is smaller than espsilon.
        /// </summary>
        /// <param name="a">Base value.</param>
        /// <param name="b">Target value.</param>
        /// <param name="epsilon">Epsilon.</param>
        /// <returns>True if a is almost equals to b.</returns>
        public static bool AlmostEquals(
            this double a,
            double b,
            double epsilon = Precision.DOUBLE_EPSILON)
        {
            // When a and b are exactly the same
            if (a == b)
            {
                // Needed for equal infinities, whose difference is NaN and would fail the
                // tolerance test. NaN never equals anything.
                return true;
            }

            // The tolerance is absolute, not relative. Near 1e6 adjacent doubles differ by about
            // 1.2e-10, far above the default, so only exact equality passes there.
            return Math.Abs(a - b) < epsilon;
        }

        /// <summary>
        /// A function to approximately check if a and b are equal.
        /// Even if a and b are difference to each other, the function returns true
        /// if that difference is smaller than espsilon.
        /// </summary>
        /// <param name="a">Base value.</param>
        /// <param name="b">Target value.</param>
        /// <param name="epsilon">Epsilon.</param>
        /// <returns>True if a is almost equals to b.</returns>
        public static bool AlmostEquals(
            this float a,
            float b,
            float epsilon = Precision.FLOAT_EPSILON)
        {
            // When a and b are exactly the same
            if (a == b)
            {
                return true;
            }

            // Same absolute rule for float. Near 1000f adjacent values differ by about 6.1e-5, so
            // the default tolerance only accepts exact equality.
            return Math.Abs(a - b) < epsilon;
        }
    }
}
