namespace Velroren.Ocean.Geometry
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;

	using Velroren.Ocean.Basics;

	/// <summary>
	/// Represents a mathematical ray.
	/// </summary>
	/// <remarks>
	/// Created: 10-AUG-2004
	/// </remarks>
	/// <unmanaged>RayAA2</unmanaged>
	[Serializable]
	sealed public class Ray2
	{
		/// <summary>
		/// Both fields are readonly and nothing reassigns them, so a Ray2 never changes after
		/// construction and instances can be shared.
		/// </summary>
		private readonly Point2 origin_;
		private readonly Direction2 direction_;

		/// <summary>
		/// Generates an instance of the Ray2 class.
		/// </summary>
		/// <param name="origin">The ray origin point.</param>
		/// <param name="direction">The ray direction.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>rayaa2Construct</unmanaged>
		public Ray2(Point2 origin, Direction2 direction)
		{
			// Stored without checks. A zero or null direction is accepted and only shows through
			// IsDegenerate, IsNull or IsAlmostDegenerate.
			this.origin_ = origin;
			this.direction_ = direction;
		}

		/// <summary>
		/// method to construct a ray
		/// </summary>
		/// <param name="origin">origin</param>
		/// <param name="point">point</param>
		/// <remarks>
		/// Fact - Ray2 is constructed using O -> P (origin -> point)
		/// </remarks>
		public Ray2(Point2 origin, Point2 point) : this(origin, new Direction2(point - origin)) {}

		/// <summary>
		/// Generates an instance of the Ray2 class.
		/// </summary>
		/// <param name="input">The other instance of the Ray2 class.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>rayaa2Constructcopy</unmanaged>
		public Ray2(Ray2 input) : this(input.origin_, input.direction_) {}

		/// <summary>
		/// Gets a value that tells whether the current instance of the Ray2 class is degenerate or not.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		public bool IsDegenerate => this.direction_ == Direction2.Zero;

		/// <summary>
		/// Gets the origin point.
		/// </summary>
		/// <unmanaged>rayaa2Origin</unmanaged>
		public Point2 Origin => this.origin_;

		/// <summary>
		/// Gets the ray direction.
		/// </summary>
		/// <unmanaged>rayaa2Direction</unmanaged>
		public Direction2 Direction => this.direction_;

		/// <summary>
		/// Null Ray2.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		public static readonly Ray2 Null = new Ray2(Point2.Null, Direction2.Null);

		/// <summary>
		/// Equality operator.
		/// </summary>
		/// <param name="lhs">Left-hand side operand.</param>
		/// <param name="rhs">Right-hand side operand.</param>
		public static bool operator ==(Ray2 lhs, Ray2 rhs)
		{
			// Two null references count as equal, so comparing two absent rays never throws.
			if (lhs is null && rhs is null)
				return true;

			// A null left side with a non-null right side is unequal. The opposite case reaches
			// Object.Equals, which returns false for a null argument.
			if (lhs is null)
				return false;

			// Object.Equals returns true for the same reference before it calls Equals(object), so
			// a ray always equals itself here, whatever its components hold.
			return Object.Equals(lhs, rhs);
		}

		/// <summary>
		/// InEquality operator.
		/// </summary>
		/// <param name="lhs">Left-hand side operand.</param>
		/// <param name="rhs">Right-hand side operand.</param>
		public static bool operator !=(Ray2 lhs, Ray2 rhs)
		{
			// Defined through == so the two operators can never disagree.
			return !(lhs == rhs);
		}

		/// <summary>
		/// Negation operator.
		/// </summary>
		/// <param name="arg">Instance to negate.</param>
		public static Ray2 operator -(Ray2 arg)
		{
			// Only the direction flips, so the reversed ray keeps its origin. A null argument
			// throws NullReferenceException.
			return new Ray2(arg.origin_, -arg.direction_);
		}

		/// <summary>
		/// Negation method.
		/// </summary>
		/// <param name="arg">Instance to negate.</param>
		public static Ray2 Negate(Ray2 arg)
		{
			// Same result as unary minus, including the exception on a null argument.
			return -arg;
		}

		/// <summary>
		/// Test whether the Ray2 instance equals an other object.
		/// </summary>
		/// <param name="obj">The object to test equality with.</param>
		/// <returns>true iff the other object is an equal Ray2, with bitwise equality.</returns>
		/// <remarks>
		/// Created: 2004-10-22.
		/// </remarks>
		public override bool Equals(object obj)
		{
			// Tolerance 0 makes this the exact form of Equals(Ray2, double), with the same NaN
			// rules. A ray with only some NaN components equals no other ray.
			if (obj is Ray2 ray2)
			{
				return this.Equals(ray2, 0);
			}

			// obj is not a Ray2 here, so the reference comparison gives false, null included.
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
			// Equal rays must give equal hashes. If Equals starts comparing anything else, this
			// has to follow.
			return this.origin_.GetHashCode() ^ this.direction_.GetHashCode();
		}

		/// <summary>
		/// Convert the Ray2 instance into a human-readable string.
		/// </summary>
		/// <returns>The human-readable string.</returns>
		/// <remarks>
		/// Created: 2004-10-22.
		/// </remarks>
		public override string ToString()
		{
			// Invariant culture keeps the output independent of the thread's current culture. The
			// text reads origin, then " o--> ", then direction.
			return string.Format(CultureInfo.InvariantCulture, "{0} o--> {1}", this.origin_, this.direction_);
		}

		/// <summary>
		/// Cast to Line2.
		/// </summary>
		/// <param name="arg">Instance to cast.</param>
		[SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "It actually is an operator, we use it like that in our code")]
		public static explicit operator Line2(Ray2 arg)
		{
			// The line keeps the direction but has no start. The origin becomes just one point on
			// it.
			return new Line2(arg.Origin, arg.Direction);
		}

		/// <summary>
		/// Null test.
		/// </summary>
		/// <param name="obj">An instance of this class.</param>
		/// <returns>True if the input parameter represents the null value.</returns>
		public static bool IsNull(Ray2 obj)
		{
			// null is a valid response

			if (null == obj)
				return true;

			// One null component is enough. A ray need not be wholly null to count as null.
			return Point2.IsNull(obj.origin_) || Direction2.IsNull(obj.direction_);
		}

		/// <summary>
		/// Equality method.
		/// </summary>
		/// <param name="other">Other operand.</param>
		/// <param name="epsilon">Engineering tolerance.</param>
		/// <remarks>
		/// equality only if segment are pointling in same direction i.e. same begin and same end
		/// </remarks>
		public bool Equals(Ray2 other, double epsilon)
		{
			// Reached only when other is null, and then Equals(object) returns false. This happens
			// before the epsilon check, so a NaN epsilon does not throw for a null other.
			if ((Ray2)null == other)
				return this.Equals(other);

			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

			// Possible cases are
			//
			// this.null	other.null		bitwiseEqual = true
			// this.!null	other.null		bitwiseEqual = false
			// this.null	other.!null		bitwiseEqual = false
			// this.!null	other.!null 	must test equality

			// first case, both are snulls

			if (double.IsNaN(this.direction_.X) && double.IsNaN(this.direction_.Y) && double.IsNaN(this.origin_.X) && double.IsNaN(this.origin_.Y) && double.IsNaN(other.direction_.X) && double.IsNaN(other.direction_.Y) && double.IsNaN(other.origin_.X) && double.IsNaN(other.origin_.Y))
				return true;

			// cases 2 and 3, one of the two is null

			if (double.IsNaN(this.direction_.X) || double.IsNaN(this.direction_.Y) || double.IsNaN(this.origin_.X) || double.IsNaN(this.origin_.Y) || double.IsNaN(other.direction_.X) || double.IsNaN(other.direction_.Y) || double.IsNaN(other.origin_.X) || double.IsNaN(other.origin_.Y))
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
			// Only the direction is tested, so the origin never affects the result. A NaN epsilon
			// throws before Direction3 sees it.
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

			// we check the direction only
			return this.direction_.IsAlmostDegenerate(epsilon);
		}
	}
}
