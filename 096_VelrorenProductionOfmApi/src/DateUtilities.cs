namespace Velroren.Production.Ofm.Api
{
    using System;

    /// <summary>
    /// <para>This static class provides a set of utilities to convert dates
    /// from OFM to .NET objects and vice-versa.</para>
    /// </summary>
    public static class DateUtilities
    {
        #region Private constants
        private const int SecondsInDay = 86400; // 24 x 60 x 60
        private const int SecondsInHour = 3600;
        #endregion

        #region Public extensions

        /// <summary>
        /// Gets a value representing an invalid OFM date.
        /// </summary>
        public static double InvalidOfmDate
        {
            get { return -99999; }
        }

        /// <summary>
        /// Gets a value representing an invalid .NET date.
        /// </summary>
        public static DateTime InvalidDate
        {
            get { return DateTime.MinValue; }
        }
        
        /// <summary>
        /// Determines if this is an invalid OFM date.
        /// </summary>
        /// <param name="ofmDate"></param>
        /// <returns></returns>
        public static bool IsOfmDateValid(this double ofmDate)
        {
            // Despite the name, this returns true when the value equals InvalidOfmDate (-99999).
            return ofmDate.Equals(InvalidOfmDate);
        }

        /// <summary>
        /// Determines if this represents a valid .NET date.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsValid(this DateTime date)
        {
            // Only DateTime.MinValue counts as invalid.
            return date != InvalidDate;
        }

        /// <summary>
        /// Converts .NET date to OFM date.
        /// </summary>
        /// <param name="dateTime">The dateTime.</param>
        /// <returns></returns>
        public static double DateTimeToOfmDate(this DateTime dateTime)
        {
            // MinValue and MaxValue both map to the invalid OFM date.
            if (DateTime.MinValue.CompareTo(dateTime) == 0 || DateTime.MaxValue.CompareTo(dateTime) == 0)
                return InvalidOfmDate;

            // The layout is yyyyMMdd plus the fraction of the day. For example, 2021-03-05
            // 18:00:00 gives 20210305.75.
            return dateTime.Year * 10000 + dateTime.Month * 100 + dateTime.Day + (double)dateTime.Hour/24 +
                   (double)dateTime.Minute/(24*60) + (double)dateTime.Second/SecondsInDay;
        }

        /// <summary>
        /// Converts OFM date to .NET date.
        /// </summary>
        /// <param name="ofmDate">The ofmDate.</param>
        /// <returns></returns>
        public static DateTime OfmDateToDateTime(this double ofmDate)
        {
            // Values that are non-positive, too large, or have a year up to 1800 give MinValue.
            if (ofmDate <= 0)
                return DateTime.MinValue;

            if (ofmDate >= 99999999999.0)
                return DateTime.MinValue;

            var intPart = Math.Floor(ofmDate);
            var year = (int)intPart/10000;
            if (year <= 1800)
                return DateTime.MinValue;

            var rem = (int)intPart - 10000 * year;
            var month = rem / 100;
            var day = rem % 100;

            // Rounding to whole seconds absorbs floating error. For example, .75 gives 64800 s,
            // which is 18:00:00.
            var secs = Math.Round((ofmDate - intPart) * SecondsInDay);
            var hours = (int)(secs / SecondsInHour);
            var rem2 = (int)secs - (hours * SecondsInHour);
            var mins = rem2 / 60;
            var sec = rem2 % 60;

            try
            {
                return new DateTime(year, month, day, hours, mins, sec);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
        #endregion
    }
}
