namespace Velroren.Ocean.Geometry
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;

	using Velroren.Ocean.Basics;

	/// <summary>
	/// Two-dimensional segment class.
	/// </summary>
	/// <remarks>
	/// Created: 10-AUG-2004
	/// </remarks>
	/// <unmanaged>SegmentAA2</unmanaged>
	[Serializable]
	sealed public class Segment2
	{
		/// <summary>
		/// Vector, Direction, Length, Slope and MidPoint are recomputed from these two points on
		/// every call. For example, (1,1) to (3,5) gives Vector (2,4), Slope 2 and MidPoint (2,3).
		/// A vertical segment gives an infinite Slope, and a degenerate one gives NaN. MidPoint
		/// adds the coordinates before halving, so a sum past double.MaxValue becomes infinity.
		/// </summary>
		private readonly Point2 begin_;
		private readonly Point2 end_;

		/// <summary>
		/// Generates an instance of the Segment2 class.
		/// </summary>
		/// <param name="begin">First Point2 instance.</param>
		/// <param name="end">Second Point2 instance.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2Constructpoints2</unmanaged>
		public Segment2(Point2 begin, Point2 end)
		{
			// The ends are kept in the given order, and that order decides Vector, Direction and
			// equality. The direction-and-length constructor scales the normalized vector, so a
			// negative length puts end behind begin.
			this.begin_ = begin;
			this.end_ = end;
		}

		/// <summary>
		/// Generates an instance of the Segment2 class.
		/// </summary>
		/// <param name="begin">Point defining the origin of the Segment2.</param>
		/// <param name="vector">Vector defining the Segment2.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2Constructpoint2vector2</unmanaged>
		public Segment2(Point2 begin, Vector2 vector) : this(begin, begin + vector) {}

		/// <summary>
		/// Generates an instance of the Segment2 class.
		/// </summary>
		/// <param name="begin">First Point2 of the Segment2.</param>
		/// <param name="direction">Segment2 direction.</param>
		/// <param name="length">Segment2 length.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2Constructpoint2Direction2length</unmanaged>
		public Segment2(Point2 begin, Direction2 direction, double length) : this(begin, direction.NormalizedVector * length) {}

		/// <summary>
		/// Generates an instance of the Segment2 class.
		/// </summary>
		/// <param name="input">The other instance of the Segment2 class.</param>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2Constructcopy</unmanaged>
		public Segment2(Segment2 input) : this(input.begin_, input.end_) {}

		/// <summary>
		/// Gets the first extremity of the current instance of the Segment2 class.
		/// </summary>
		/// <unmanaged>segmentaa2Begin</unmanaged>
		public Point2 Begin => this.begin_;

		/// <summary>
		/// Gets the second extremity of the current instance of the Segment2 class.
		/// </summary>
		/// <unmanaged>segmentaa2End</unmanaged>
		public Point2 End => this.end_;

		/// <summary>
		/// Gets the vector defining the current instance of the Segment2 class.
		/// </summary>
		/// <unmanaged>segmentaa2Vector</unmanaged>
		public Vector2 Vector => this.end_ - this.begin_;

		/// <summary>
		/// Gets the direction of the current instance of the Segment2 class.
		/// </summary>
		/// <unmanaged>segmentaa2Direction</unmanaged>
		public Direction2 Direction => (Direction2)(this.end_ - this.begin_);

		/// <summary>
		/// Gets the length of the current instance of the Segment2 class.
		/// </summary>
		/// <unmanaged>segmentaa2Length</unmanaged>
		public double Length => this.Vector.Norm;

		/// <summary>
		/// Gets the slope of the current instance of the Segment2 class.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2slope</unmanaged>
		public double Slope => (this.end_.Y - this.begin_.Y) / (this.end_.X - this.begin_.X);

		/// <summary>
		/// Gets a value that indicate whether the current instance of the Segment2 class is degenerate or not.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2IsDegenerate</unmanaged>
		public bool IsDegenerate => this.begin_ == this.end_;

		/// <summary>
		/// Gets the mid point.
		/// </summary>
		/// <unmanaged>segmentaa2MidPoint</unmanaged>
		public Point2 MidPoint => new Point2((this.Begin.X + this.End.X) / 2.0, (this.Begin.Y + this.End.Y) / 2.0);

		/// <summary>
		/// Null Segment2.
		/// </summary>
		/// <remarks>
		/// Created: 10-AUG-2004
		/// </remarks>
		/// <unmanaged>segmentaa2nullRef</unmanaged>
		public static readonly Segment2 Null = new Segment2(Point2.Null, Point2.Null);

		/// <summary>
		/// Equality operator.
		/// </summary>
		/// <param name="lhs">Left-hand side operand.</param>
		/// <param name="rhs">Right-hand side operand.</param>
		public static bool operator ==(Segment2 lhs, Segment2 rhs)
		{
			// Two null references are equal, so absent segments compare without throwing.
			if (lhs is null && rhs is null)
				return true;

			// Null on the left only. A null right side is handled by Object.Equals, which returns
			// false.
			if (lhs is null)
				return false;

			// The same reference is equal before Equals(object) is called, so a segment always
			// equals itself.
			return Object.Equals(lhs, rhs);
		}

		/// <summary>
		/// InEquality operator.
		/// </summary>
		/// <param name="lhs">Left-hand side operand.</param>
		/// <param name="rhs">Right-hand side operand.</param>
		public static bool operator !=(Segment2 lhs, Segment2 rhs)
		{
			// Defined through == so both operators always agree.
			return !(lhs == rhs);
		}

		/// <summary>
		/// Negation operator.
		/// </summary>
		/// <param name="arg">Instance to negate.</param>
		public static Segment2 operator -(Segment2 arg)
		{
			// Swapping the ends reverses Vector and Direction but leaves MidPoint and Length as
			// they were. A null argument throws NullReferenceException.
			return new Segment2(arg.end_, arg.begin_);
		}

		/// <summary>
		/// Negation method.
		/// </summary>
		/// <param name="arg">Instance to negate.</param>
		public static Segment2 Negate(Segment2 arg)
		{
			// Same result as unary minus, exception on null included.
			return -arg;
		}

		/// <summary>
		/// Test whether the Segment2 instance equals an other object.
		/// </summary>
		/// <param name="obj">The object to test equality with.</param>
		/// <returns>true iff the other object is an equal Segment2, with bitwise equality.</returns>
		/// <remarks>
		/// Created: 2004-10-22.
		/// </remarks>
		public override bool Equals(object obj)
		{
			bool isEqual = false;

			if (obj is Segment2 segment2)
			{
				// Exact comparison of both ends in order, so a segment and its reverse are
				// unequal.
				isEqual = this.begin_ == segment2.begin_ &&
					this.end_ == segment2.end_;
			}

			// Stays false for null and for any object that is not a Segment2.
			return isEqual;
		}

		// inherited documentation
		/// <summary>
		/// HashCode implementation.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Done because in some modules we still use .Net 2.0. And Delphi")]
		public override int GetHashCode()
		{
			// Both endpoints feed the hash, matching the two fields Equals compares.
			return Algorithm.Hasher(this.begin_.GetHashCode(),this.end_.GetHashCode());
		}

		/// <summary>
		/// Convert the Segment2 instance into a human-readable string.
		/// </summary>
		/// <returns>The human-readable string.</returns>
		/// <remarks>
		/// Created: 2004-10-22.
		/// </remarks>
		public override string ToString()
		{
			// Invariant culture keeps the text independent of the current culture. The output is
			// begin, " o--o ", end.
			return string.Format(CultureInfo.InvariantCulture, "{0} o--o {1}", this.begin_, this.end_);
		}

		/// <summary>
		/// Cast to Line2.
		/// </summary>
		/// <param name="arg">instance to cast.</param>
		[SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "It actually is an operator, we use it like that in our code")]
		public static implicit operator Line2(Segment2 arg)
		{
			// The line runs through both ends and beyond them, so the segment's extent is lost.
			return new Line2(arg.Begin, arg.End);
		}

		/// <summary>
		/// Null test.
		/// </summary>
		/// <param name="obj">An instance of this class.</param>
		/// <returns>True if the input parameter represents the null value.</returns>
		public static bool IsNull(Segment2 obj)
		{
			// null is a valid response

			if (null == obj)
				return true;

			// One null end is enough for the whole segment to count as null.
			return Point2.IsNull(obj.begin_) || Point2.IsNull(obj.end_);
		}

		/// <summary>
		/// Equality method.
		/// </summary>
		/// <param name="other">Other operand.</param>
		/// <param name="epsilon">Engineering tolerance.</param>
		/// <remarks>equality only if segment are pointling in same direction i.e. same begin and same end</remarks>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done because in some modules we still use .Net 2.0. And Delphi")]
		public bool Equals(Segment2 other, double epsilon)
		{
			// Only a null other reaches this, and the reference comparison with null is false.
			// Because it comes before the epsilon check, a NaN epsilon does not throw here.
			if ((Segment2)null == other)
				return base.Equals(other);

			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

			// Possible cases are
			//
			// this.null	other.null		bitwiseEqual = true
			// this.!null	other.null		bitwiseEqual = false
			// this.null	other.!null		bitwiseEqual = false
			// this.!null	other.!null 	must test equality

			// first case, both are snulls

			if (double.IsNaN(this.begin_.X) && double.IsNaN(this.begin_.Y) && double.IsNaN(this.end_.X) && double.IsNaN(this.end_.Y) && double.IsNaN(other.begin_.X) && double.IsNaN(other.begin_.Y) && double.IsNaN(other.end_.X) && double.IsNaN(other.end_.Y))
				return true;

			// cases 2 and 3, one of the two is null

			if (double.IsNaN(this.begin_.X) || double.IsNaN(this.begin_.Y) || double.IsNaN(this.end_.X) || double.IsNaN(this.end_.Y) || double.IsNaN(other.begin_.X) || double.IsNaN(other.begin_.Y) || double.IsNaN(other.end_.X) || double.IsNaN(other.end_.Y))
				return false;

			bool isEqual = false;

			if ((Segment2)null != other)
			{
				// Begin is matched with begin and end with end, under the same epsilon. A reversed
				// segment therefore never matches, even within tolerance.
				isEqual = this.begin_.Equals(other.begin_, epsilon) &&
					this.end_.Equals(other.end_, epsilon);
			}

			return isEqual;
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
			// Each axis is compared on its own with epsilon, and both must pass. A NaN epsilon
			// throws first.
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

			// a segment is degenerate when xa equal xb and ya equal yb
			return Algorithm.AlmostEqual(this.begin_.X, this.end_.X, epsilon) && Algorithm.AlmostEqual(this.begin_.Y, this.end_.Y, epsilon);
		}
	}
}
