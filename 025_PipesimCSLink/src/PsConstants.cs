/*
 * Shared numeric limits, physical reference values and sentinels used across the engine binding,
 * plus an extension method that recognises the undefined sentinel.
 */
using System;

namespace PipesimCSLink
{
    public static class PsConstants
    {
        public const double UNDEFINED = -1e+31;
        public const double INFINITY = 1e+31;
        public const string END_MARK = "++end+++";

        public const double WATER_DENSITY = 62.4286;   /* Density in lb/ft^3 */
        public const double AIR_DENSITY = 0.0764;    /* Density in lb/ft^3 */
        public const double ATMOSPHERIC_PRESS = 14.7;      /* psia */
        public const double ATMOSPHERIC_TEMP = 60.0;       /* degF */
        public const double ABSOLUTE_ZERO = -459.67;       /* degF */

        public const double MIN_LIQUIDRATE = 0.00001;
        public const double MIN_GASRATE = 0.0001;
        public const double MIN_MASSRATE = 0.00001;
        public const double MIN_PRESSURE = 0.01;
        public const double MIN_ENTHALPY = -1.0e2;
        public const double MAX_TEMPERATURE = 1.0e3;
        public const double MAX_LIQUIDRATE = 1.0e5;
        public const double MAX_GASRATE = 1.0e3;
        public const double MAX_MASSRATE = 1.0e3;
        public const double MAX_PRESSURE = 5.0e4;

        /// <summary>
        /// Fixed length of the curve coefficient arrays that by-value marshalled structures such as
        /// centr_fmdp_type size with it.
        /// </summary>
        internal const int ipr_curve_dim = 30;
        /// <summary>
        /// Uses a relative tolerance: for -1.0000005e31 the gap of 5e24 divided by 1e31 gives 5e-7,
        /// which is within 1e-6, so the value counts as undefined.
        /// </summary>
        public static bool IsUndefined(this double val)
        {
            return Math.Abs(val - UNDEFINED) / Math.Abs(UNDEFINED) <= 1e-6;
        }
    }
}
