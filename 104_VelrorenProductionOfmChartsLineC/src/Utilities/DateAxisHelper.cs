/*
 * Builds lists of zero-valued date points for a date axis, spaced by month or by year depending on
 * the length of the requested span. GetAutoScale classifies the span with GetDateScaleLogic and
 * passes it to the monthly or the yearly builder. Both builders pad the list with one step before
 * the start and one step after the end. GetEmptyScale gives a fixed thirteen-month list for a view
 * with no data, ending at the current month.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.LineChart.Utilities
{
	internal class DateAxisHelper
	{
		public enum DateScaleLogicType
		{
			Monthly,
			YearlyDetailed,
			Yearly,
			LowYearly
		}

		//check the cuurent time interval and determine time period
		public static DateScaleLogicType GetDateScaleLogic(DateTime timeStart, DateTime timeEnd)
		{
			// The thresholds are in average years of 365.25 days: up to 3 years is Monthly, up to
			// 5 is YearlyDetailed, up to 20 is Yearly, and anything longer is LowYearly. A
			// negative span counts as Monthly.
			var averageInterval = TimeSpan.FromDays(365.25);
			var currentInterval = timeEnd - timeStart;
			if (currentInterval <= TimeSpan.FromDays(averageInterval.TotalDays*3)) return DateScaleLogicType.Monthly;
			if (currentInterval <= TimeSpan.FromDays(averageInterval.TotalDays*5)) return DateScaleLogicType.YearlyDetailed;
			return currentInterval <= TimeSpan.FromDays(averageInterval.TotalDays*20)
																? DateScaleLogicType.Yearly
																: DateScaleLogicType.LowYearly;
		}

		//getting dates list according to timeinterval
		public static IList<DatePoint> GetAutoScale(DateTime timeStart, DateTime timeEnd)
		{
			// Either extreme yields an empty list, which also keeps the one-step padding below
			// from going outside the DateTime range.
			if (timeStart == DateTime.MinValue || timeEnd == DateTime.MaxValue) return new List<DatePoint>();

			switch (GetDateScaleLogic(timeStart, timeEnd))
			{
				case DateScaleLogicType.Monthly:
				case DateScaleLogicType.YearlyDetailed:
					return GetMonthlyScale(timeStart, timeEnd);

				case DateScaleLogicType.Yearly:
				case DateScaleLogicType.LowYearly:
					return GetYearlyScale(timeStart, timeEnd);
			}
			return new List<DatePoint>();
		}

		//get empty scale values for empty current graph view
		public static IList<DatePoint> GetEmptyScale()
		{
			var scale = new List<DatePoint>();
			var current = DateTime.Now.Date;
			// Moves to the first of the current month and then back one year, so the 13 points run
			// from that month last year through this month.
			current = current.AddDays(-current.Day + 1).AddYears(-1);

			for (int i = 0; i < 13; i++)
			{
				scale.Add(new DatePoint()
				{
					Date = current.AddMonths(i),
					Value = 0
				});
			}
			return scale;
		}

		//get month list
		public static IList<DatePoint> GetMonthlyScale(DateTime timeStart, DateTime timeEnd)
		{
			var monthlyScale = new List<DatePoint>();
			// Example: 2020-03-15 to 2020-05-10 gives the first days of Feb, Mar, Apr, May and Jun
			// 2020, which is five points.
			for (var date = timeStart.Date.AddDays(-timeStart.Day + 1).AddMonths(-1);
					 date <= timeEnd.Date.AddDays(-timeEnd.Day + 1).AddMonths(1);
					 date = date.AddMonths(1))
			{
				monthlyScale.Add(new DatePoint
				{
					Date = date,
					Value = 0,
				});
			}
			return monthlyScale;
		}

		//get Yearly list
		public static IList<DatePoint> GetYearlyScale(DateTime timeStart, DateTime timeEnd)
		{
			var yearlytScale = new List<DatePoint>();
			// The same padding by year: 2001-07-01 to 2015-02-01 gives January 1 of each year from
			// 2000 through 2016.
			for (var date = timeStart.Date.AddDays(-timeStart.DayOfYear + 1).AddYears(-1);
					 date <= timeEnd.Date.AddDays(-timeEnd.DayOfYear + 1).AddYears(1);
					 date = date.AddYears(1))
			{
				yearlytScale.Add(new DatePoint
				{
					Date = date,
					Value = 0
				});
			}
			return yearlytScale;
		}

		public class DatePoint
		{
			public DateTime Date { get; set; }
			public double Value { get; set; }
		}
	}
}
