using System;

namespace NORVOTOR.Data
{
    /// <summary>
    /// A range of dates chosen as a <see cref="DateRangeStyle"/>: everything; the last Interval
    /// IntervalUnits before now, or before PriorTo; or a custom start and end.
    /// </summary>
    public class DateRange
    {
        DateRangeStyle _style;
        int _interval;
        DateRangeUnit _intervalUnit;
        DateTime _priorTo;
        DateTime? _customStartDate;
        DateTime? _customEndDate;

        public DateRange()
        {
        }

        /// <summary>
        /// A custom range from startDate to endDate.
        /// </summary>
        public DateRange(DateTime startDate, DateTime endDate)
        {
            _style = DateRangeStyle.Custom;
            _customStartDate = startDate;
            _customEndDate = endDate;
        }

        public DateRange(DateRangeStyle style, int interval, DateRangeUnit intervalUnit, DateTime priorTo, DateTime customStartDate, DateTime customEndDate)
        {
            _style = style;
            _interval = interval;
            _intervalUnit = intervalUnit;
            _priorTo = priorTo;
            _customStartDate = customStartDate;
            _customEndDate = customEndDate;
        }

        /// <summary>
        /// Raised when a setting of the range changes value.
        /// </summary>
        public event EventHandler EffectiveRangeChanged;

        public DateRangeStyle Style
        {
            get { return _style; }
            set { Set(ref _style, value); }
        }

        public int Interval
        {
            get { return _interval; }
            set { Set(ref _interval, value); }
        }

        public DateRangeUnit IntervalUnit
        {
            get { return _intervalUnit; }
            set { Set(ref _intervalUnit, value); }
        }

        /// <summary>
        /// The end of a <see cref="DateRangeStyle.MostRecentPriorTo"/> range.
        /// </summary>
        public DateTime PriorTo
        {
            get { return _priorTo; }
            set { Set(ref _priorTo, value); }
        }

        public DateTime? CustomStartDate
        {
            get { return _customStartDate; }
            set { Set(ref _customStartDate, value); }
        }

        public DateTime? CustomEndDate
        {
            get { return _customEndDate; }
            set { Set(ref _customEndDate, value); }
        }

        public DateTime GetEffectiveStartDate()
        {
            switch (Style)
            {
                case DateRangeStyle.MostRecent:
                    return DateTime.Now.AddInterval(-Interval, IntervalUnit);
                case DateRangeStyle.MostRecentPriorTo:
                    // With no latest date there is nothing to count back from.
                    return DateTime.MinValue == PriorTo ? DateTime.MinValue : PriorTo.AddInterval(-Interval, IntervalUnit);
                case DateRangeStyle.Custom:
                    return CustomStartDate ?? DateTime.MinValue;
                default:
                    return DateTime.MinValue;
            }
        }

        public DateTime GetEffectiveEndDate()
        {
            switch (Style)
            {
                case DateRangeStyle.MostRecent:
                    return DateTime.Now;
                case DateRangeStyle.MostRecentPriorTo:
                    return PriorTo;
                case DateRangeStyle.Custom:
                    return CustomEndDate ?? DateTime.MaxValue;
                default:
                    return DateTime.MaxValue;
            }
        }

        void Set<T>(ref T field, T value)
        {
            if (Equals(field, value))
                return;
            field = value;
            var handler = EffectiveRangeChanged;
            if (null != handler)
                handler(this, EventArgs.Empty);
        }
    }

    public static class DateRangeUnitExtensions
    {
        /// <summary>
        /// dateTime moved by count units (back for a negative count). A week is seven days.
        /// </summary>
        public static DateTime AddInterval(this DateTime dateTime, int count, DateRangeUnit unit)
        {
            switch (unit)
            {
                case DateRangeUnit.Hours:
                    return dateTime.AddHours(count);
                case DateRangeUnit.Days:
                    return dateTime.AddDays(count);
                case DateRangeUnit.Weeks:
                    return dateTime.AddDays(7 * count);
                case DateRangeUnit.Months:
                    return dateTime.AddMonths(count);
                default:
                    return dateTime.AddYears(count);
            }
        }
    }
}
