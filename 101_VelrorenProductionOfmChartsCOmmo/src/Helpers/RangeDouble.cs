using Velroren.Production.Ofm.Common.Utilities;

// ReSharper disable CheckNamespace
namespace Velroren.Production.Ofm.Charts.Common.Helpers
// ReSharper restore CheckNamespace
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Class RangeDouble.
    /// </summary>
    public class RangeDouble : IEquatable<RangeDouble>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDouble"/> class.
        /// </summary>
        public RangeDouble()
        {
            // double.MinValue is the most negative finite double, not the smallest positive one,
            // so MaxValue starts below every real value. LogMinValue stays at double.MaxValue
            // until a positive value arrives.
            this.MinValue = double.MaxValue;
            this.LogMinValue = double.MaxValue;
            this.MaxValue = double.MinValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDouble"/> class.
        /// </summary>
        /// <param name="minimum">The minimum.</param>
        /// <param name="maximum">The maximum.</param>
        public RangeDouble(double minimum, double maximum)
        {
            // Falls back to maximum when minimum is zero or negative: (-5, 100) gives LogMinValue
            // 100, and (2, 100) gives 2. DefaultRange passes double.MaxValue as minimum, so its
            // LogMinValue matches the parameterless constructor.
            this.LogMinValue = minimum > 0 ? minimum : maximum;
            this.MinValue = minimum;
            this.MaxValue = maximum;
        }

        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <value>The default.</value>
        public static RangeDouble DefaultRange
        {
            get { return new RangeDouble(double.MaxValue, double.MinValue); }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public double MinValue { get; set; }

        /// <summary>
        /// Gets or sets the value which all the values are greater.
        /// This value is assigned with the smallest value which greater than zero.
        /// </summary>
        /// <value>The smallest positive value.</value>
        public double LogMinValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public double MaxValue { get; set; }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        /// <filterpriority>2</filterpriority>
        public bool Equals(RangeDouble other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            // LogMinValue is neither compared nor hashed, so ranges with equal bounds are equal
            // whatever their positive minimum.
            return MinValue.Equals(other.MinValue) && MaxValue.Equals(other.MaxValue);
        }

        /// <summary>
        /// Sets the range.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetRange(double value)
        {
            // Sentinel values are dropped, so feeding in the bounds of an empty range cannot
            // stretch it over the whole double domain. NaN fails every comparison below and never
            // moves a bound. Infinities are not screened here.
            if (MathUtility.IsEqual(value, Double.MaxValue) || MathUtility.IsEqual(value, Double.MinValue))
            {
                return; // filter out the default range bounds
            }

            if (value < this.MinValue)
            {
                this.MinValue = value;
            }

            if (value > this.MaxValue)
            {
                this.MaxValue = value;
            }
            // Only values above zero count. Feeding -3, 0, 0.5 and 4 gives MinValue -3, MaxValue 4
            // and LogMinValue 0.5.
            if (value > 0 && value < this.LogMinValue)
            {
                this.LogMinValue = value;
            }
        }

        /// <summary>
        /// Sets the range.
        /// </summary>
        /// <param name="values">The values.</param>
        public void SetRange(IEnumerable<double> values)
        {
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
        /// Determines whether the specified <see cref="System.Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((RangeDouble)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                return (this.MinValue.GetHashCode() * 397 ^ this.MaxValue.GetHashCode());
            }
        }

        /// <summary>
        /// Implements the ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(RangeDouble left, RangeDouble right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Implements the !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(RangeDouble left, RangeDouble right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Merges the range.
        /// </summary>
        /// <param name="range">The range.</param>
        public void MergeRange(RangeDouble range)
        {
            // Skips sentinel, NaN and infinite bounds. The other range's LogMinValue is taken
            // over when it is positive and smaller. Merging [-5, 10] with LogMinValue 0.5
            // into an empty range therefore gives LogMinValue 0.5.
            if (MathUtility.IsNotEqual(range.MinValue, Double.MaxValue)&&!double.IsNaN(range.MinValue)&&!double.IsInfinity(range.MinValue))
            {
                this.SetRange(range.MinValue);
            }

            if (MathUtility.IsNotEqual(range.MaxValue, Double.MinValue)&&!double.IsNaN(range.MaxValue)&&!double.IsInfinity(range.MaxValue))
            {
                this.SetRange(range.MaxValue);
            }

            if (range.LogMinValue > 0 && range.LogMinValue < this.LogMinValue)
            {
                this.LogMinValue = range.LogMinValue;
            }
        }
        /// <summary>
        /// Merges the range.
        /// </summary>
        /// <param name="rangebase">The range.</param>
        public void MergeRange(Range rangebase)
        {
            // Same rules as the overload above, applied to the RangeDouble held in rangebase. A
            // null rangebase throws here.
            RangeDouble range = rangebase.rangeDouble;
            if (MathUtility.IsNotEqual(range.MinValue, Double.MaxValue) && !double.IsNaN(range.MinValue) && !double.IsInfinity(range.MinValue))
            {
                this.SetRange(range.MinValue);
            }

            if (MathUtility.IsNotEqual(range.MaxValue, Double.MinValue) && !double.IsNaN(range.MaxValue) && !double.IsInfinity(range.MaxValue))
            {
                this.SetRange(range.MaxValue);
            }

            if (range.LogMinValue > 0 && range.LogMinValue < this.LogMinValue)
            {
                this.LogMinValue = range.LogMinValue;
            }
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid()
        {
            // LogMinValue plays no part, so a range holding only non-positive values is valid
            // while LogMinValue is still double.MaxValue.
            return MathUtility.IsNotEqual(MinValue, Double.MaxValue) && MathUtility.IsNotEqual(MaxValue, Double.MinValue);
        }
    }
}
