/*
 * Holds a double range and a DateTime range side by side and forwards each call to the one that
 * matches rangeType. Both are always created, so changing rangeType through the internal setter
 * still finds one ready. For any other type, MinValue and MaxValue return null and the update
 * methods do nothing.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public class Range
    {
        public Range(Type type)
        {
            rangeType = type;
            rangeDouble = new RangeDouble();
            rangeDateTime = new RangeDateTime();
        }

        public Range(DateTime startDate, DateTime endDate)
        {
            rangeType = typeof(DateTime);
            rangeDouble = new RangeDouble();
            rangeDateTime = new RangeDateTime(startDate, endDate);
        }
        internal RangeDouble rangeDouble { get; private set; }
        private RangeDateTime rangeDateTime { get; set; }
        internal Type rangeType { get; set; }
        /// <summary>
        /// Returns the bound boxed as object, so callers must cast it back to double or DateTime.
        /// </summary>
        public object MinValue
        {
            get
            {
                if (rangeType == typeof(double))
                {
                    return this.rangeDouble.MinValue;
                }
                if (rangeType == typeof(DateTime))
                {
                    return this.rangeDateTime.MinValue;
                }
                return null;
            }
        }

        public object MaxValue
        {
            get
            {
                if (rangeType == typeof(double))
                {
                    return this.rangeDouble.MaxValue;
                }
                if (rangeType == typeof(DateTime))
                {
                    return this.rangeDateTime.MaxValue;
                }
                return null;
            }
        }

        public void SetRange(object value)
        {
            if (rangeType == typeof(double))
            {
                // Value must be a boxed double. A boxed int throws InvalidCastException when it is
                // unboxed.
                this.rangeDouble.SetRange((double)value);
            }

            if (rangeType == typeof(DateTime))
            {
                this.rangeDateTime.SetRange((DateTime)value);
            }

        }

        public void MergeRange(Range range)
        {
            if (rangeType == typeof(double))
            {
                // Reads the other Range's double part even if that Range was built for DateTime,
                // so both Ranges should share one type.
                this.rangeDouble.MergeRange(range.rangeDouble);
            }

            if (rangeType == typeof(DateTime))
            {
                this.rangeDateTime.MergeRange(range.rangeDateTime);
            }

        }
    }
}
