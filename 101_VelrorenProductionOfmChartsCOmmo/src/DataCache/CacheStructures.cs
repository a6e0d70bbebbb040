/*
 * Groups dated values into periods from a second up to a decade and emits one aggregated point for
 * each finished period. It also provides date-to-period arithmetic and two cache-invalidation
 * monitors. Callers feed AggegrateValue<T>.Add with values in date order. Add uses IsNewAggregate
 * to compare the new date with LastDate; when the period changes, it closes the running bucket
 * through Aggregate and GetFinalDate and returns it as a DateValue, otherwise it returns null.
 * Flush closes the last open bucket. The extension methods turn dates into linear period indexes,
 * and the average-length constants turn those indexes into approximate day or month positions.
 */
using System;
using System.Globalization;
using System.Runtime.Caching;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
  /// <summary>
  /// Keeps the running bucket state as untyped objects; AggegrateValue&lt;T&gt; reads and writes
  /// the same fields through typed private properties.
  /// </summary>
  public abstract class AggegrateValue
  {
    protected AggegrateValue(AnalysisDataOptions options)
    {
      this.Options = options;
      // Calendar is static, shared by all instances and assigned only here, so ToWeeks reads null
      // until at least one aggregate has been constructed.
      AggegrateValue.Calendar = CultureInfo.InvariantCulture.Calendar;
    }

    protected AnalysisDataOptions Options { get; private set; }
    /// <summary>
    /// LastDate is the date of the latest accepted sample; it starts at DateTime's default in year
    /// 1, which GetFinalDate treats as having no bucket to close.
    /// </summary>
    public DateTime LastDate { get; protected set; }
    /// <summary>
    /// FinalDate is the period start of the most recently closed bucket.
    /// </summary>
    public DateTime FinalDate { get; protected set; }
    public object FirstObjectValue { get; set; }
    public object LastObjectValue { get; set; }
    public object ObjectValue { get; set; }
    public object FinalObjectValue { get; set; }
    public object ObjectEmptyValue { get; set; }
    /// <summary>
    /// Count is the number of non-empty double samples in the current bucket and is the divisor for
    /// the mean.
    /// </summary>
    public int Count { get; set; } = 0;
    public bool emptyIsNaN { get; set; } = false;
    public static Calendar Calendar { get; private set; }
  }

  public class AggegrateValue<T> : AggegrateValue
  {
    public AggegrateValue(AnalysisDataOptions options, T emptyValue) : base(options)
    {
      EmptyValue = emptyValue;
      // For doubles the empty marker decides how blanks are detected in Add: a NaN marker needs
      // IsNaN because NaN never equals itself, and any other marker is compared with
      // MathUtility.IsNotEqual.
      if (typeof(T) == typeof(double))
      {
        var emptyValueDouble = (double) Convert.ChangeType(EmptyValue, typeof(double));
        emptyIsNaN = double.IsNaN(emptyValueDouble);
      }
    }

    private T FirstValue
    {
      get { return (T)FirstObjectValue; }
      set { FirstObjectValue = value; }
    }

    private T LastValue
    {
      get { return (T) LastObjectValue; }
      set { LastObjectValue = value; }
    }

    private T Value
    {
      // An unset running value reads as the empty marker rather than null.
      get { return ObjectValue == null ? EmptyValue : (T) ObjectValue; }
      set { ObjectValue = value; }
    }

    private T FinalValue
    {
      get { return FinalObjectValue == null ? EmptyValue : (T)FinalObjectValue; }
      set { FinalObjectValue = value; }
    }

    private T EmptyValue
    {
      get { return (T)ObjectEmptyValue; }
      set { ObjectEmptyValue = value; }
    }

    /// <summary>
    /// Example with GroupBy Day and a mean: Add(5 Mar, 10) returns null because GetFinalDate still
    /// sees year 1, then starts a bucket with sum 10 and count 1. Add(5 Mar, 5) stays in that
    /// bucket, giving sum 15 and count 2. Add(6 Mar, 8) closes it, returns (5 Mar, 7.5) and starts
    /// a new bucket with 8.
    /// </summary>
    public DateValue<T> Add(DateTime dt, T value)
    {
      // Rejecting years below 1000 also means the first accepted date always differs in year from
      // the initial LastDate, so the first call always resets ObjectValue before the double cast
      // further down.
      if (dt.Year < 1000)
      {
        return null;
      }

      var isNewAggregate = false;

      
      // The closing bucket is computed before LastDate moves to dt, so GetFinalDate labels it with
      // the previous sample's period.
      if (IsNewAggregate(dt))
      {
        FinalObjectValue = Aggregate();        
        FinalDate = GetFinalDate();
        
        // MinValue signals that no previous bucket existed, so nothing is emitted.
        if (FinalDate != DateTime.MinValue)
        {
          isNewAggregate = true;
        }

        // The sum and count reset here; FirstValue takes the incoming sample even if it is empty,
        // and the NaN check below replaces it once a real value arrives.
        if (typeof(T) == typeof (double))
        {
          ObjectValue = 0.0;
          Count = 0;
        }

        //data from Plot
        if (typeof(T) == typeof(string))
        {
          ObjectValue = string.Empty;
        }

        if (typeof(T) == typeof(DateTime))
        {
          ObjectValue = DateTime.MinValue;
        }

        FirstValue = value;
      }

     
      LastDate = dt;

      // Only non-empty doubles join the sum, count and LastValue; empty samples still move
      // LastDate and can still close a bucket.
      if (typeof(T) == typeof(double))
      {
        var valueDouble = (double) Convert.ChangeType(value, typeof(double));
        if (emptyIsNaN ? !double.IsNaN(valueDouble) : MathUtility.IsNotEqual(valueDouble, Convert.ToDouble(EmptyValue)))
        {
          LastValue = value;
          ObjectValue = ((double)ObjectValue) + valueDouble;
          Count++;

          //make sure we store a valid value as the first value - this allows us to over-write NaN flags in datasets
          if (Double.IsNaN((double) (object) FirstValue))
          {
            FirstValue = value;
          }
        }
      }            

      // Strings and dates keep no total: the running value is just the latest sample, empty or
      // not, while FirstValue and LastValue track only non-empty samples.
      if (typeof(T) == typeof(string))
      {
        //scenario: aggregated string prop when flush
        if (!string.IsNullOrEmpty(Convert.ToString(value)))
        {
          LastValue = value;

          if (string.IsNullOrEmpty(Convert.ToString(FirstValue)))
          {
            FirstValue = value;
          }
        }

        ObjectValue = value;
      }

      if (typeof(T) == typeof(DateTime))
      {
        if (Convert.ToDateTime(value) != DateTime.MinValue)
        {
          LastValue = value;

          if ((DateTime) (object) FirstValue == DateTime.MinValue)
          {
            FirstValue = value;
          }
        }

        ObjectValue = value;
      }

      if (LastDate.Year < 1000)
      {
        return null;
      }

      // Only a call that closed a real bucket returns a point.
      if (!isNewAggregate)
      {
        return null;
      }

      return new DateValue<T>(FinalDate, FinalValue, EmptyValue);
    }

    /// <summary>
    /// DateTime.MaxValue falls in a different period from any accepted date for every GroupBy, so
    /// this forces the open bucket to close and be returned; for doubles the empty sample is not
    /// added to the new bucket.
    /// </summary>
    public DateValue<T> Flush()
    {
      return Add(DateTime.MaxValue, EmptyValue);
    }

    /// <summary>
    /// Sum returns the running total. A bucket with no non-empty doubles also returns its untouched
    /// total, which is 0.0 after a reset. Last and First return the tracked samples, and any other
    /// option divides the total by Count, so 15 over 2 gives 7.5. Non-double types return the
    /// latest sample.
    /// </summary>
    private T Aggregate()
    {
      if (typeof(T) == typeof(double))
      {
        if (Options.AggregateOption == AggregateOptions.Sum || Count == 0)
        {
          return Value;
        }

        if (Options.AggregateOption == AggregateOptions.Last)
        {
          return LastValue;
        }

        if (Options.AggregateOption == AggregateOptions.First)
        {
          return FirstValue;
        }

        return (T)(object)((double)ObjectValue / Count);
      }

      return Value;
    }

    /// <summary>
    /// Each nested chain returns false only when every field from the grouping unit up to the year
    /// matches LastDate; the innermost Day test is then always false. Any mismatch falls through to
    /// true.
    /// </summary>
    internal bool IsNewAggregate(DateTime dt)
    {
      switch (Options.GroupBy)
      {
        case GroupByOptions.Second:
              if (dt.Second == LastDate.Second)
              {
                if (dt.Minute == LastDate.Minute)
                {
                  if (dt.Hour == LastDate.Hour)
                  {
                    if (dt.Day == LastDate.Day)
                    {
                      if (dt.Month == LastDate.Month)
                      {
                        if (dt.Year == LastDate.Year)
                        {
                          return dt.Day != LastDate.Day;
                        }
                      }
                    }
                  }
                }
              }
              return true;
        case GroupByOptions.Minute:
          if (dt.Minute == LastDate.Minute)
          {
            if (dt.Hour == LastDate.Hour)
            {
              if (dt.Day == LastDate.Day)
              {
                if (dt.Month == LastDate.Month)
                {
                  if (dt.Year == LastDate.Year)
                  {
                    return dt.Day != LastDate.Day;
                  }
                }
              }
            }
          }
          return true;
        case GroupByOptions.Hour:
          if (dt.Hour == LastDate.Hour)
          {
            if (dt.Day == LastDate.Day)
            {
              if (dt.Month == LastDate.Month)
              {
                if (dt.Year == LastDate.Year)
                {
                  return dt.Day != LastDate.Day;
                }
              }
            }
          }
          return true;
        case GroupByOptions.Day:
          if (dt.Day == LastDate.Day)
          {
            if (dt.Month == LastDate.Month)
            {
              if (dt.Year == LastDate.Year)
              {
                return dt.Day != LastDate.Day;
              }
            }
          }
          return true;
        case GroupByOptions.Month:
          if (dt.Month == LastDate.Month)
          {
            return dt.Year != LastDate.Year;
          }
          return true;
        case GroupByOptions.Quarter:
          // Months 2 and 3 of the same year both map to quarter 1, so they stay in one bucket.
          if (dt.Month.MonthToQuarter() == LastDate.Month.MonthToQuarter())
          {
            return dt.Year != LastDate.Year;
          }
          return true;
        case GroupByOptions.Year:
          return dt.Year != LastDate.Year;
        case GroupByOptions.Decade:
          // For 2019 against 2020 the decade indexes are 201 and 202, so a new bucket starts.
          return (int)Math.Floor(dt.Year/10.0) != (int)Math.Floor(LastDate.Year/10.0);
        // With no grouping, every sample closes the previous one.
        default:
          return true;
      }
    }

    /// <summary>
    /// Truncates LastDate to the start of its period; a year below 1000 returns MinValue, which Add
    /// reads as nothing to close.
    /// </summary>
    internal DateTime GetFinalDate()
    {
      if (LastDate.Year < 1000)
      {
        return DateTime.MinValue;
      }

      switch (Options.GroupBy)
      {
        case GroupByOptions.None:
          return LastDate;
        case GroupByOptions.Second:
          return new DateTime(LastDate.Year, LastDate.Month, LastDate.Day, LastDate.Hour, LastDate.Minute, LastDate.Second);
        case GroupByOptions.Minute:
          return new DateTime(LastDate.Year, LastDate.Month, LastDate.Day, LastDate.Hour, LastDate.Minute, 0);
        case GroupByOptions.Hour:
          return new DateTime(LastDate.Year, LastDate.Month, LastDate.Day, LastDate.Hour, 0, 0);
        case GroupByOptions.Day:
          return new DateTime(LastDate.Year, LastDate.Month, LastDate.Day);
        case GroupByOptions.Month:
          return new DateTime(LastDate.Year, LastDate.Month, 1);
        case GroupByOptions.Quarter:
          // For August, floor(7 / 3) = 2 and 2 * 3 + 1 = 7, giving 1 July.
          return new DateTime(LastDate.Year, ((int)Math.Floor((LastDate.Month - 1) / 3.0) * 3) + 1, 1);
        case GroupByOptions.Year:
          return new DateTime(LastDate.Year, 1, 1);
        case GroupByOptions.Decade:
          // For 2017, floor(201.7) * 10 = 2010, giving 1 January 2010.
          return new DateTime((int)Math.Floor(LastDate.Year/10.0)*10, 1, 1);
        default:
          return DateTime.MinValue;
      }
    }

    /// <summary>
    /// Moves 1 January to a Thursday, with DayOfWeek counting from Sunday. It adds whole weeks, one
    /// fewer when that Thursday already falls in week 1, then steps back three days to the Monday.
    /// </summary>
    private static DateTime FirstDateOfWeek(int year, int weekOfYear)
    {
      var jan1 = new DateTime(year, 1, 1);

      var daysOffset = DayOfWeek.Thursday - jan1.DayOfWeek;

      var firstDayOfWeek = jan1.AddDays(daysOffset);
      int firstWeek = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(firstDayOfWeek, CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);

      int weeks = weekOfYear;
      if (firstWeek == 1)
      {
        weeks -= 1;
      }
      
      return firstDayOfWeek.AddDays(weeks * 7).AddDays(-3);
    }
  }

  /// <summary>
  /// Converts dates to linear period indexes so buckets can be placed on a numeric axis.
  /// </summary>
  public static class DataCacheExtensions
  {
    /// <summary>
    /// These are average period lengths from a 365.242-day year: a seventh gives weeks per year, a
    /// twelfth gives days per month, a quarter gives days per quarter and ten times gives days per
    /// decade.
    /// </summary>
    public const double WeeksPerYear = 52.17742857142857;
    public const double DaysPerMonth = 30.436833333333336;
    public const double DaysPerQuarter = 91.3105;
    public const double DaysPerYear = 365.242;
    public const double DaysPerDecade = 3652.42;
    public const double WeeksPerMonth = 0.22998450342512636;

    /// <summary>
    /// Sub-day groupings truncate to the period start and then to whole days, because ToDays drops
    /// the time of day. Calendar groupings multiply a period index by its average length, so March
    /// 2020 is month 24242, times 30.4368, or about 737850 days.
    /// </summary>
    public static double PeriodToDays(this DateTime date, GroupByOptions groupBy)
    {
      switch (groupBy)
      {
        case GroupByOptions.Day:
          return date.Date.ToDays();
        case GroupByOptions.Hour:
          return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0).ToDays();
        case GroupByOptions.Minute:
          return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0).ToDays();
        case GroupByOptions.Second:
          return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second).ToDays();
        case GroupByOptions.Month:
          return date.ToMonths() * DaysPerMonth;
        case GroupByOptions.Quarter:
          return date.ToQuarters() * DaysPerQuarter;
        case GroupByOptions.Year:
          return date.ToYears() * DaysPerYear;
        case GroupByOptions.Decade:
          return date.ToDecade() * DaysPerDecade;
        default:
          return date.ToDays();
      }
    }

    /// <summary>
    /// Day-based groupings divide day counts by DaysPerMonth; calendar groupings scale their index
    /// exactly, by 3 per quarter, 12 per year and 120 per decade.
    /// </summary>
    public static double PeriodToMonths(this DateTime date, GroupByOptions groupBy)
    {
      switch (groupBy)
      {
        case GroupByOptions.Day:
          return date.Date.ToDays() / DaysPerMonth;
        case GroupByOptions.Hour:
          return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0).ToDays() / DaysPerMonth;
        case GroupByOptions.Minute:
          return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0).ToDays() / DaysPerMonth;
        case GroupByOptions.Second:
          return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second).ToDays() / DaysPerMonth;
        case GroupByOptions.Month:
          return date.ToMonths();
        case GroupByOptions.Quarter:
          return date.ToQuarters() * 3;
        case GroupByOptions.Year:
          return date.ToYears() * 12;
        case GroupByOptions.Decade:
          return date.ToDecade() * 120;
        default:
          return date.ToMonths();
      }
    }

    /// <summary>
    /// Under the first-full-week rule, early January days can carry week 52 or 53 of the prior
    /// year, so a week number of 50 or more before June is counted from the previous year's base.
    /// </summary>
    public static double ToWeeks(this DateTime date)
    {
      var week = AggegrateValue.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);
      if (week >= 50 && date.Month < 6)
      {
        //previous Year
        return ((date.Year - 1) * WeeksPerYear) + week;
      }
      
      return ((date.Year) * WeeksPerYear) + week;
    }
    /// <summary>
    /// March 2020 gives 2020 * 12 + 2 = 24242; ToDateFromMonths turns 24242 back into 1 March 2020.
    /// </summary>
    public static int ToMonths(this DateTime date)
    {
      return ((date.Year) * 12) + (date.Month - 1);
    }

    public static int ToQuarters(this DateTime date)
    {
      return (date.Year * 4) + (date.Month.MonthToQuarter() - 1);
    }

    public static int ToYears(this DateTime date)
    {
      return (date.Year);
    }

    public static int ToDecade(this DateTime date)
    {
      // For 2019 this gives 201.
      return (int)Math.Floor(date.Year/10.0);
    }

    public static DateTime ToDateFromMonths(this int months)
    {
      return new DateTime(months / 12, (months % 12) + 1, 1);
    }    

    /// <summary>
    /// Counts whole days since 1 January 0001 with the time of day truncated; ToDateFromDays
    /// reverses it to midnight of that day.
    /// </summary>
    public static int ToDays(this DateTime date)
    {
      return (int)(date - DateTime.MinValue).TotalDays;
    }

    public static DateTime ToDateFromDays(this int days)
    {
      TimeSpan dDays = new TimeSpan(days, 0, 0, 0);
      return DateTime.MinValue.Add(dDays);
    }

    public static double DaysToMonths(this double days)
    {
      return days / DaysPerMonth;
    }

    public static double DaysToMonths(this int days)
    {
      return days / DaysPerMonth;
    }

    public static double MonthsToDays(this double months)
    {
      return months * DaysPerMonth;
    }

    public static int MonthToQuarter(this int month)
    {
      // Any value outside 1 to 12 maps to quarter 4.
      switch (month)
      {
        case 1:
          return 1;
        case 2:
          return 1;
        case 3:
          return 1;
        case 4:
          return 2;
        case 5:
          return 2;
        case 6:
          return 2;
        case 7:
          return 3;
        case 8:
          return 3;
        case 9:
          return 3;
        case 10:
          return 4;
        case 11:
          return 4;
        case 12:
          return 4;
        default:
          return 4;
      }
    }

    public static int MonthToHalfYear(this int month)
    {
      // Any value outside 1 to 12 maps to half 2.
      switch (month)
      {
        case 1:
          return 1;
        case 2:
          return 1;
        case 3:
          return 1;
        case 4:
          return 1;
        case 5:
          return 1;
        case 6:
          return 1;
        case 7:
          return 2;
        case 8:
          return 2;
        case 9:
          return 2;
        case 10:
          return 2;
        case 11:
          return 2;
        case 12:
          return 2;
        default:
          return 2;
      }
    }
  }

  /// <summary>
  /// Each instance subscribes to a static event when constructed, so one call to PatternExpired
  /// calls OnChanged on every live monitor, and a MemoryCache drops the entries registered under
  /// those monitors.
  /// </summary>
  public class PatternChangeMonitor : ChangeMonitor
  {
    public PatternChangeMonitor()
    {
      PatternChanged += OnPatternChanged;
      // ChangeMonitor requires InitializationComplete at the end of construction.
      InitializationComplete();
    }

    void OnPatternChanged(object sender, EventArgs eventArgs)
    {
      OnChanged(null);
    }

    public static void PatternExpired()
    {
      PatternChanged?.Invoke(null, new EventArgs());
    }

    private static event EventHandler<EventArgs> PatternChanged;

    protected override void Dispose(bool disposing)
    {
      // Unsubscribing removes the static event's reference to this instance, so a disposed monitor
      // is neither notified nor kept reachable by the event.
      PatternChanged -= OnPatternChanged;
    }

    public override string UniqueId { get { return Guid.NewGuid().ToString(); } }
  }

  /// <summary>
  /// Works like PatternChangeMonitor but uses its own static event raised by ForecastExpired, so
  /// forecast entries expire independently of pattern entries.
  /// </summary>
  public class ForecastChangeMonitor : ChangeMonitor
  {
    public ForecastChangeMonitor()
    {
      ForecastChanged += OnForecastChanged;
      InitializationComplete();
    }

    void OnForecastChanged(object sender, EventArgs eventArgs)
    {
      OnChanged(null);
    }

    public static void ForecastExpired()
    {
      ForecastChanged?.Invoke(null, new EventArgs());
    }

    private static event EventHandler<EventArgs> ForecastChanged;

    protected override void Dispose(bool disposing)
    {
      ForecastChanged -= OnForecastChanged;
    }

    public override string UniqueId { get { return Guid.NewGuid().ToString(); } }
  }
}
