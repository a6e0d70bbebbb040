/*
 * Holds the settings for an analysis data request (dates, date range, grouping, aggregation,
 * normalization, fill, scan months and elapsed-time mode) as an immutable object with value
 * equality. Each constructor sets every property. Only the date-based constructor sets StartDate
 * and EndDate; the two copy constructors leave them null. Equals, the == and != operators and
 * GetHashCode all work from the same eleven values, so separately built instances with matching
 * settings behave as one key in hash-based collections.
 */
using System;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    public class AnalysisDataOptions : IEquatable<AnalysisDataOptions>
    {
        /// <summary>
        /// Backing fields for StartDate and EndDate; null means no explicit date, and only the
        /// date-based constructor assigns them.
        /// </summary>
        private readonly DateTime? dtStartDate;
        private readonly DateTime? dtEndDate;

        /// <summary>
        /// Defaults are the whole date range, no grouping, summed values, no normalization or fill,
        /// and a scan of 5 months; both dates stay null.
        /// </summary>
        public AnalysisDataOptions()
        {
            DateRange = DateRangeOptions.All;
            GroupBy = GroupByOptions.None;
            AggregateOption = AggregateOptions.Sum;
            NormalizationOption = NormalizationOptions.None;
            ScanMonths = 5;
            ElapsedTime = ElapsedOptions.Date;
            ForceSporadic = false;
            ElapsedTimeVariableName = string.Empty;
            FillOption = FillOptions.None;
        }

        /// <summary>
        /// This is the only constructor that keeps explicit dates; DateRange is fixed to All
        /// whatever dates are passed.
        /// </summary>
        public AnalysisDataOptions(DateTime? startDate, DateTime? endDate, GroupByOptions groupBy, AggregateOptions aggregateOption, NormalizationOptions normalizationOption, int scanMonths, ElapsedOptions elapsedTime, bool forceSporadic)
        {
            dtStartDate = startDate;
            dtEndDate = endDate;
            DateRange = DateRangeOptions.All;
            GroupBy = groupBy;
            AggregateOption = aggregateOption;
            NormalizationOption = normalizationOption;
            ForceSporadic = forceSporadic;
            ScanMonths = scanMonths;
            ElapsedTime = elapsedTime;
            // Set to empty rather than null because GetHashCode calls GetHashCode on this string
            // directly.
            ElapsedTimeVariableName = string.Empty;
            FillOption = FillOptions.None;
        }

        /// <summary>
        /// Selects a DateRangeOptions value instead of dates; both dates are set to null.
        /// </summary>
        public AnalysisDataOptions(DateRangeOptions dateRange, GroupByOptions groupBy, AggregateOptions aggregateOption, NormalizationOptions normalizationOption, int scanMonths, ElapsedOptions elapsedTime, bool forceSporadic)
        {
            dtStartDate = null;
            dtEndDate = null;
            DateRange = dateRange;
            GroupBy = groupBy;
            AggregateOption = aggregateOption;
            NormalizationOption = normalizationOption;
            ForceSporadic = forceSporadic;
            ScanMonths = scanMonths;
            ElapsedTime = elapsedTime;
            ElapsedTimeVariableName = string.Empty;
            FillOption = FillOptions.None;
        }

        /// <summary>
        /// Copies every setting the interface exposes; the dates are not among them, so the copy
        /// has null StartDate and EndDate.
        /// </summary>
        public AnalysisDataOptions(IAnalysisDataOptions options)
        {
            dtStartDate = null;
            dtEndDate = null;
            DateRange = options.DateRangeOption;
            GroupBy = options.GroupByOption;
            AggregateOption = options.AggregateOption;
            NormalizationOption = options.NormalizationOption;
            ScanMonths = options.ScanMonths;
            ElapsedTime = options.ElapsedTime;
            ForceSporadic = options.ForceSporadic;
            ElapsedTimeVariableName = options.ElapsedTimeVariableName;
            FillOption = options.FillOption;
        }

        /// <summary>
        /// Copies all settings except StartDate and EndDate. A copy of an instance that has dates
        /// therefore is not equal to its source.
        /// </summary>
        public AnalysisDataOptions(AnalysisDataOptions options)
        {
            dtStartDate = null;
            dtEndDate = null;
            DateRange = options.DateRange;
            GroupBy = options.GroupBy;
            AggregateOption = options.AggregateOption;
            NormalizationOption = options.NormalizationOption;
            ScanMonths = options.ScanMonths;
            ElapsedTime = options.ElapsedTime;
            ForceSporadic = options.ForceSporadic;
            ElapsedTimeVariableName = options.ElapsedTimeVariableName;
            FillOption = options.FillOption;
        }

        public DateTime? StartDate
        {
            get { return dtStartDate; }
        }

        public DateTime? EndDate
        {
            get { return dtEndDate; }
        }

        public bool ForceSporadic { get; }

        public GroupByOptions GroupBy { get; }

        public DateRangeOptions DateRange { get; }

        public AggregateOptions AggregateOption { get; }

        public NormalizationOptions NormalizationOption { get; }

        public FillOptions FillOption { get; }

        public int ScanMonths { get; }

        public ElapsedOptions ElapsedTime { get; }

        public string ElapsedTimeVariableName { get; }

        /// <summary>
        /// Null is never equal; the same reference returns true before the value-by-value check.
        /// </summary>
        public bool Equals(AnalysisDataOptions other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            return AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact type match, so an instance of a derived class never equals a base
            // instance here, even with identical settings.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((AnalysisDataOptions)obj);
        }

        /// <summary>
        /// Combines the same eleven values that AreEqual compares, so equal instances give equal
        /// hashes; unchecked lets the multiply wrap instead of throwing on overflow. A null date
        /// and false both hash to 0, so for the default instance the first three steps give 0, then
        /// (0*397)^0 = 0, then 0 again.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = StartDate.GetHashCode();
                hashCode = (hashCode * 397) ^ EndDate.GetHashCode();
                hashCode = (hashCode * 397) ^ ForceSporadic.GetHashCode();
                hashCode = (hashCode * 397) ^ GroupBy.GetHashCode();
                hashCode = (hashCode * 397) ^ DateRange.GetHashCode();
                hashCode = (hashCode * 397) ^ AggregateOption.GetHashCode();
                hashCode = (hashCode * 397) ^ NormalizationOption.GetHashCode();
                hashCode = (hashCode * 397) ^ ScanMonths.GetHashCode();
                hashCode = (hashCode * 397) ^ ElapsedTime.GetHashCode();
                hashCode = (hashCode * 397) ^ ElapsedTimeVariableName.GetHashCode();
                hashCode = (hashCode * 397) ^ FillOption.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Two null references are equal and one null is not; otherwise the same value comparison
        /// as Equals applies.
        /// </summary>
        public static bool operator ==(AnalysisDataOptions left, AnalysisDataOptions right)
        {
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            if (ReferenceEquals(right, null)) return false;
            return AreEqual(left, right);
        }

        public static bool operator !=(AnalysisDataOptions left, AnalysisDataOptions right)
        {
            // Mirrors == case by case, so != is always its exact negation.
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            if (ReferenceEquals(right, null)) return true;
            return !AreEqual(left, right);
        }

        /// <summary>
        /// Nullable equality makes two null dates match and a null never match a set date; the
        /// variable name is compared with ordinal string ==.
        /// </summary>
        private static bool AreEqual(AnalysisDataOptions left, AnalysisDataOptions right)
        {
            return left.StartDate.Equals(right.StartDate)
                && left.EndDate.Equals(right.EndDate)
                && left.ForceSporadic.Equals(right.ForceSporadic)
                && Equals(left.GroupBy, right.GroupBy)
                && Equals(left.DateRange, right.DateRange)
                && Equals(left.AggregateOption, right.AggregateOption)
                && Equals(left.NormalizationOption, right.NormalizationOption)
                && left.ScanMonths.Equals(right.ScanMonths)
                && left.ElapsedTimeVariableName == right.ElapsedTimeVariableName
                && left.ElapsedTime.Equals(right.ElapsedTime)
                && left.FillOption.Equals(right.FillOption);
        }
    }
}
