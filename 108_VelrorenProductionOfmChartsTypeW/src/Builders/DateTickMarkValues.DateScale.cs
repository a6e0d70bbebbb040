/*
 * Supplies major and minor tick positions, as OLE Automation dates, for a numeric X axis holding
 * dates. Initialize records the visible minimum and maximum, and MajorValues and MinorValues
 * classify that span with DateScaleHelper, largest unit first. Each then generates candidate ticks
 * at the chosen unit, with minor ticks at a finer or equal unit. Every generator passes its list
 * to FilterTickMarkListForPixelWidth, which thins the ticks so neighbours sit at least a set
 * number of pixels apart across the axis's current width. Initialize must run before the value
 * methods, since they read First and Last.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    public class DateTickMarkValues : TickmarkValues
    {
        /// <summary>
        /// Read on each call for its ActualWidth and, for minor ticks, for the XAxisViewModel in
        /// its Tag.
        /// </summary>
        private readonly NumericXAxis xAxis;

        /// <summary>
        /// Visible range bounds in OA days, filled by Initialize.
        /// </summary>
        protected double First;

        protected double Last;

        public DateTickMarkValues(NumericXAxis xAxis)
        {
            this.xAxis = xAxis;
        }

        public override void Initialize(TickmarkValuesInitializationParameters initializationParameters)
        {
            base.Initialize(initializationParameters);

            First = initializationParameters.VisibleMinimum;
            Last = initializationParameters.VisibleMaximum;
        }

        public override IEnumerable<double> MajorValues()
        {
            // An axis still at or beyond the DateTime limits has no real range yet, and its bounds
            // may not convert back to dates, so no ticks are produced.
            if (First <= DateTime.MinValue.ToOADate() || Last >= DateTime.MaxValue.ToOADate())
            {
                return new double[0];
            }

            DateTime startDate = DateTime.FromOADate(First);
            DateTime endDate = DateTime.FromOADate(Last);
            double range = Last - First;

            // The spacing filter treats this width as spread evenly over the generated ticks.
            double xAxisWidth = xAxis.ActualWidth;

            // Order matters: a span that passes a coarse test passes all finer ones, so testing
            // finer units first would pick seconds for every range. Example: 10 years, about 3652
            // days, is 1.0 decade and fails here, then passes the year test and gets yearly ticks
            // at least 45 px apart.
            if (DateScaleHelper.IsDecadeRange(range))
            {
                return DecadeTicks(startDate, endDate, xAxisWidth, 45);
            }

            if (DateScaleHelper.IsYearRange(range))
            {
                return YearTicks(startDate, endDate, xAxisWidth, 45);
            }

            if (DateScaleHelper.IsMonthRange(range))
            {
                // Month ticks use a tighter 30 px spacing than the 45 px of the other units.
                return MonthTicks(startDate, endDate, xAxisWidth, 30);
            }

            if (DateScaleHelper.IsWeekRange(range))
            {
                return WeekTicks(startDate, endDate, xAxisWidth, 45);
            }

            if (DateScaleHelper.IsDayRange(range))
            {
                return DayTicks(startDate, endDate, xAxisWidth, 45);
            }

            if (DateScaleHelper.IsHourRange(range))
            {
                return HourTicks(startDate, endDate, xAxisWidth, 45);
            }

            if (DateScaleHelper.IsMinuteRange(range))
            {
                return MinuteTicks(startDate, endDate, xAxisWidth, 45);
            }

            if (DateScaleHelper.IsSecondRange(range))
            {
                return SecondTicks(startDate, endDate, xAxisWidth, 45);
            }

            // Spans of four seconds or less get no ticks.
            IEnumerable<double> tickMarkLabelList =  new double[0];
            return tickMarkLabelList;
        }

        public override IEnumerable<double> MinorValues()
        {
            // Minor ticks are suppressed when the axis view model hides the minor stroke; with no
            // XAxisViewModel in the Tag they are still generated.
            var viewModel = xAxis.Tag as XAxisViewModel;
            if (viewModel != null && !viewModel.MinorStroke.IsVisible)
            {
                return new double[0];
            }

            if (First <= DateTime.MinValue.ToOADate() || Last >= DateTime.MaxValue.ToOADate())
            {
                return new double[0];
            }

            DateTime startDate = DateTime.FromOADate(First);
            DateTime endDate = DateTime.FromOADate(Last);
            double range = Last - First;

            double xAxisWidth = xAxis.ActualWidth;

            // Decade to week spans step one unit finer than their major ticks, day spans tick
            // every four hours, and hour and minute spans reuse the major unit. Except for weeks
            // (30 px), the minimum gap is 1 px, so minor ticks are thinned only when denser than
            // one per pixel.
            if (DateScaleHelper.IsDecadeRange(range))
            {
                return YearTicks(startDate, endDate, xAxisWidth, 1);
            }

            if (DateScaleHelper.IsYearRange(range))
            {
                return MonthTicks(startDate, endDate, xAxisWidth, 1);
            }

            if (DateScaleHelper.IsMonthRange(range))
            {
                return WeekTicks(startDate, endDate, xAxisWidth, 30);
            }

            if (DateScaleHelper.IsWeekRange(range))
            {
                return DayTicks(startDate, endDate, xAxisWidth, 1);
            }

            if (DateScaleHelper.IsDayRange(range))
            {
                return FourHourTicks(startDate, endDate, xAxisWidth, 1);
            }

            if (DateScaleHelper.IsHourRange(range))
            {
                return HourTicks(startDate, endDate, xAxisWidth, 1);
            }

            if (DateScaleHelper.IsMinuteRange(range))
            {
                return MinuteTicks(startDate, endDate, xAxisWidth, 1);
            }

            // Spans that pass only the second test, or none, have no minor ticks.
            IEnumerable<double> tickMarkLabelList = new double[0];
            return tickMarkLabelList;
        }

        /// <summary>
        /// Starts on January 1 of the decade containing startDate and steps ten years. currentDate
        /// begins at the earliest DateTime so the first pass always runs, and the test before each
        /// pass makes the list end with the first tick at or after endDate. Example: 1987 to
        /// mid-2011 gives 1980, 1990, 2000, 2010 and 2020.
        /// </summary>
        private static IEnumerable<double> DecadeTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            int year = (startDate.Year / 10) * 10;

            for (DateTime currentDate = default(DateTime); currentDate < endDate; year += 10)
            {
                currentDate = new DateTime(year, 1, 1);
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Same shape as DecadeTicks with a one-year step, running from January 1 of the start
        /// year, which may precede startDate, to the first January 1 at or after endDate.
        /// </summary>
        private static IEnumerable<double> YearTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            int year = startDate.Year;
            DateTime currentDate = default(DateTime);

            while (currentDate < endDate)
            {
                currentDate = new DateTime(year, 1, 1);
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                year++;
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Emits the first of each month from the start month onward, wrapping month 13 to January
        /// of the next year, up to the first month start at or after endDate.
        /// </summary>
        private static IEnumerable<double> MonthTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            int year = startDate.Year;
            int month = startDate.Month;
            DateTime currentDate = default(DateTime);

            while (currentDate < endDate)
            {
                if (month > 12)
                {
                    month = 1;
                    year++;
                }

                currentDate = new DateTime(year, month, 1);
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                month++;
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Starts at midnight of startDate, moves forward to the first Monday on or after it, then
        /// emits Mondays strictly before endDate; unlike the other calendar generators it adds no
        /// tick past the end.
        /// </summary>
        private static IEnumerable<double> WeekTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            int year = startDate.Year;
            int month = startDate.Month;
            int day = startDate.Day;
            DateTime currentDate = new DateTime(year, month, day);

            while (currentDate.DayOfWeek != DayOfWeek.Monday)
            {
                currentDate = currentDate.AddDays(1.0);
            }

            while (currentDate < endDate)
            {
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                currentDate = currentDate.AddDays(7.0);
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Emits midnights from the start day on, rolling the day over the month's length and month
        /// 13 over to January by hand. January 31 is followed by February 1, and December 31 by
        /// January 1 of the next year; the list ends with the first midnight at or after endDate.
        /// </summary>
        private static IEnumerable<double> DayTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            int year = startDate.Year;
            int month = startDate.Month;
            int day = startDate.Day;
            DateTime currentDate = default(DateTime);

            while (currentDate < endDate)
            {
                if (day > DateTime.DaysInMonth(year, month))
                {
                    day = 1;
                    month++;
                }

                if (month > 12)
                {
                    month = 1;
                    year++;
                }

                currentDate = new DateTime(year, month, day);
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                day++;
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Steps one hour at a time from startDate with sub-second parts dropped, so ticks fall on
        /// whole hours only if startDate does; all ticks stay strictly before endDate.
        /// </summary>
        private static IEnumerable<double> HourTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            DateTime currentDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);

            while (currentDate < endDate)
            {
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                currentDate = currentDate.AddHours(1.0);
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Walks hourly like HourTicks but keeps only steps whose hour is 0, 4, 8, 12, 16 or 20.
        /// Minutes and seconds carry over from startDate, so a 01:30 start gives 04:30, 08:30 and
        /// so on.
        /// </summary>
        private static IEnumerable<double> FourHourTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            DateTime currentDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);

            while (currentDate < endDate)
            {
                double tickMark = currentDate.ToOADate();

                if (currentDate.Hour % 4 == 0)
                {
                    tickMarkList.Add(tickMark);
                }

                currentDate = currentDate.AddHours(1.0);
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Same walk as HourTicks with a one-minute step.
        /// </summary>
        private static IEnumerable<double> MinuteTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            DateTime currentDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);

            while (currentDate < endDate)
            {
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                currentDate = currentDate.AddMinutes(1.0);
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Same walk as HourTicks with a one-second step.
        /// </summary>
        private static IEnumerable<double> SecondTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            List<double> tickMarkList = new List<double>();
            DateTime currentDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);

            while (currentDate < endDate)
            {
                double tickMark = currentDate.ToOADate();
                tickMarkList.Add(tickMark);
                currentDate = currentDate.AddSeconds(1.0);
            }

            return FilterTickMarkListForPixelWidth(tickMarkList, xAxisWidth, minWidth);
        }

        /// <summary>
        /// Treats the ticks as evenly spread over xAxisWidth and keeps the first tick plus each
        /// tick at least minWidth pixels past the last one kept. Example: 600 px over 40 ticks is
        /// 15 px each, so with minWidth 45 indices 0, 3, 6 and onward survive. An empty list yields
        /// nothing, and as an iterator the method runs only when the result is enumerated.
        /// </summary>
        private static IEnumerable<double> FilterTickMarkListForPixelWidth(IReadOnlyList<double> tickMarkList, double xAxisWidth, int minWidth)
        {
            double distance = xAxisWidth / tickMarkList.Count;
            int lastTickMarkIndex = 0;

            for (int i = 0; i < tickMarkList.Count; i++)
            {
                // The negated comparison keeps a tick whose gap equals minWidth exactly.
                if (!((i - lastTickMarkIndex) * distance < minWidth) || i == 0)
                {
                    yield return tickMarkList[i];
                    lastTickMarkIndex = i;
                }
            }
        }
    }
}
