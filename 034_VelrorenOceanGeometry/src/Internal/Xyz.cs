using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry.Internal
{
	/// <summary>
	/// Represents a value to define a position on a 3D geomodel or arrow in a 3D space.
	/// </summary>
	/// <remarks>Notice that if you combine Xy with Xyz, then the X is east-west, and Z is up.</remarks>
	[System.Serializable]
	internal sealed class Xyz
	{
		/// <summary>
		/// Zero value
		/// </summary>
		public static readonly Xyz Zero = new Xyz(0, 0, 0);

		/// <summary>
		/// Min value
		/// </summary>
		public static readonly Xyz MinValue = new Xyz(double.MinValue, double.MinValue, double.MinValue);

		/// <summary>
		/// Max value
		/// </summary>
		public static readonly Xyz MaxValue = new Xyz(double.MaxValue, double.MaxValue, double.MaxValue);

		/// <summary>
		/// Null value. It has <c>NaN</c> coordinates.
		/// </summary>
		public static readonly Xyz Null = new Xyz(double.NaN, double.NaN, double.NaN);
		
		/// <summary>
		/// Both fields are readonly, so the shared static instances cannot be altered by any
		/// member.
		/// </summary>
		private readonly double m_X;
		private readonly double m_Y;
		private readonly double m_Z;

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
		/// Gets the Z as a height position, or a vertical direction
		/// </summary>
		public double Z
		{
			get
			{
				return m_Z;
			}
		}

		/// <summary>
		/// Gets the length of the dot in the space. Length = Sqrt(X * X + Y * Y + Z * Z).
		/// If the dot represents a vector, then the length is the length of the vector.
		/// </summary>
		public double Length
		{
			get
			{
				// The squares are summed directly, so MaxValue.Length overflows to positive
				// infinity.
				return System.Math.Sqrt(m_X * m_X + m_Y * m_Y + m_Z * m_Z);
			}
		}

		/// <summary>
		/// Creates a new dot in a 3D space or a new arrow in the 3D space.
		/// </summary>
		/// <param name="x"> The east-west position, or length of the dot in the X direction </param>
		/// <param name="y"> The north-south position, or length of the dot in the Y direction </param>
		/// <param name="z"> The height position, or length of the dot in the Z direction </param>
		public Xyz(double x, double y, double z)
		{
			m_X = x;
			m_Y = y;
			m_Z = z;
		}

		#region Operator overload

		/// <summary>
		/// Implicitly converts an <c>Xyz</c> object to a <c>double[]</c> object.
		/// </summary>
		/// <param name="arg"> The <c>Xyz</c> object to be converted </param>
		/// <returns> The corresponding <c>double[]</c> object </returns>
		public static implicit operator double[](Xyz arg)
		{
			// There is no null guard: converting a null reference throws NullReferenceException.
			return new double[] { arg.X, arg.Y, arg.Z };
		}

		/// <summary>
		/// Explicitly converts a <c>double[]</c> object into an <c>Xyz</c> object.
		/// </summary>
		/// <param name="arg"> The <c>double[]</c> object to be converted </param>
		/// <returns> The corresponding <c>Xyz</c> object </returns>
		public static explicit operator Xyz(double[] arg)
		{
			// A null array throws NullReferenceException before the length is tested. Any length
			// other than 3 throws InvalidCastException.
			if (arg.Length != 3)
			{
				throw new System.InvalidCastException();
			}

			return new Xyz(arg[0], arg[1], arg[2]);
		}

		/// <summary>
		/// Checks whether two dots in 3D space are equal.
		/// </summary>
		/// <param name="lhs"> The first items for the equal check </param>
		/// <param name="rhs"> The second item for the equal check </param>
		public static bool operator ==(Xyz lhs, Xyz rhs)
		{
			if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
			{
				return true;
			}

			if (ReferenceEquals(lhs, null))
			{
				return false;
			}

			// The comparison is exact and treats NaN as equal to NaN, so Xyz.Null == Xyz.Null is
			// true. However, (1, NaN, 2) is not equal to Xyz.Null, even though IsNull reports both
			// as null.
			return object.Equals(lhs, rhs);
		}

		/// <summary>
		/// Checks whether two dots in 3D space are <b>NOT</b> equal.
		/// </summary>
		/// <param name="lhs"> The first items for the equal check </param>
		/// <param name="rhs"> The second item for the equal check </param>
		public static bool operator !=(Xyz lhs, Xyz rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Adds up the arrow <paramref name="lhs"/> and <paramref name="rhs"/>, and the result is another arrow in a 3D space.
		/// </summary>
		/// <param name="lhs"> The first addend </param>
		/// <param name="rhs"> The second addend </param>
		/// <returns> The result of the addition of <paramref name="lhs"/> and <paramref name="rhs"/> </returns>
		public static Xyz operator +(Xyz lhs, Xyz rhs)
		{
			// Any operand for which IsNull is true gives the shared Xyz.Null, including a null
			// reference, so no exception is thrown. A partly NaN operand is widened: (1, NaN, 2) +
			// Zero gives (NaN, NaN, NaN), not (1, NaN, 2).
			if (IsNull(lhs) || IsNull(rhs))
			{
				return Xyz.Null;
			}

			return new Xyz(lhs.X + rhs.X, lhs.Y + rhs.Y, lhs.Z + rhs.Z);
		}

		/// <summary>
		/// Subtracts arrow <paramref name="rhs"/> from arrow <paramref name="lhs"/>, and the result is the another arrow in a 3D space.
		/// </summary>
		/// <param name="lhs"> The minuend </param>
		/// <param name="rhs"> The subtrahend </param>
		/// <returns> The result of the subtraction of <paramref name="lhs"/> minus <paramref name="rhs"/> </returns>
		public static Xyz operator -(Xyz lhs, Xyz rhs)
		{
			if (IsNull(lhs) || IsNull(rhs))
			{
				return Xyz.Null;
			}

			return new Xyz(lhs.X - rhs.X, lhs.Y - rhs.Y, lhs.Z - rhs.Z);
		}

		/// <summary>
		/// Multiplies up arrow <paramref name="lhs"/> and <paramref name="rhs"/>, and the result is another arrow in a 3D space<br/>
		/// That is, product.X = <paramref name="lhs"/>.X * <paramref name="rhs"/>, and product.Y = <paramref name="lhs"/>.Y * <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs"> The miniplier </param>
		/// <param name="rhs"> The miultiplicand </param>
		/// <returns> The result of the multiplication </returns>
		public static Xyz operator *(Xyz lhs, double rhs)
		{
			// Only the vector is tested; a NaN scalar still yields all-NaN components, which
			// IsNull then reports as null.
			if (IsNull(lhs))
			{
				return Xyz.Null;
			}

			return new Xyz(lhs.X * rhs, lhs.Y * rhs, lhs.Z * rhs);
		}

		/// <summary>
		/// Multiplies a real number by an arrow, and the result is an arrow in a 3D space.<br/>
		/// That is, product.X = <paramref name="lhs"/> * <paramref name="rhs"/>.<b>X</b>, and product.Y = <paramref name="lhs"/> * <paramref name="rhs"/>.<b>Y</b>.
		/// </summary>
		/// <param name="lhs"> A real number to be multiplied </param>
		/// <param name="rhs"> An arrow to be multiplied </param>
		/// <returns> The result of multiplying a real number by an arrow </returns>
		public static Xyz operator *(double lhs, Xyz rhs)
		{
			if (IsNull(rhs))
			{
				return Xyz.Null;
			}

			return new Xyz(lhs * rhs.X, lhs * rhs.Y, lhs * rhs.Z);
		}

		/// <summary>
		/// Divides up arrow <paramref name="lhs"/> and <paramref name="rhs"/>, and the result is another arrow in a 3D space.<br/>
		/// That is, product.X = <paramref name="lhs"/>.X / <paramref name="rhs"/>, and product.Y = <paramref name="lhs"/>.Y / <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs"> The divided </param>
		/// <param name="rhs"> The divisor </param>
		/// <returns> The result of the division </returns>
		public static Xyz operator /(Xyz lhs, double rhs)
		{
			if (IsNull(lhs))
			{
				return Xyz.Null;
			}

			// A zero divisor is not rejected: (1, 0, 0) / 0 gives (+infinity, NaN, NaN).
			return new Xyz(lhs.X / rhs, lhs.Y / rhs, lhs.Z / rhs);
		}

		/// <summary>
		/// Divides an real number by an arrow in a 3D space, and the result is an arrow in a 3D space.<br/>
		/// That is, product.X = <paramref name="lhs"/> / <paramref name="rhs"/>.X, and product.Y = <paramref name="lhs"/> / <paramref name="rhs"/>.Y.
		/// </summary>
		/// <param name="lhs"> The divided </param>
		/// <param name="rhs"> The divisor </param>
		/// <returns> The result of the division </returns>
		public static Xyz operator /(double lhs, Xyz rhs)
		{
			if (IsNull(rhs))
			{
				return Xyz.Null;
			}

			// Zero components of rhs give infinities, for example 2 / (1, 0, 4) = (2, +infinity,
			// 0.5). When lhs is 0 as well, they give NaN.
			return new Xyz(lhs / rhs.X, lhs / rhs.Y, lhs / rhs.Z);
		}

		/// <summary>
		/// Returns -1 * <paramref name="arg"/>, that is, result.X = -1 * arg.X and result.Y = -1 * arg.Y and result.Z = -1 * arg.Z,
		/// and the result is an arrow with the same length as that of <paramref name="arg"/> and the opposite direction.
		/// </summary>
		/// <param name="arg"> The operator </param>
		/// <returns> The arrow in the opposite direction </returns>
		public static Xyz operator -(Xyz arg)
		{
			if (IsNull(arg))
			{
				return Xyz.Null;
			}

			return new Xyz(-arg.X, -arg.Y, -arg.Z);
		}

		/// <summary>
		/// Returns <paramref name="arg"/>.
		/// </summary>
		/// <param name="arg"> The operator </param>
		/// <returns> Just as the same as OP<br/>
		/// Hint: Just for the mathematical completeness </returns>
		public static Xyz operator +(Xyz arg)
		{
			if (IsNull(arg))
			{
				// A partly NaN argument is replaced by the all-NaN Xyz.Null rather than being
				// returned unchanged.
				return Xyz.Null;
			}

			// The same instance is returned; the readonly fields make a copy unnecessary.
			return arg;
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

			var other = obj as Xyz;
			if (!ReferenceEquals(null, other))
			{
				result = this.Equals(other);
			}

			return result;
		}

		private bool Equals(Xyz other)
		{
			return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
		}

		/// <summary>
		/// Serves as the default hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the same three components that Equals compares, so equal values give Hasher
			// the same input.
			return Algorithm.Hasher(new int[] { X.GetHashCode(), Y.GetHashCode(), Z.GetHashCode() });
		}

		/// <summary>
		/// Returns a string representation of the current <c>Xyz</c> object.
		/// </summary>
		public override string ToString()
		{
			// The invariant culture keeps the decimal separator a period whatever the machine
			// locale is.
			return Misc.Stringer(new string[] { X.ToString(CultureInfo.InvariantCulture), Y.ToString(CultureInfo.InvariantCulture), Z.ToString(CultureInfo.InvariantCulture) });
		}

		/// <summary>
		/// Returns the cross multiplication in the right order of <paramref name="lhs"/> * <paramref name="rhs"/>.<br/>
		/// The cross multiplication is a vector, c, perpendicular to the plane determined by the culmination sources, all of which are vectors, and has a magnitude given by 
		/// |c| = |lhs| * |rhs| * Sin(t), where t is the angle between <paramref name="lhs"/> and <paramref name="rhs"/>, in the plane containing the both items. When the process is
		/// performed, it observes the right-hand rule. In other words, if you hold your right hand in such a way that the fingers curl from lhs to rhs, your outstretched
		/// thumb points in the direction of the cross product. <br/>
		/// The cross product is distributive and anticommutative but not associative. In other words,
		/// <para/>lhs x (<paramref name="rhs"/> + rhs2) = lhs X <paramref name="rhs"/> + lhs X rhs2, where + is Addition operation
		/// <para/>lhs x <paramref name="rhs"/> = -<paramref name="rhs"/> x lhs
		/// <para/>lhs x (<paramref name="rhs"/> x rhs2) != (lhs X <paramref name="rhs"/>) x rhs2
		/// </summary>
		/// <param name="lhs"> The first operand of the cross product. </param>
		/// <param name="rhs"> The second operand of the cross product. </param>
		/// <returns> The result of the cross product. (Xyz.Null if the length of any argument are NaN) </returns>
		public static Xyz Cross(Xyz lhs, Xyz rhs)
		{
			if (IsNull(lhs) || IsNull(rhs))
			{
				return Xyz.Null;
			}

			// The component order follows the right-hand rule: (1, 0, 0) x (0, 1, 0) = (0, 0, 1),
			// and swapping the operands gives (0, 0, -1). Parallel operands give (0, 0, 0).
			return (new Xyz(lhs.Y * rhs.Z - lhs.Z * rhs.Y, lhs.Z * rhs.X - lhs.X * rhs.Z, lhs.X * rhs.Y - lhs.Y * rhs.X));
		}

		/// <summary>
		/// Returns the dot multiplication <paramref name="lhs"/> * <paramref name="rhs"/>.
		/// </summary>
		/// <param name="lhs"> The first operand of the dot product. </param>
		/// <param name="rhs"> The second operand of the dot product. </param>
		/// <returns> The result of the dot product. (NaN if the length of the items being multiplied are NaN) </returns>
		public static double Dot(Xyz lhs, Xyz rhs)
		{
			if (IsNull(lhs) || IsNull(rhs))
			{
				// A null reference or a NaN component gives NaN instead of throwing.
				return double.NaN;
			}

			return (lhs.X * rhs.X + lhs.Y * rhs.Y + lhs.Z * rhs.Z);
		}

		/// <summary>
		///  True if the current vector is parallel to another one.
		/// </summary>
		public bool IsParallel(Xyz arg)
		{
			// The exact ratio test extended to three axes. A zero component in this vector
			// requires a zero in arg. For example, (1, 2, 3) and (2, 4, 6) give ratios 2, 2 and 2,
			// so they are parallel. A zero arg gives all ratios 0 and is parallel to any vector.
			// No tolerance applies.
			var iy = false;
			var iz = false;
			var ix = false;

			// Check x components.
			if (this.m_X == 0)
			{
				if (arg.m_X != 0)
				{
					return false;
				}
				ix = true;
			}

			// Check y components.
			if (this.m_Y == 0)
			{
				if (arg.m_Y != 0)
				{
					return false;
				}
				iy = true;
			}

			// Check z components.
			if (this.m_Z == 0)
			{
				if (arg.m_Z != 0)
				{
					return false;
				}
				iz = true;
			}

			// Calculate ratios.
			var fx = 0.0;
			var fy = 0.0;
			var fz = 0.0;
			if (!ix)
			{
				fx = arg.m_X / this.m_X;
			}

			if (!iy)
			{
				fy = arg.m_Y / this.m_Y;
			}


			if (!iz)
			{
				fz = arg.m_Z / this.m_Z;
			}

			// Each pair of ratios is compared only where both components of this vector are
			// non-zero. For example, (0, 1, 2) against (0, 3, 6) skips x and compares 3 with 3.
			// With two zero axes nothing is compared and the result is true.
			if ((!ix && !iy && fx != fy) || (!ix && !iz && fx != fz) || (!iy && !iz && fy != fz))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		///  True if the current vector is parallel to another one.
		/// </summary>
		public bool IsParallel(Xyz xyz, double epsilon)
		{
			// Tolerance test on the absolute cosine of the angle, so opposite directions count as
			// parallel. For example, (1, 0, 0) and (1, 1, 0) give 0.707. epsilon is applied to
			// this cosine, not to an angle.
			const double RefEpsilon = 0.00001;
			const double Theta = 1.0;

			// Check the validity of the arguments.
			if (this.Length < RefEpsilon && xyz.Length < RefEpsilon)
			{
				// Returns false here only when both vectors are shorter than RefEpsilon.
				return false;
			}

			// The dot product might be > than ||Length * xyz.Length||
			return ((System.Math.Abs(Xyz.Dot(this, xyz) / (this.Length * xyz.Length)).AlmostEqual(Theta, epsilon)));
		}

		/// <summary> True if the current object is <c>null</c>. </summary>
		/// <param name="obj"> The object which has to be checked to be null or not </param>
		public static bool IsNull(Xyz obj)
		{
			// The reference test comes first, so the NaN tests never dereference null. One NaN
			// coordinate is enough to count as null; infinities do not count.
			bool isNull =
				ReferenceEquals(obj, null)
				|| double.IsNaN(obj.X)
				|| double.IsNaN(obj.Y)
				|| double.IsNaN(obj.Z);

			return isNull;
		}

		/// <summary>
		/// Determines if the two point are the same or not.
		/// </summary>
		/// <param name="other"> The other point to check for equality </param>
		/// <param name="epsilon"> The precision value that must be considered as equals or not </param>
		public bool Equals(Xyz other, double epsilon)
		{
			// other is read without a null check. The tolerance is applied per component, not to
			// the distance between the points.
			return ((X.AlmostEqual(other.X, epsilon)) && (Y.AlmostEqual(other.Y, epsilon)) && (Z.AlmostEqual(other.Z, epsilon)));
		}

		/// <summary>
		/// Determines if the vector is the same as zero in terms of components.
		/// </summary>
		/// <param name="epsilon"> The precision value that must be considered as almost zero </param>
		public bool IsAlmostDegenerate(double epsilon)
		{
			return ((X.AlmostEqual(0, epsilon)) && (Y.AlmostEqual(0, epsilon)) && (Z.AlmostEqual(0, epsilon)));
		}

		#endregion Class specific methods
	}
}
