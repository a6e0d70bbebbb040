namespace Velroren.Ocean.Geometry
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;

	using Velroren.Ocean.Basics;

	/// <summary>
	/// Three-dimensional ray.
	/// </summary>
	/// <remarks>
	/// Created: 10-AUG-2004
	/// </remarks>
	/// <unmanaged>RayAA3</unmanaged>
	[Serializable]
	sealed public class Ray3
	{
		/// <summary>
		/// Readonly and never reassigned, so a Ray3 is fixed once built and may be shared freely.
		/// </summary>
		private readonly Point3 origin_;
		private readonly Direction3 direction_;

		/// <summary>
		/// Generates an instance of the Ray3 class.
		/// </summary>
		/// <param name="origin">Ray origin point.</param>
		/// <param name="direction">Ray direction.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>rayaa3Construct</unmanaged>
		public Ray3(Point3 origin, Direction3 direction)
		{
			// No validation: a zero or null direction is kept as given and is reported later by
			// IsDegenerate, IsNull or IsAlmostDegenerate.
			this.origin_ = origin;
			this.direction_ = direction;
		}

		/// <summary>
		/// method to construct a ray
		/// </summary>
		/// <param name="origin">Origin</param>
		/// <param name="point">Point</param>
		/// <remarks>
		/// Fact - Ray3 is constructed using O -> P (origin -> point)
		/// </remarks>
		public Ray3(Point3 origin, Point3 point) : this(origin, new Direction3(point - origin)) {}

		/// <summary>
		/// Generates an instance of the Ray3 class.
		/// </summary>
		/// <param name="input">The other instance of the Ray3 class.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>rayaa3Constructcopy</unmanaged>
		public Ray3(Ray3 input) : this(input.Origin, input.Direction) {}

		/// <summary>
		/// Gets a value that tells whether the current instance of the Ray3 class is degenerate or not.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		public bool IsDegenerate => this.direction_ == Direction3.Zero;

		/// <summary>
		/// Gets the origin point.
		/// </summary>
		/// <unmanaged>rayaa3Origin</unmanaged>
		public Point3 Origin => this.origin_;

		/// <summary>
		/// Gets the ray direction.
		/// </summary>
		/// <unmanaged>rayaa3Direction</unmanaged>
		public Direction3 Direction => this.direction_;

		/// <summary>
		/// Null Ray3.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>rayaa3nullRef</unmanaged>
		public static readonly Ray3 Null = new Ray3(Point3.Null, Direction3.Null);

		/// <summary>
		/// Equality operator.
		/// </summary>
		/// <param name="lhs">Left-hand side operand.</param>
		/// <param name="rhs">Right-hand side operand.</param>
		/// <unmanaged>rayaa3PetraEqualEqual</unmanaged>
		public static bool operator ==(Ray3 lhs, Ray3 rhs)
		{
			// Two null references are equal, so absent rays can be compared without an exception.
			if (lhs is null && rhs is null)
				return true;

			// Null on the left with a non-null right is unequal. Null on the right is left to
			// Object.Equals, which returns false.
			if (lhs is null)
				return false;

			// Object.Equals treats the same reference as equal before calling Equals(object), so a
			// ray always equals itself, NaN components or not.
			return Object.Equals(lhs, rhs);
		}

		/// <summary>
		/// InEquality operator.
		/// </summary>
		/// <param name="lhs">Left-hand side operand.</param>
		/// <param name="rhs">Right-hand side operand.</param>
		/// <unmanaged>rayaa3PetraNotEqual</unmanaged>
		public static bool operator !=(Ray3 lhs, Ray3 rhs)
		{
			// Built on == so equality and inequality cannot disagree.
			return !(lhs == rhs);
		}

		/// <summary>
		/// Negation operator.
		/// </summary>
		/// <param name="arg">Instance to negate.</param>
		/// <unmanaged>rayaa3PetraMinus</unmanaged>
		public static Ray3 operator -(Ray3 arg)
		{
			// The origin stays and only the direction is reversed. A null argument throws
			// NullReferenceException.
			return new Ray3(arg.origin_, -arg.direction_);
		}

		/// <summary>
		/// Negation method.
		/// </summary>
		/// <param name="arg">Instance to negate.</param>
		/// <unmanaged>rayaa3PetraNegate</unmanaged>
		public static Ray3 Negate(Ray3 arg)
		{
			// Gives the same result as unary minus, including the exception for null.
			return -arg;
		}

		/// <summary>
		/// Test whether the Ray3 instance equals an other object.
		/// </summary>
		/// <param name="obj">The object to test equality with.</param>
		/// <returns>true iff the other object is an equal Ray3, with bitwise equality.</returns>
		/// <remarks>
		/// Created: 2004-10-22.
		/// </remarks>
		public override bool Equals(object obj)
		{
			// Exact comparison through the tolerant overload with epsilon 0. Under its NaN rules,
			// a ray with some but not all NaN components equals nothing.
			if (obj is Ray3 ray3)
			{
				return this.Equals(ray3, 0);
			}

			// obj is not a Ray3 here, so reference equality is false, also for null.
			return base.Equals(obj);
		}

		// inherited documentation
		/// <summary>
		/// HashCode implementation.
		/// </summary>
		/// <returns>HashCode which is the value of the Origin XOR the value of Direction.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Done because in some modules we still use .Net 2.0. And Delphi")]
		public override int GetHashCode()
		{
			// Rays that compare equal must hash equally. Any change to the compared components
			// must be mirrored here.
			return this.origin_.GetHashCode() ^ this.direction_.GetHashCode();
		}

		/// <summary>
		/// Convert the Ray3 instance into a human-readable string.
		/// </summary>
		/// <returns>The human-readable string.</returns>
		/// <remarks>
		/// Created: 2004-10-22.
		/// </remarks>
		public override string ToString()
		{
			// Invariant culture makes the text independent of the current culture. The output is
			// origin, " o--> ", direction.
			return string.Format(CultureInfo.InvariantCulture, "{0} o--> {1}",this.origin_, this.direction_);
		}

		/// <summary>
		/// Cast to Line3.
		/// </summary>
		/// <param name="arg">instance to cast.</param>
		/// <unmanaged>rayaa3PetraOpToLine3</unmanaged>
		[SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "It actually is an operator, we use it like that in our code")]
		public static explicit operator Line3(Ray3 arg)
		{
			// The resulting line has the ray's direction but no start point. The origin is only a
			// point on it.
			return new Line3(arg.Origin, arg.Direction);
		}

		/// <summary>
		/// Null test.
		/// </summary>
		/// <param name="obj">An instance of this class.</param>
		/// <returns>True if the input parameter represents the null value.</returns>
		public static bool IsNull(Ray3 obj)
		{
			// null is a valid response

			if (null == obj)
				return true;

			// A single null component makes the whole ray count as null.
			return Point3.IsNull(obj.origin_) || Direction3.IsNull(obj.direction_);
		}

		/// <summary>
		/// Equality method.
		/// </summary>
		/// <param name="other">Other operand.</param>
		/// <param name="epsilon">Engineering tolerance.</param>
		/// <remarks>equality only if segment are pointling in same direction i.e. same begin and same end</remarks>
		/// <unmanaged>rayaa3EqualsWithTolr</unmanaged>
		public bool Equals(Ray3 other, double epsilon)
		{
			// Taken only for a null other, which yields false via Equals(object).
			if ((Ray3)null == other)
				return this.Equals(other);

			// This check comes after the null test, so a null other with a NaN epsilon returns
			// false instead of throwing.
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

			// Possible cases are
			//
			// this.null	other.null		bitwiseEqual = true
			// this.!null	other.null		bitwiseEqual = false
			// this.null	other.!null		bitwiseEqual = false
			// this.!null	other.!null 	must test equality

			// first case, both are snulls

			if (double.IsNaN(this.direction_.X) && double.IsNaN(this.direction_.Y) && double.IsNaN(this.direction_.Z) && double.IsNaN(this.origin_.X) && double.IsNaN(this.origin_.Y) && double.IsNaN(this.origin_.Z) && double.IsNaN(other.direction_.X) && double.IsNaN(other.direction_.Y) && double.IsNaN(other.direction_.Z) && double.IsNaN(other.origin_.X) && double.IsNaN(other.origin_.Y) && double.IsNaN(other.origin_.Z))
				return true;

			// cases 2 and 3, one of the two is null

			if (double.IsNaN(this.direction_.X) || double.IsNaN(this.direction_.Y) || double.IsNaN(this.direction_.Z) || double.IsNaN(this.origin_.X) || double.IsNaN(this.origin_.Y) || double.IsNaN(this.origin_.Z) || double.IsNaN(other.direction_.X) || double.IsNaN(other.direction_.Y) || double.IsNaN(other.direction_.Z) || double.IsNaN(other.origin_.X) || double.IsNaN(other.origin_.Y) || double.IsNaN(other.origin_.Z))
				return false;

			// case 4, none is null

			return this.origin_.Equals(other.origin_, epsilon) && this.direction_.Equals(other.direction_, epsilon);
		}

		/// <summary>
		/// Almost degenerate status test.
		/// </summary>
		/// <param name="epsilon">the precision to use</param>
		/// <remarks>
		/// Created: 23-AUG-2006
		/// </remarks>
		public bool IsAlmostDegenerate(double epsilon)
		{
			// Degeneracy depends on the direction alone. The origin plays no part, and a NaN
			// epsilon throws before Direction3 is asked.
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

			// we check the direction only
			return this.direction_.IsAlmostDegenerate(epsilon);
		}
	}
}
