using System.Globalization;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry.Internal
{
	/// <summary>
	/// Represents a value to define a position on a 2D plane or arrow in a 2D space.
	/// </summary>
	/// <remarks>Notice that if you combine Xy with Xyz, then the X is east-west, and Z is up.</remarks>
	[System.Serializable]
	internal sealed class Xy
	{
		/// <summary>
		/// Zero value
		/// </summary>
		public static readonly Xy Zero = new Xy(0.0, 0.0);

		/// <summary>
		/// Min value
		/// </summary>
		public static readonly Xy MinValue = new Xy(double.MinValue, double.MinValue);

		/// <summary>
		/// Max value
		/// </summary>
		public static readonly Xy MaxValue = new Xy(double.MaxValue, double.MaxValue);

		/// <summary>
		/// Null value. It has <c>NaN</c> coordinates.
		/// </summary>
		public static readonly Xy Null = new Xy(double.NaN, double.NaN);

		/// <summary>
		/// Both fields are readonly, so no member can change a value after construction. That lets
		/// the static Zero, MinValue, MaxValue and Null instances be shared by every caller.
		/// </summary>
		private readonly double m_X;
		private readonly double m_Y;

		/// <summary>
		/// Gets the X as an east-west position, or east-west direction.
		/// </summary>
		public double X
		{
			get
			{
				return m_X;
			}
		}

		/// <summary>
		/// Gets the Y as a north-south position, or a north-south direction
		/// </summary>
		public double Y
		{
			get
			{
				return m_Y;
			}
		}

		/// <summary>
		/// Gets the length of the dot in the space. Length = Sqrt(X * X + Y * Y).
		/// If the dot represents a vector, then the length is the length of the vector.
		/// </summary>
		public double Length
		{
			get
			{
				// The squares are summed directly, so large components overflow: MaxValue.Length
				// is positive infinity. Any NaN component gives NaN.
				return System.Math.Sqrt(m_X * m_X + m_Y * m_Y);
			}
		}

		/// <summary>
		/// Creates a new dot in a 2D space or a new arrow in the 2D space.
		/// </summary>
		/// <param name="x"> The east-west position, or length of the dot in the X direction </param>
		/// <param name="y"> The north-south position, or length of the dot in the Y direction </param>
		public Xy(double x, double y)
		{
			m_X = x;
			m_Y = y;
		}

		#region Operator overload

		/// <summary>
		/// Checks whether two dots in 2D space are equal.
		/// </summary>
		/// <param name="lhs"> The first items for the equal check </param>
		/// <param name="rhs"> The second item for the equal check </param>
		public static bool operator ==(Xy lhs, Xy rhs)
		{
			if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
			{
				return true;
			}

			if (ReferenceEquals(lhs, null))
			{
				return false;
			}

			// object.Equals ends in the exact double.Equals comparison, which treats NaN as equal
			// to NaN. So Null == Null is true, although NaN == NaN is false. A non-null lhs with a
			// null rhs gives false.
			return object.Equals(lhs, rhs);
		}

		/// <summary>
		/// Checks whether two dots in 2D space are <b>NOT</b> equal.
		/// </summary>
		/// <param name="lhs"> The first items for the equal check </param>
		/// <param name="rhs"> The second item for the equal check </param>
		public static bool operator !=(Xy lhs, Xy rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Adds up the arrow <paramref name="lhs"/> and <paramref name="rhs"/>, and the result is another arrow in a 2D space.
		/// </summary>
		/// <param name="lhs"> The first addend </param>
		/// <param name="rhs"> The second addend </param>
		/// <returns> The result of the addition of <paramref name="lhs"/> and <paramref name="rhs"/> </returns>
		public static Xy operator +(Xy lhs, Xy rhs)
		{
			// The arithmetic operators here have no null check, unlike those of Xyz. A null
			// reference operand throws NullReferenceException, and NaN simply propagates through
			// the components.
			return new Xy(lhs.X + rhs.X, lhs.Y + rhs.Y);
		}

		/// <summary>
		/// Subtracts arrow <paramref name="rhs"/> from arrow <paramref name="lhs"/>, and the result is the another arrow in a 2D space.
		/// </summary>
		/// <param name="lhs"> The minuend </param>
		/// <param name="rhs"> The subtrahend </param>
		/// <returns> The result of the subtraction of <paramref name="lhs"/> minus <paramref name="rhs"/> </returns>
		public static Xy operator -(Xy lhs, Xy rhs)
		{
			return new Xy(lhs.X - rhs.X, lhs.Y - rhs.Y);
		}

		/// <summary>
		/// Multiplies up arrow <paramref name="lhs"/> and <paramref name="rhs"/>, and the result is another arrow in a 2D space<br/>
		/// That is, product.X = <paramref name="lhs"/>.X * <paramref name="rhs"/>, and product.Y = <paramref name="lhs"/>.Y * <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs"> The miniplier </param>
		/// <param name="rhs"> The miultiplicand </param>
		/// <returns> The result of the multiplication </returns>
		public static Xy operator *(Xy lhs, double rhs)
		{
			return new Xy(lhs.X * rhs, lhs.Y * rhs);
		}

		/// <summary>
		/// Multiplies a real number by an arrow, and the result is an arrow in a 2D space.<br/>
		/// That is, product.X = <paramref name="lhs"/> * <paramref name="rhs"/>.<b>X</b>, and product.Y = <paramref name="lhs"/> * <paramref name="rhs"/>.<b>Y</b>.
		/// </summary>
		/// <param name="lhs"> A real number to be multiplied </param>
		/// <param name="rhs"> An arrow to be multiplied </param>
		/// <returns> The result of multiplying a real number by an arrow </returns>
		public static Xy operator *(double lhs, Xy rhs)
		{
			return new Xy(lhs * rhs.X, lhs * rhs.Y);
		}

		/// <summary>
		/// Divides up arrow <paramref name="lhs"/> and <paramref name="rhs"/>, and the result is another arrow in a 2D space.<br/>
		/// That is, product.X = <paramref name="lhs"/>.X / <paramref name="rhs"/>, and product.Y = <paramref name="lhs"/>.Y / <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs"> The divided </param>
		/// <param name="rhs"> The divisor </param>
		/// <returns> The result of the division </returns>
		public static Xy operator /(Xy lhs, double rhs)
		{
			// A zero divisor is not rejected: (1, 0) / 0 gives (+infinity, NaN), which IsNull then
			// reports as null.
			return new Xy(lhs.X / rhs, lhs.Y / rhs);
		}

		/// <summary>
		/// Divides an real number by an arrow in a 2D space, and the result is an arrow in a 2D space.<br/>
		/// That is, product.X = <paramref name="lhs"/> / <paramref name="rhs"/>.X, and product.Y = <paramref name="lhs"/> / <paramref name="rhs"/>.Y.
		/// </summary>
		/// <param name="lhs"> The divided </param>
		/// <param name="rhs"> The divisor </param>
		/// <returns> The result of the division </returns>
		public static Xy operator /(double lhs, Xy rhs)
		{
			return new Xy(lhs / rhs.X, lhs / rhs.Y);
		}

		/// <summary>
		/// Returns -1 * <paramref name="arg"/>, that is, result.X = -1 * arg.X and result.Y = -1 * arg.Y, and the result is an arrow with the same length
		/// as that of <paramref name="arg"/> and the opposite direction.
		/// </summary>
		/// <param name="arg"> The operator </param>
		/// <returns> The arrow in the opposite direction </returns>
		public static Xy operator -(Xy arg)
		{
			return new Xy(-arg.X, -arg.Y);
		}

		/// <summary>
		/// Returns <paramref name="arg"/>.
		/// </summary>
		/// <param name="arg"> The operator </param>
		/// <returns> Just as the same as OP<br/>
		/// Hint: Just for the mathematical completeness </returns>
		public static Xy operator +(Xy arg)
		{
			// Returns the same instance, not a copy; the readonly fields make the two
			// indistinguishable.
			return arg;
		}

		/// <summary>
		/// Implicitly converts an <c>Xy</c> object to a <c>double[]</c> object.
		/// </summary>
		/// <param name="arg"> The <c>Xy</c> object to be converted </param>
		/// <returns> The corresponding <c>double[]</c> object </returns>
		public static implicit operator double[](Xy arg)
		{
			return new double[] { arg.X, arg.Y };
		}

		/// <summary>
		/// Explicitly converts a <c>double[]</c> object into an <c>Xy</c> object.
		/// </summary>
		/// <param name="arg"> The <c>double[]</c> object to be converted </param>
		/// <returns> The corresponding <c>Xy</c> object </returns>
		public static explicit operator Xy(double[] arg)
		{
			// A null array throws NullReferenceException here, before the length is tested. Any
			// length other than 2 throws InvalidCastException.
			if (arg.Length != 2)
			{
				throw new System.InvalidCastException();
			}

			return new Xy(arg[0], arg[1]);
		}

		#endregion Operator overload

		#region Class specific methods

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj"> The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
			var result = false;

			var other = obj as Xy;
			if (!ReferenceEquals(null, other))
			{
				result = this.Equals(other);
			}

			return result;
		}

		private bool Equals(Xy other)
		{
			return X.Equals(other.X) && Y.Equals(other.Y);
		}

		/// <summary>
		/// Serves as the default hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the same two components that Equals compares, so equal values give Hasher the
			// same input.
			return Algorithm.Hasher(new int[] { X.GetHashCode(), Y.GetHashCode() });
		}

		/// <summary>
		/// Returns a string representation of the current <c>Xy</c> object.
		/// </summary>
		public override string ToString()
		{
			// The invariant culture keeps the decimal separator a period whatever the machine
			// locale is.
			return Misc.Stringer(new string[] { X.ToString(CultureInfo.InvariantCulture), Y.ToString(CultureInfo.InvariantCulture) });
		}

		/// <summary>
		/// Returns the dot multiplication <paramref name="lhs"/> * <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs"> The first operand of the dot product. </param>
		/// <param name="rhs"> The second operand of the dot product. </param>
		/// <returns> The result of the dot product. (NaN if the length of the items being multiplied are NaN) </returns>
		public static double Dot(Xy lhs, Xy rhs)
		{
			// A null reference or a NaN component yields NaN instead of throwing.
			if (IsNull(lhs) || IsNull(rhs))
			{
				return double.NaN;
			}

			return lhs.X * rhs.X + lhs.Y * rhs.Y;
		}

		/// <summary>
		///  True if the current vector is parallel to another one.
		/// </summary>
		public bool IsParallel(Xy xy)
		{
			// Exact test by component ratios. A zero component in this vector requires a zero in
			// xy, and the ratios are compared only when both components of this vector are
			// non-zero. For example, (2, 4) and (1, 2) give 0.5 and 0.5, so they are parallel; (1,
			// 2) and (-1, -2) give -1 and -1, so opposite directions also count. No tolerance
			// applies, so rounding in the ratios can turn a nearly parallel pair into false.
			var ix = false;
			var iy = false;

			// Check x components.
			if (this.m_X == 0)
			{
				if (xy.m_X != 0)
				{
					return false;
				}

				ix = true;
			}

			// Check y components.
			if (this.m_Y == 0)
			{
				if (xy.m_Y != 0)
				{
					return false;
				}

				iy = true;
			}

			// Calculate ratios.
			var fx = 0.0;
			var fy = 0.0;

			// With one zero axis only one ratio exists, so (0, 3) and (0, 7) are parallel. A zero
			// xy gives ratios 0 and 0 and is parallel to any vector, and two zero vectors return
			// true.
			if (!ix)
			{
				fx = xy.m_X / this.m_X;
			}

			if (!iy)
			{
				fy = xy.m_Y / this.m_Y;
			}

			if (!ix && !iy && fx != fy)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		///  True if the current vector is parallel to another one.
		/// </summary>
		public bool IsParallel(Xy xy, double epsilon)
		{
			// Tolerance test on the absolute cosine of the angle between the vectors. For example,
			// (1, 0) and (1, 1) give 1 / 1.414 = 0.707, far from 1. The absolute value makes
			// opposite directions parallel, and epsilon is applied to this cosine, not to an
			// angle.
			const double RefEpsilon = 0.00001;
			const double Theta = 1.0;

			// Check the validity of the arguments.
			if (this.Length < RefEpsilon && xy.Length < RefEpsilon)
			{
				// Returns false here only when both vectors are shorter than RefEpsilon.
				return false;
			}

			// The dot product might be GT than not equal to Length * xyz.Length.
			return ((System.Math.Abs(Dot(this, xy) / (this.Length * xy.Length))).AlmostEqual(Theta, epsilon));
		}

		/// <summary> True if the current object is <c>null</c>. </summary>
		/// <param name="obj"> The object which has to be checked to be null or not </param>
		public static bool IsNull(Xy obj)
		{
			// The reference test comes first, so the NaN tests never dereference null. One NaN
			// coordinate is enough to count as null; infinities do not count.
			bool isNull =
				ReferenceEquals(obj, null)
				|| double.IsNaN(obj.X)
				|| double.IsNaN(obj.Y);

			return isNull;
		}

		/// <summary>
		/// Determines if the two point are the same or not.
		/// </summary>
		/// <param name="other"> The other point to check for equality </param>
		/// <param name="epsilon"> The precision value that must be considered as equals or not </param>
		public bool Equals(Xy other, double epsilon)
		{
			// other is read without a null check. The tolerance is applied per component, not to
			// the distance between the points.
			return ((X.AlmostEqual(other.X, epsilon)) && (Y.AlmostEqual(other.Y, epsilon)));
		}

		/// <summary>
		/// Determines if the vector is the same as zero in terms of components.
		/// </summary>
		/// <param name="epsilon"> The precision value that must be considered as almost zero </param>
		public bool IsAlmostDegenerate(double epsilon)
		{
			// Each component is tested on its own, so this is not a test on Length.
			return ((X.AlmostEqual(0, epsilon)) && (Y.AlmostEqual(0, epsilon)));
		}

		#endregion Class specific methods
	}
}
