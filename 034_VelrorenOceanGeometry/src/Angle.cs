using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;
using System;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Represents an immutable angle with respect of the base trigonometry.
	/// </summary>
	[Serializable]
	public class Angle : IComparable
	{
		/// <summary>
		/// Represents a 'null' angle, where Radians is NaN.
		/// </summary>
		public static readonly Angle Null = new Angle(double.NaN);

		/// <summary>
		/// Holds the value as produced by normalize (see there), or NaN for the Null angle; the (y,
		/// x) constructor leaves it at 0 when both inputs are zero.
		/// </summary>
		private readonly double radians_;

		// 2 * PI = 6.2831853071795862 because of round-off errors. If we round it with 14 decimal, we obtain 6.28318530717959.
		// We need 15 decimals to obtain the correct result.
		private const double TWO_PI		= 6.283185307179586;
		private const double PI	    	= 3.141592653589793;
		private const double PI_HALF		= 1.5707963267948966;
		private const double PI_QUART		= 0.7853981633974483;
		private const double THREE_PI_QUART = 2.356194490192345;

		// Those 2 variables are not read-only because we cannot guaranty that 2 different and unique 'Angle' values  
		// can be created at compile time when the same 'radians_' value is given.
		//
		// Those 2 variables must be declared private and will not be serialized (see NOTE below).
		[NonSerialized]
		private double sin_ = double.PositiveInfinity;
        /// <summary>
        /// PositiveInfinity means "not computed yet": Math.Sin and Math.Cos never return it, so the
        /// sentinel cannot clash with a cached result.
        /// </summary>
        [NonSerialized]
		private double cos_ = double.PositiveInfinity;

		#region Constructors & Create
		/// <summary>
		/// Initializes a new instance of the <see cref="Angle"/> class.
		/// </summary>
		/// <param name="radians">The angle in radians.</param>
		public Angle(double radians)
		{
			// Marks both cached values as not yet computed, so the first Sin or Cos read computes
			// them.
			sin_ = double.PositiveInfinity;
			cos_ = double.PositiveInfinity;

			// An infinite input comes out as NaN, because normalize then subtracts infinity from
			// infinity; NaN stays NaN.
			radians_ = normalize(radians);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Angle"/> class.
		/// </summary>
		/// <param name="angle">The angle value.</param>
		/// <param name="isRadians">If true, angle is assumed in radians. Otherwise angle is assumed in degrees.</param>
		public Angle(double angle, bool isRadians)
		{
			sin_ = double.PositiveInfinity;
			cos_ = double.PositiveInfinity;

			// Degrees are converted first so normalization always happens in radians; e.g. 270
			// gives 4.712, normalized to -1.571 (-PI/2).
			radians_ = isRadians ? normalize(angle) : normalize(DegreesToRadians(angle));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Angle"/> class (Conversion).
		/// </summary>
		/// <param name="input">The input.</param>
		public Angle(Angle input)
		{
			sin_ = double.PositiveInfinity;
			cos_ = double.PositiveInfinity;

			// The source value is already normalized, so it is copied as is; the cached sine and
			// cosine are not copied and are recomputed on demand. A null input throws here.
			radians_ = input.radians_;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Angle"/> class <c>atan2 (Y,X)</c>
		/// giving an angle in the range [-<c>PI</c>, <c>PI</c>] 
		/// </summary>
		/// <param name="y">The y value.</param>
		/// <param name="x">The x value.</param>
		public Angle(double y, double x)
		{
			sin_ = double.PositiveInfinity;
			cos_ = double.PositiveInfinity;

			// With both components zero (negative zeros compare equal to 0 and take this path too)
			// radians_ keeps its default 0 instead of an Atan2 result.
			if (x != 0 || y != 0)
				radians_ = normalize(Math.Atan2(y, x));
		}

		/// <summary>
		/// Creates an angle from a compass angle.
		/// </summary>
		/// <param name="compassAngle">The compass angle (angle taken clockwise from the north direction).</param>
		/// <param name="isRadians">If true, angle is assumed in radians. Otherwise angle is assumed in degrees.</param>
		/// <returns>An instance of the <see cref="Angle"/> class.</returns>
		public static Angle CreateFromCompassAngle(double compassAngle, bool isRadians)
		{
			// Compass bearings run clockwise from north, this angle counter-clockwise from east,
			// so bearing b maps to PI/2 - b; e.g. 90 degrees (east) gives 0 and 180 (south) gives
			// -PI/2.
			if (isRadians)
				return new Angle(PI_HALF - compassAngle);
			return new Angle(PI_HALF - DegreesToRadians(compassAngle));
		}

		#endregion Constructors & Create

		#region Serialization & Deserialization
		// NOTE
		// ----
		// This anomaly 'System.Security.SecurityException: Type 
		// '...Velroren.Ocean.Geometry.Angle' and the types derived from it (such 
		// as '...Velroren.Ocean.Geometry.Angle') cannot implement 
		// ISerializable.' can be resolved by marking the 'Angle' class with 
		// the attribute [System.Serializable].
		//
		// You don't need to specify a serialization constructor because you're
		// not implementing one-off serialization (binary).
		//
		// Double.NaN are serialized as 'Infinity' and fail at parsing during
		// deserialization. This could be a SOAP (XML) bug.
		//
		// Marking the 'Angle' class as [Serializable] means that it is serializable 
		// AND deserializable...
		[System.Runtime.Serialization.OnDeserialized]
		private void SetValuesOnDeserialized(
			System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization runs neither the constructors nor the field initializers, so the
			// non-serialized caches would read 0 and Sin or Cos would return 0 without computing;
			// resetting them to the sentinel forces a recompute.
			sin_ = cos_ = double.PositiveInfinity;
		}
		#endregion Serialization & Deserialization
		

		#region Properties
		/// <summary>
		/// Gets the angle in radians. This value is normalized between [-<c>PI</c>, <c>PI</c>[
		/// </summary>
		public double Radians
		{
			get { return radians_; }
		}

		/// <summary>
		/// Gets the angle in degrees.
		/// </summary>
		public double Degrees
		{
			// Follows the radians range, so the result lies within about -180 to 180 degrees.
			get { return RadiansToDegrees(radians_); }
		}

		/// <summary>
		/// Gets the angle in compass radians.
		/// </summary>
		public double CompassRadians
		{
			// Not normalized: for an angle in (-PI, PI] the result spans [-PI/2, 3PI/2); west (PI)
			// gives -PI/2 rather than 3PI/2.
			get { return PI_HALF - radians_; }
		}

		/// <summary>
		/// Gets the angle in compass degrees.
		/// </summary>
		public double CompassDegrees
		{
			get { return RadiansToDegrees(PI_HALF - radians_); }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the north direction.
		/// </summary>
		public bool IsNorth
		{
			// Exact comparison: an angle computed to within one rounding step of PI/2 is not
			// reported as north. The other direction checks behave the same way.
			get { return radians_ == PI_HALF; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the north east direction.
		/// </summary>
		public bool IsNorthEast
		{
			get { return radians_ == PI_QUART; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the east direction.
		/// </summary>
		public bool IsEast
		{
			get { return radians_ == 0; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the south east direction.
		/// </summary>
		public bool IsSouthEast
		{
			get { return radians_ == -PI_QUART; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the south direction.
		/// </summary>
		public bool IsSouth
		{
			get { return radians_ == -PI_HALF; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the south west direction.
		/// </summary>
		public bool IsSouthWest
		{
			// South-west is stored as a negative value because normalization keeps values above
			// -PI.
			get { return radians_ == -THREE_PI_QUART; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the west direction.
		/// </summary>
		public bool IsWest
		{
			// West is PI, not -PI, because normalize sends -PI up to PI.
			get { return radians_ == PI; }
		}

		/// <summary>
		/// Gets a value indicating whether the angle points to the north west direction.
		/// </summary>
		public bool IsNorthWest
		{
			get { return radians_ == THREE_PI_QUART; }
		}

		/// <summary>
		/// Gets the sin of the angle.
		/// </summary>
		/// <value>The sin.</value>
		public double Sin
		{
			get
			{
				// Computed once per instance and then cached; a NaN angle caches NaN, which never
				// matches the sentinel, so it is not recomputed.
				if (sin_ == double.PositiveInfinity)
					sin_ = Math.Sin(radians_);
				return sin_;
			}
		}

		/// <summary>
		/// Gets the cos of the angle.
		/// </summary>
		/// <value>The cos.</value>
		public double Cos
		{
			get
			{
				if (cos_ == double.PositiveInfinity)
					cos_ = Math.Cos(radians_);
				return cos_;
			}
		}

		/// <summary>
		/// Gets the tangent of the angle.
		/// </summary>
		/// <value>The tan.</value>
		public double Tan
		{
			// At north or south the cosine is a tiny nonzero value, not 0, so the result is large
			// and finite rather than infinite.
			get { return Sin / Cos; }
		}
		#endregion

		#region Arithmetic & Logical operators & methods

		#region Equals operator

		/// <summary>
		/// Determines whether two <see cref="Angle"/> objects have the 
		/// same value.
		/// </summary>
		/// <remarks>
		/// This implicitly calls the <see cref="Object.Equals(Object)"/> method.
		/// </remarks>
		/// <param name="lhs">
		/// The <see cref="Angle"/> on the left side of the operator.
		/// </param>
		/// <param name="rhs">
		/// The <see cref="Angle"/> on the right side of the operator.
		/// </param>
		/// <returns>
		/// <c>true</c> if <paramref name="lhs"/> is the same instance as or 
		/// equal to <paramref name="rhs"/>; otherwise <c>false</c>. 
		/// </returns>
		public static bool operator ==(Angle lhs, Angle rhs)
		{
			// Cast to object so the null tests do not call back into this operator.
			if ((lhs as object == null) && (rhs as object == null))
				return true;

			if (lhs as object == null)
				return false;

			// Reaches Equals(object), which compares with epsilon 0; two Null angles count as
			// equal.
			return object.Equals(lhs, rhs);
		}

		/// <summary>
		/// Determines whether two <see cref="Angle"/> objects have 
		/// different values.
		/// </summary>
		/// <remarks>
		/// This implicitly calls the <see cref="Object.Equals(Object)"/> method.
		/// </remarks>
		/// <param name="lhs">
		/// The <see cref="Angle"/> on the left side of the operator.
		/// </param>
		/// <param name="rhs">
		/// The <see cref="Angle"/> on the right side of the operator.
		/// </param>
		/// <returns>
		/// <c>true</c> if <paramref name="lhs"/> is not the same instance as or 
		/// different from <paramref name="rhs"/>; otherwise <c>false</c>. 
		/// </returns>
		public static bool operator !=(Angle lhs, Angle rhs)
		{
			return !(lhs == rhs);
		}

		#endregion Equals operator

		#region Arithmetic operators

        #region Additive operator

		/// <summary>
		/// Adds two angles together.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle operator +(Angle lhs, Angle rhs)
		{
			// The sum is normalized again; e.g. 3 + 1 = 4 becomes 4 - 2PI = -2.283.
			return new Angle(lhs.radians_ + rhs.radians_);
		}

		/// <summary>
		/// Subtracts one angle from another.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle operator -(Angle lhs, Angle rhs)
		{
			return new Angle(lhs.radians_ - rhs.radians_);
		}

		/// <summary>
		/// Negates an angle.
		/// <param name="lhs">Left side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle operator -(Angle lhs)
		{
			return new Angle(-lhs.radians_);
		}

        #endregion Additive operator

		#region Multiplicative operator

		/// <summary>
		/// Multiplies an angle by a scalar.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle operator *(Angle lhs, double rhs)
		{
			// Scales the stored, already normalized value, not the value the angle was built from:
			// an angle created from 2PI + 0.1 holds 0.1, so times 2 gives 0.2.
			return new Angle(lhs.radians_ * rhs);
		}

		/// <summary>
		/// Multiplies an angle by a scalar.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle operator *(double lhs, Angle rhs)
		{
			return new Angle(rhs.radians_ * lhs);
		}

		/// <summary>
		/// Divides an angle by a scalar.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle operator /(Angle lhs, double rhs)
		{
			// Dividing by zero gives an infinity or NaN, which normalize turns into a NaN (Null)
			// angle.
			return new Angle(lhs.radians_ / rhs);
		}

        #endregion Multiplicative operator

		#region Static arithmetic methods
		/// <summary>
		/// Adds two angles together.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle Add(Angle lhs, Angle rhs)
		{
			return lhs + rhs;
		}

		/// <summary>
		/// Subtracts one angle from another.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle Subtract(Angle lhs, Angle rhs)
		{
			return lhs - rhs;
		}

		/// <summary>
		/// Negates an angle.
		/// <param name="lhs">Left side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle Negate(Angle lhs)
		{
			return -lhs;
		}

		/// <summary>
		/// Multiplies an angle by a scalar.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle Multiply(Angle lhs, double rhs)
		{
			return lhs * rhs;
		}

		/// <summary>
		/// Multiplies an angle by a scalar.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle Multiply(double lhs, Angle rhs)
		{
			return lhs * rhs;
		}

		/// <summary>
		/// Divides an angle by a scalar.
		/// <param name="lhs">Left side of the operator.</param>
		/// <param name="rhs">Right side of the operator.</param>
		/// </summary>
		/// <returns></returns>
		public static Angle Divide(Angle lhs, double rhs)
		{
			return lhs / rhs;
		}
        #endregion Static arithmetic methods

		#endregion Arithmetic operators

        #region Comparison operators

		/// <summary>
		/// Determines whether one <see cref="Angle"/> 
		/// is less than the other.
		/// </summary>
		/// <param name="r1">The left <see cref="Angle"/> instance.</param>
		/// <param name="r2">The right <see cref="Angle"/> instance.</param>
		/// <returns><c>true</c> if <paramref name="r1"/> is smaller than <paramref name="r2"/> else <c>false</c></returns>
		public static bool operator <(Angle r1, Angle r2)
		{
			// Ordering follows the normalized radians, so 170 degrees is greater than -170 degrees
			// although the directions are 20 degrees apart. A NaN angle sorts below every other
			// angle. r1 must not be null.
			return r1.CompareTo(r2) < 0;
		}

		/// <summary>
		/// Determines whether one <see cref="Angle"/> 
		/// is greater than the other.
		/// </summary>
		/// <param name="r1">The left <see cref="Angle"/> instance.</param>
		/// <param name="r2">The right <see cref="Angle"/> instance.</param>
		/// <returns><c>true</c> if <paramref name="r1"/> is greater than <paramref name="r2"/> else <c>false</c></returns>
		public static bool operator >(Angle r1, Angle r2)
		{
			return r1.CompareTo(r2) > 0;
		}
		#endregion Comparison operators

		#region Cast operators

		/// <summary>
		/// Performs an explicit conversion of the specified Angle to its double equivalent value in radians.
		/// </summary>
		/// <param name="angle">The angle value to convert.</param>
		/// <returns>A double indicating the value of angle in radians.</returns>
		public static explicit operator double(Angle angle)
		{
			// Returns the normalized value, not the one originally passed in; a null angle throws.
			return angle.radians_;
		}

		/// <summary>
		/// Performs an explicit conversion of the specified double to its Angle equivalent.
		/// </summary>
		/// <param name="radians">The double value to convert.</param>
		/// <returns>An Angle indicating the value of the radians.</returns>
		public static explicit operator Angle(double radians)
		{
			return new Angle(radians);
		}

		#endregion Cast operators
		#endregion Arithmetic & Logical operators

		#region Object base methods
		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Angle"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns><c>true</c> if this instance and <c>obj</c> have the same value; otherwise, <c>false</c>.</returns>
		/// <remarks>
		/// This calls <see cref="Angle.Equals(Angle, double)"/> with an epsilon of <c>0.0</c>.
		/// </remarks>
		public override bool Equals(object obj)
		{
			Angle pt = obj as Angle;
			if (pt as object != null)
				return Equals(pt, 0);

			// Anything other than an Angle, including null, falls back to reference equality.
			return base.Equals(obj);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Angle"/> is equal to the current <see cref="Angle"/>
		/// within a tolerance given by the epsilon value.
		/// </summary>
		/// <param name="other">The <see cref="Angle"/> to compare with the current <see cref="Angle"/>.</param>
		/// <param name="epsilon">The epsilon.</param>
		/// <returns><c>true</c> if this instance is equals to the <c>other</c> value; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentException"><c>epsilon</c> is NaN.</exception>
		public bool Equals(Angle other, double epsilon)
		{
			if (other as object == null)
				return base.Equals(other);

			// Checked after the null test, so a null other returns false even with a NaN epsilon.
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

            // Unlike plain double comparison, two Null angles are equal here; a Null angle equals
            // no other angle.
            if (double.IsNaN(radians_) && double.IsNaN(other.radians_))
                return true;

            if (double.IsNaN(radians_) || double.IsNaN(other.radians_))
                return false;

			// Both values are normalized, so directions just either side of the PI seam reach this
			// call almost 2PI apart.
			return Algorithm.AlmostEqual(radians_, other.radians_, epsilon);
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="Angle"/>
		/// structure using the format object; {value}
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the current <see cref="Angle"/>
		/// structure using the format {value}</returns>
		public override string ToString()
		{
			// Invariant culture keeps the decimal separator independent of the current locale; the
			// value printed is in radians.
			return radians_.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			// Angles that Equals treats as equal only within a nonzero epsilon may still hash
			// differently.
			return radians_.GetHashCode();
		}
        #endregion Object base methods

		#region Comparable
		/// <summary>
		/// Compares to.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			Angle a = obj as Angle;
			// Uses the overloaded operator, which yields true only when a is an Angle.
			if ((Angle)null != a)
				return this.radians_.CompareTo(a.radians_);

			// For a non-Angle argument this defers to double.CompareTo(object): null sorts below,
			// a boxed double is compared with the radians, and any other type throws
			// ArgumentException.
			return this.radians_.CompareTo(obj);
		}
		#endregion Comparable

		#region Static Utilities
		/// <summary>
		/// Converts the value of the specified angle in degree to its equivalent angle in radians
		/// </summary>
		/// <param name="degrees">The value of the angle, in degree</param>
		/// <returns>The value of the angle, in radian</returns>
		public static double DegreesToRadians(double degrees)
		{
			// No normalization here; e.g. 270 returns about 4.712.
			return PI * degrees / 180.0;
		}

		/// <summary>
		/// Converts the value of the specified angle in radian to its equivalent angle in degrees
		/// </summary>
		/// <param name="radians">The value of the angle, in radian</param>
		/// <returns>The value of the angle, in degree</returns>
		public static double RadiansToDegrees(double radians)
		{
			return 180 * radians / PI;
		}

		/// <summary>
		/// Moves the value into (-PI, PI] by whole turns: 7 gives 7 - 2PI = 0.717, -4 gives -4 +
		/// 2PI = 2.283, and -PI itself gives PI. NaN passes through unchanged.
		/// </summary>
		private static double normalize(double radians)
		{
			if (radians > PI)
			{
				radians -= Math.Floor((radians + PI) / TWO_PI) * TWO_PI;
			}
			else if (radians <= -PI)
			{
				radians += Math.Floor((Math.Abs(radians) + PI) / TWO_PI) * TWO_PI;
			}

			// Occur sometime if we start with an odd negative PI value.
			if (radians == Math.Round(-PI, 14))
			{
				// A result equal to -PI rounded to 14 decimals is moved to PI, the upper end of
				// the range.
				radians = PI;
			}

			return radians;
		}

		/// <summary>
		/// Determines if the argument is null.
		/// Checks also NaN of radians_
		/// This method does not cast the argument to object
		/// making it safer than simply comparing the reference.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>Returns true if obj is null.</returns>
		public static bool IsNull(Angle obj)
		{
			// The == overload handles a null argument without dereferencing it; a Null angle (NaN
			// radians) also counts as null.
			return (obj == null) || double.IsNaN(obj.radians_);
		}
        #endregion Static Utilities
	}
}
