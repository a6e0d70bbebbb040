// Written for this build: the first commit uses these conversions of the Ofm common utilities but
// no part holds them. Only the members that its callers use.
using System;
using System.Globalization;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// Texts of values as the charts and the property inspector show them.
    /// </summary>
    public static class ValueConverters
    {
        private const string Yes = "Yes";
        private const string No = "No";

        /// <summary>
        /// The number in the given .NET format (for example "N2" or "0.00E+0"), or with six
        /// significant digits when there is no format or it is not valid; NaN gives an empty text.
        /// </summary>
        public static string ToDisplayText(this double value, string format = null)
        {
            if (double.IsNaN(value))
            {
                return string.Empty;
            }

            if (!string.IsNullOrWhiteSpace(format))
            {
                try
                {
                    return value.ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }

            return value.ToString("G6", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// "Yes" or "No" when yesNo is set, else "True" or "False".
        /// </summary>
        public static string ToDisplayText(this bool value, bool yesNo)
        {
            return yesNo ? (value ? Yes : No) : value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date as the charts show it: the short date, with the time of day when withTime is
        /// set and the date has one.
        /// </summary>
        public static string ToDisplayText(this DateTime value, bool withTime)
        {
            return withTime && value.TimeOfDay != TimeSpan.Zero
                ? value.ToString("g", CultureInfo.CurrentCulture)
                : value.ToString("d", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// True for "Yes" and "True" (in any case), false for anything else.
        /// </summary>
        public static bool ToBoolean(this string value)
        {
            return string.Equals(value, Yes, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A coefficient of a fitted equation: four significant digits, in exponent form when it
        /// has more than four digits before the point (12345 gives "1.235E+04").
        /// </summary>
        public static string ToFitDisplayText(this double value)
        {
            return value.ToString("G4", CultureInfo.CurrentCulture);
        }
    }
}
