using Velroren.Production.Ofm.Common.Utilities;

// ReSharper disable CheckNamespace
namespace Velroren.Production.Ofm.Charts.Common.Helpers
// ReSharper restore CheckNamespace
{
    using System;
    using System.Collections.Generic;
   


    /// <summary>
    /// Class RangeDateTime.
    /// </summary>
    public class RangeDateTime : IEquatable<RangeDateTime>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDateTime"/> class.
        /// </summary>
        public RangeDateTime()
        {
            // The bounds start inverted so the range is empty. The first date given to SetRange is
            // below MaxValue and above MinValue, so it becomes both bounds at once.
            this.MinValue = DateTime.MaxValue;
            this.MaxValue = DateTime.MinValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDateTime"/> class.
        /// </summary>
        /// <param name="minimum">The minimum.</param>
        /// <param name="maximum">The maximum.</param>
        public RangeDateTime(DateTime minimum, DateTime maximum)
        {
            this.MinValue = minimum;
            this.MaxValue = maximum;
        }

        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <value>The default.</value>
        public static RangeDateTime DefaultRange
        {
            // Returns a new instance on every read, so a caller widening it cannot change the
            // range that other callers get.
            get { return new RangeDateTime(DateTime.MaxValue, DateTime.MinValue); }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public DateTime MinValue { get; set; }

 
        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public DateTime MaxValue { get; set; }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
        /// <filterpriority>2</filterpriority>
        public bool Equals(RangeDateTime other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            return MinValue.Equals(other.MinValue) && MaxValue.Equals(other.MaxValue);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((RangeDateTime) obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Only the two bounds take part, matching Equals. The unchecked block lets the
                // multiply wrap instead of throwing in a checked build.
                return (this.MinValue.GetHashCode() * 397 ^ this.MaxValue.GetHashCode());
            }
        }

        /// <summary>
        /// Implements the ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(RangeDateTime left, RangeDateTime right)
        {
            // The static object.Equals returns true for two nulls and false for one null, and
            // otherwise calls the override.
            return Equals(left, right);
        }

        /// <summary>
        /// Implements the !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(RangeDateTime left, RangeDateTime right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Sets the range.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetRange(DateTime value)
        {
            // These are two separate tests rather than else-if, because on an empty range one date
            // must move both bounds.
            if (value < this.MinValue)
            {
                this.MinValue = value;
            }

            if (value > this.MaxValue)
            {
                this.MaxValue = value;
            }
        }

        /// <summary>
        /// Sets the range.
        /// </summary>
        /// <param name="values">The values.</param>
        public void SetRange(IEnumerable<DateTime> values)
        {
            // A null sequence is ignored like an empty one, and the range is left as it was.
            if (values == null)
            {
                return;
            }

            foreach (var value in values)
            {
                this.SetRange(value);
            }
        }

        /// <summary>
        /// Merges the range.
        /// </summary>
        /// <param name="range">The range.</param>
        public void MergeRange(RangeDateTime range)
        {
            // A bound still at its empty sentinel is skipped, so merging an empty range changes
            // nothing. Each bound goes through SetRange and can widen either end: merging [t3, t6]
            // into [t1, t2] gives [t1, t6].
            if (MathUtility.IsNotEqual(range.MinValue, DateTime.MaxValue))
            {
                this.SetRange(range.MinValue);
            }
            if (MathUtility.IsNotEqual(range.MaxValue, DateTime.MinValue))
            {
                this.SetRange(range.MaxValue);
            }
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid()
        {
            // True once both bounds have left their sentinels. The order of the two bounds is not
            // checked.
            return MathUtility.IsNotEqual(MinValue, DateTime.MaxValue) && MathUtility.IsNotEqual(MaxValue, DateTime.MinValue);
        }
    }
}
