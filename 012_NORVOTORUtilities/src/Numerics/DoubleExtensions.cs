using System;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// Provides extension methods for <see cref="double"/>.
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// Gets an order of magnitude of a specified number.
        /// </summary>
        /// <param name="value">A number to be targeted.</param>
        /// <param name="oomOfZero">The order of magnitude of a value zero.</param>
        /// <returns>An integer value.</returns>
        public static int GetOrderOfMagnitude(this double value, int? oomOfZero = null)
        {
            // Values within DOUBLE_EPSILON of zero count as zero. They return oomOfZero, or throw
            // when none is given.
            if (Precision.AlmostEquals(value, 0.0))
            {
                // Cannot determine order of magnitude of zero value.
                if (oomOfZero == null)
                {
                    throw new ArgumentException("Cannot determine order of magnitude of 0.0.");
                }

                return oomOfZero.Value;
            }

            // Remove negative sign
            var v = Math.Abs(value);
            // floor(log10 |v|): 250 gives 2, 0.05 gives -2, -7 gives 0.
            return (int)Math.Floor(Math.Log10(v));
        }

        public static int GetOrderOfMagnitude(this double value,
            double tolerance, int? oomOfZero = null)
        {
            if (Precision.AlmostEquals(value, 0.0))
            {
                // Cannot determine order of magnitude of zero value.
                if (oomOfZero == null)
                {
                    throw new ArgumentException("Cannot determine order of magnitude of 0.0.");
                }

                return oomOfZero.Value;
            }

            // Remove negative sign
            var v = Math.Abs(value);
            var logValue = Math.Log10(v);
            var oomNormal = (int)Math.Floor(logValue);

            var oomStep = 0;
            // The tolerance scales the logarithm, so the band grows with |log10 v| and vanishes
            // near 1. Upward scaling is checked first. 99: 1.9956 * 1.02 = 2.035, so the result is
            // 2. 0.0102 gives -3.
            var valueStep = logValue * (1.0 + tolerance);

            oomStep = (int)Math.Floor(valueStep);
            if (oomStep != oomNormal)
                return oomStep;

            valueStep = logValue * (1.0 - tolerance);

            oomStep = (int)Math.Floor(valueStep);
            if (oomStep != oomNormal)
                return oomStep;

            return oomNormal;
        }
    }
}
