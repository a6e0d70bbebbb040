/*
 * Supplies tick positions on calendar boundaries for a numeric X axis whose values are OLE
 * Automation dates (days). Initialize records the visible range. MajorValues and MinorValues then
 * choose a calendar unit from the width of that range using DateScaleHelper, with minor ticks
 * usually one unit finer than major ones. Each generator builds the candidate ticks and passes
 * them to FilterTickMarkListForPixelWidth, which drops ticks packed closer than a minimum pixel
 * spacing on the axis's current width. Both value methods depend on Initialize having run first,
 * since First and Last start at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.Builders;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators
{
    public class DateTickMarkValues : TickmarkValues
    {
        /// <summary>
        /// The axis is kept so its ActualWidth and Tag can be read each time ticks are requested.
        /// </summary>
        readonly NumericXAxis xAxis;

        /// <summary>
        /// Visible range in OLE Automation date units, set by Initialize.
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
            // Ticks cover the visible range only, so zooming changes which unit is chosen.
            First = initializationParameters.VisibleMinimum;
            Last = initializationParameters.VisibleMaximum;
        }

        public override IEnumerable<double> MajorValues()
        {
            // DateTime.MinValue.ToOADate() is 0, so a range starting at or before OA day 0,
            // including the state before Initialize, gets no ticks. This also keeps FromOADate
            // within its valid range.
            if (First <= DateTime.MinValue.ToOADate() || Last >= DateTime.MaxValue.ToOADate())
            {
                return new double[] { };
            }
            
            var startDate = DateTime.FromOADate(First);
            var endDate = DateTime.FromOADate(Last);

            var diff = Last - First;
            var xAxisWidth = xAxis.ActualWidth;

            // Major ticks need at least 45 pixels between them; month ticks use 30 instead.
            const int minWidth = 45;

            // Checks run from the widest unit to the narrowest, and the first match wins.
            if (DateScaleHelper.IsDecadeRange(diff))
            {
                return DecadeTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsYearRange(diff))
            {
                return YearTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsMonthRange(diff))
            {
                return MonthTicks(startDate, endDate, xAxisWidth, 30);
            }

            if (DateScaleHelper.IsWeekRange(diff))
            {
                return WeekTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsDayRange(diff))
            {
                return DayTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsHourRange(diff))
            {
                return HourTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsMinuteRange(diff))
            {
                return MinuteTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsSecondRange(diff))
            {
                return SecondTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            // A range that matches none of the helpers gets no major ticks.
            return new double[] { };
        }

        public override IEnumerable<double> MinorValues()
        {
            // Minor ticks are suppressed only when the view model hides its minor stroke. A Tag
            // that is not an XAxisViewModel does not suppress them.
            var xAxisVm = xAxis.Tag as XAxisViewModel;
            if (xAxisVm != null && !xAxisVm.MinorStroke.IsVisible)
            {
                return new double[] { };
            }

            if (First <= DateTime.MinValue.ToOADate() || Last >= DateTime.MaxValue.ToOADate())
            {
                return new double[] { };
            }

            var startDate = DateTime.FromOADate(First);
            var endDate = DateTime.FromOADate(Last);

            var diff = Last - First;
            var xAxisWidth = xAxis.ActualWidth;
            // A 1-pixel minimum keeps almost every minor tick. Week ticks in a month range use 30
            // instead.
            const int minWidth = 1;

            // For minor ticks, decade maps to year, year to month, month to week, week to day, and
            // day to four-hour; hour and minute ranges reuse their own unit.
            if (DateScaleHelper.IsDecadeRange(diff))
            {
                return YearTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsYearRange(diff))
            {
                return MonthTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsMonthRange(diff))
            {
                return WeekTicks(startDate, endDate, xAxisWidth, 30);
            }

            if (DateScaleHelper.IsWeekRange(diff))
            {
                return DayTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsDayRange(diff))
            {
                return FourHourTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsHourRange(diff))
            {
                return HourTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            if (DateScaleHelper.IsMinuteRange(diff))
            {
                return MinuteTicks(startDate, endDate, xAxisWidth, minWidth);
            }

            // Second ranges and unmatched ranges get no minor ticks.
            return new double[] { };
        }

        #region validation helpers
        private static IEnumerable<double> DecadeTicks( DateTime startDate, DateTime endDate,  double xAxisWidth,  int minWidth)
        {
            var list = new List<double>();
            // Integer division rounds down to the decade. For example, a start of 1987-05-01 and
            // an end of 2015-03-01 yield Jan 1 of 1980, 1990, 2000, 2010 and 2020. The list can
            // begin before the start and includes the first tick at or after the end.
            var start = startDate.Year / 10 * 10;

            // A default DateTime (year 1) precedes any endDate, so the loop body runs at least
            // once.
            DateTime date = new DateTime();

            while (date < endDate)
            {
                date = new DateTime(start, 1, 1);
                var val = date.ToOADate();
                list.Add(val);
                start += 10;
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> YearTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            var list = new List<double>();
            // Starts at Jan 1 of the start year, which can lie before startDate. The loop adds one
            // tick at or past endDate, as in DecadeTicks.
            var start = startDate.Year;

            DateTime date = new DateTime();

            while (date < endDate)
            {
                date = new DateTime(start, 1, 1);
                var val = date.ToOADate();
                list.Add(val);
                start += 1;
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> MonthTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            var list = new List<double>();
            var year = startDate.Year;
            var month = startDate.Month;

            DateTime date = new DateTime();

            while (date < endDate)
            {
                // The month rolls over to January of the next year before the date is built, since
                // DateTime rejects month 13.
                if (month > 12)
                {
                    month = 1;
                    year += 1;
                }
                date = new DateTime(year, month, 1);
                var val = date.ToOADate();
                list.Add(val);
                month += 1;
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> WeekTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            var list = new List<double>();
            var year = startDate.Year;
            var month = startDate.Month;
            var day = startDate.Day;

            var date = new DateTime(year, month, day);

            // Moves forward to the first Monday on or after startDate's day, with the time of day
            // dropped. A Thursday start, for example, advances 4 days.
            while (date.DayOfWeek != DayOfWeek.Monday)
            {
                date = date.AddDays(1);
            }

            // This loop checks before adding, so no week tick lands at or after endDate.
            while (date < endDate)
            {
                var val = date.ToOADate();
                list.Add(val);
                date = date.AddDays(7);
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> DayTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            var list = new List<double>();
            var year = startDate.Year;
            var month = startDate.Month;
            var day = startDate.Day;

            DateTime date = new DateTime();

            while (date < endDate)
            {
                // Day and month roll over before the date is built. For example, day 32 of January
                // becomes Feb 1, and day 32 of December becomes Jan 1 of the next year.
                if (day > DateTime.DaysInMonth(year, month))
                {
                    day = 1;
                    month += 1;
                }

                if (month > 12)
                {
                    month = 1;
                    year += 1;
                }
                date = new DateTime(year, month, day);
                var val = date.ToOADate();
                list.Add(val);
                day += 1;
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> HourTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            var list = new List<double>();

            // Starts at startDate truncated to whole seconds, not at a whole hour, so every tick
            // keeps startDate's minutes and seconds. Ticks stop before endDate.
            for (DateTime date = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second); 
                date < endDate; 
                date = date.AddHours(1))
            {
                var val = date.ToOADate();
                list.Add(val);
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> FourHourTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)
        {
            var list = new List<double>();

            // Steps hourly but keeps only hours 0, 4, 8, 12, 16 and 20. A 09:30 start, for
            // example, gives 12:30, 16:30, 20:30, then 00:30.
            for (var date = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second); date < endDate; date = date.AddHours(1))
            {
                var val = date.ToOADate();
                if (date.Hour % 4 == 0)
                {
                    list.Add(val);
                }
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }


        private static IEnumerable<double> MinuteTicks(DateTime startDate,  DateTime endDate, double xAxisWidth, int minWidth)    
        {
            var list = new List<double>();

            // Like the hourly ticks, minute ticks keep startDate's seconds and stop before
            // endDate.
            for (var date = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second); date < endDate; date = date.AddMinutes(1))
            {
                var val = date.ToOADate();
                list.Add(val);
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> SecondTicks(DateTime startDate, DateTime endDate, double xAxisWidth, int minWidth)    
        {
            var list = new List<double>();

            // One tick per second from startDate truncated to whole seconds, stopping before
            // endDate.
            for (var date = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second); date < endDate; date = date.AddSeconds(1))
            {
                var val = date.ToOADate();
                list.Add(val);
            }
            return FilterTickMarkListForPixelWidth(list, xAxisWidth, minWidth);
        }

        private static IEnumerable<double> FilterTickMarkListForPixelWidth(List<double> tickMarkList, double xAxisWidth, int minWidth)
        {
            // distance is the spacing in pixels if the ticks were spread evenly over the whole
            // axis width. For example, 900 pixels and 60 ticks give 15 pixels, so with minWidth 45
            // every third tick survives (indices 0, 3, 6 and so on). An empty list gives no
            // output, and a zero width keeps only the first tick.
            var distance = xAxisWidth/tickMarkList.Count();

            var lastTickDepth = 0;

            for (var i = 0; i < tickMarkList.Count; i++)
            {
                // The first tick is always kept. Later ticks must be at least minWidth pixels past
                // the last kept one, not past the previous candidate.
                if ((i - lastTickDepth) * distance >= minWidth || i == 0)
                {
                    // Results are produced lazily, so each enumeration reruns the filter over the
                    // same list.
                    yield return tickMarkList[i];
                    lastTickDepth = i;
                }
            }
        }
        #endregion
    }
}
