using System;

namespace NORVOTOR.Utilities.Numerics
{
    public static class Distributions
    {
        /// <summary>
        /// Calculates inverse of the student's t-distribution.
        /// </summary>
        /// <param name="probability">A probability at which inverse of T-distribution is calcualted.</param>
        /// <param name="degreeOfFreedom">A degree of freedom of T-distribution.</param>
        /// <returns></returns>
        public static double InverseT(double probability, int degreeOfFreedom)
        {
            // Calculate inverse value of T-distribution numerically.
            var sm = new SecantMethod(
                delegate(double x) { return probability - StudentT(x, degreeOfFreedom); }
            );
            // Solves probability = StudentT(x, df) for x with the secant method, starting from 0.5
            // and 1.0.
            return sm.FindRoot(0.5, 1.0);
        }

        /// <summary>
        /// Calculates the student's t-distribution value.
        /// </summary>
        /// <param name="value">A value at which the t-distribution is calculated.</param>
        /// <param name="degreeOfFreedom">A degree of freedom of t-distribution.</param>
        /// <returns>The t-distribution value.</returns>
        public static double StudentT(double value, int degreeOfFreedom)
        {
            // Zero or negative degrees of freedom throw, so InverseT callers must pass at least 1.
            if (degreeOfFreedom <= 0)
            {
                throw new ArgumentOutOfRangeException("degreeOfFreedom", "Must be larger than zero");
            }

            var result = 0.0;

            // Both series are driven by the angle atan(t/sqrt(m)). The variable "sqrt" holds this
            // angle, not a root. With m = 2 and t = sqrt(2) the angle is pi/4.
            var sqrt = Math.Atan(value / Math.Sqrt(degreeOfFreedom));
            var cosine = Math.Cos(sqrt);
            var sine = Math.Sin(sqrt);
            var cos2 = cosine * cosine;

            if (degreeOfFreedom == 1)
            {
                // Special case when m = 1
                return 1.0 - 2.0 * sqrt / System.Math.PI;
            }
            else if (degreeOfFreedom % 2 == 1)
            {
                // When m is odd
                var init = cosine;
                // Odd m: (2/pi)(angle + sin * sum), with terms cos, cos^3, ... weighted 1, 2/3,
                // 2/3*4/5, ... For m = 3 this gives 2(angle + sin*cos)/pi.
                for (var j = 1; j <= degreeOfFreedom - 2; j += 2)
                {
                    var x = 1.0;
                    for (var i = 1; i <= (j - 1) / 2; i++)
                    {
                        x *= (2.0 * i) / (2.0 * i + 1.0);
                    }
                    result += x * init;
                    init *= cos2;
                }

                result = 2.0 * (sqrt + sine * result) / System.Math.PI;
            }
            else
            {
                // When m is even
                var init = cos2;
                // Even m: sin * (1 + sum), with terms cos^2, cos^4, ... weighted 1/2, 1/2*3/4, ...
                // For m = 2 the loop does not run.
                for (var j = 2; j <= degreeOfFreedom - 2; j += 2)
                {
                    var x = 1.0;
                    for (var i = 1; i <= j / 2; i++)
                    {
                        x *= (2.0 * i - 1.0) / (2.0 * i);
                    }

                    result += x * init;
                    init *= cos2;
                }

                result = sine * (1.0 + result);
            }

            // For m = 2 and t = sqrt(2) this returns 1 - sin(pi/4), about 0.293. For t = 0 it
            // returns 1.
            return 1.0 - result;
        }
    }
}
