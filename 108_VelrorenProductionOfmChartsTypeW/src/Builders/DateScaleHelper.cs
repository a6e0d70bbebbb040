/*
 * Classifies a date span, given in days, by whether a calendar unit fits more than four times in
 * it. Any span that passes a coarser test also passes every finer one, so callers test from decade
 * down to second and take the first true result. Units use average Gregorian lengths: 20 years,
 * about 7305 days, is 2 decades and fails, but it is 20 years and passes IsYearRange.
 */
namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    public static class DateScaleHelper
    {
        /// <summary>
        /// The count is exclusive, so a span of exactly four units fails; 28 days is not a week
        /// range but is a day range.
        /// </summary>
        private const int MinInstances = 4;
        private const double DaysInDecade = 3652.425;
        private const double DaysInYear = 365.2425;
        private const double DaysInMonth = 30.436875;
        private const double DaysInWeek = 7.0;
        private const double DaysInHour = 0.041666666666666664;
        private const double DaysInMinute = 0.0006944444444444445;
        private const double DaysInSecond = 1.1574074074074073e-05;

        public static bool IsDecadeRange(double rangeInDays)
        {
            return rangeInDays / DaysInDecade > MinInstances;
        }

        public static bool IsYearRange(double rangeInDays)
        {
            return rangeInDays / DaysInYear > MinInstances;
        }

        public static bool IsMonthRange(double rangeInDays)
        {
            return rangeInDays / DaysInMonth > MinInstances;
        }

        public static bool IsWeekRange(double rangeInDays)
        {
            return rangeInDays / DaysInWeek > MinInstances;
        }

        public static bool IsDayRange(double rangeInDays)
        {
            // A day is the unit itself, so the span is compared with the count directly.
            return rangeInDays > MinInstances;
        }

        public static bool IsHourRange(double rangeInDays)
        {
            return rangeInDays / DaysInHour > MinInstances;
        }

        public static bool IsMinuteRange(double rangeInDays)
        {
            return rangeInDays / DaysInMinute > MinInstances;
        }

        public static bool IsSecondRange(double rangeInDays)
        {
            return rangeInDays / DaysInSecond > MinInstances;
        }
    }
}
