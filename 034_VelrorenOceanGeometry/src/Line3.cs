using System;
using System.Globalization;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Infinite Line in 3 dimensional Euclidean space. 
	/// It is represented by a point and a direction.
	/// All measurements are done in the internal unit.
	/// </summary>
	[Serializable]
	public sealed class Line3
	{
		/// <summary>
		/// A Line3 which is null.
		/// </summary>
		public static readonly Line3 Null = new Line3(Point3.Null, Direction3.Null);
		private readonly Point3 /*!*/point_;
		private readonly Direction3 /*!*/direction_;

		/// <summary>
		/// Constructor for a 3d line based on a point and a direction.
		/// </summary>
		/// <param name="point">Reference point.</param>
		/// <param name="direction">Line Direction. If the direction is degenerate, the whole line is also declared as degenerate.</param>
		public Line3(Point3 /*!*/point, Direction3 /*!*/direction)
		{
			// Null arguments are replaced by the Null sentinels, so the fields are never null
			// references and members can read them without a null check.
			this.point_ = (((object)point == null)) ? (Point3.Null) : (point);
			this.direction_ = (((object)direction == null)) ? (Direction3.Null) : (direction);
		}

		/// <summary>
		/// Constructor for a 3d line determined by 2 points. The line will include them.
		/// </summary>
		/// <param name="point0">Reference point.</param>
		/// <param name="point1">Second point. If the second point is equal to the first point, the line is declared as degenerate.</param>
		public Line3(Point3 /*!*/point0, Point3 /*!*/point1) : this(point0, new Direction3(point1 - point0))
		{}

		/// <summary>
		/// Constructor for a 3d line from another line.
		/// </summary>
		/// <param name="input">The input line.</param>
		public Line3(Line3 /*!*/input)
			: this(input.point_, input.direction_)
		{}

		/// <summary>
		/// Constructor for a 3d line from a segment.
		/// The line will include the extremities of the segment.
		/// </summary>
		/// <param name="segment">The input segment.</param>
		public Line3(Segment3 /*!*/segment)
			: this(segment.Begin, segment.End)
		{}

		/// <summary>
		/// Constructor for a 3d line from a ray.
		/// The line will pass through the origin of the ray.
		/// </summary>
		/// <param name="ray">The input ray.</param>
		public Line3(Ray3 /*!*/ray)
			: this(ray.Origin, ray.Direction)
		{}

		/// <summary>
		/// Constructor for a 3d line based on a point and a vector.
		/// </summary>
		/// <param name="point">Reference point.</param>
		/// <param name="vector">Vector giving the line direction.</param>
		public Line3(Point3 /*!*/point, Vector3 /*!*/vector) : this(point, new Direction3(vector))
		{}

		/// <summary>
		/// Constructor for a 3d line based on 2 points.
		/// </summary>
		/// <param name="x0">x coordinate of reference point in default unit.</param>
		/// <param name="y0">y coordinate of reference point in default unit.</param>
		/// <param name="z0">z coordinate of reference point in default unit.</param>
		/// <param name="x1">x coordinate of second point in default unit.</param>
		/// <param name="y1">y coordinate of second point in default unit.</param>
		/// <param name="z1">z coordinate of second point in default unit.</param>
		public Line3 (double x0, double y0, double z0, double x1, double y1, double z1) : this (new Point3(x0, y0, z0), new Point3 (x1, y1, z1))
		{}

		/// <summary>
		/// Property getting the direction of this line.
		/// </summary>
		public Direction3 LineDirection
		{
			get { return direction_; }
		}

		/// <summary>
		/// Property getting a Point3 used to define this line.
		/// </summary>
		public Point3 DefinitionPoint
		{
			get { return point_; }
		}

		/// <summary>
		/// Returns true if this line is degenerate.
		/// A degenerate line has a zero-length direction.
		/// </summary>
		public bool IsDegenerate
		{
			// Exact comparison against the zero direction. IsAlmostDegenerate is the version with
			// a tolerance.
			get { return (direction_ == Direction3.Zero); }
		}

		/// <summary>
		/// Equality operator. 
		/// Checks the reference point and the direction.
		/// The lines may be null.
		/// </summary>
		/// <param name="lhs">first line</param>
		/// <param name="rhs">second line</param>
		public static bool operator ==(Line3 lhs, Line3 rhs)
		{
			// Only lhs needs an explicit check: static object.Equals returns true for the same
			// reference, false when either side is null, and otherwise calls lhs.Equals(rhs).
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}
			if ((object)lhs == null)
			{
				return false;
			}
			return object.Equals(lhs, rhs);
		}

		/// <summary>
		/// Inequality operator. 
		/// Checks the reference point and the direction.
		/// The lines may be null.
		/// </summary>
		/// <param name="lhs">first line</param>
		/// <param name="rhs">second line</param>
		public static bool operator !=(Line3 lhs, Line3 rhs)
		{
			// Defined through == so that the two operators always agree.
			return !(lhs == rhs);
		}

		/// <summary>
		/// Returns a line with the same reference point but a mirrored direction. Therefore, a point belonging to the input line will also belong to the output line.
		/// </summary>
		/// <param name="arg">The input line.</param>
		public static Line3 operator -(Line3 /*!*/arg)
		{
			// Only the direction is negated. The definition point is kept, so the new line covers
			// the same points.
			return new Line3(arg.point_, -arg.direction_);
		}

		/// <summary>
		/// Method returning a line with the same reference point but a mirrored direction. Therefore, a point belonging to the input line will also belong to the output line.
		/// </summary>
		/// <param name="arg">The input line.</param>
		public static Line3 Negate(Line3 /*!*/arg)
		{
			return -arg;
		}

		/// <summary>
		/// Returns true if this Line3 equals to the input Line3.
		/// This method does the comparison with an epsilon of zero.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The as cast yields null both for a null obj and for a non-Line3 obj. These fall back
			// to reference equality, which is false for them.
			Line3 lineObj = obj as Line3;
			if ((object)lineObj != null)
			{
				// An epsilon of zero makes this exact comparison, but it still goes through the
				// degenerate and containment rules below.
				return Equals(lineObj, 0);
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// Returns a hashing number specific to this Line3.
		/// </summary>
		public override int GetHashCode()
		{
			return direction_.GetHashCode();
		}

		/// <summary>
		/// Returns a string describing the coordinates of the reference point and the direction of this line in its internal unit.
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "P={0} D={1}", point_, direction_);
		}

		/// <summary>
		/// Method returning true if input Line3 is null.
		/// </summary>
		public static bool IsNull(Line3 obj)
		{
			// True for a null reference and also when either component is its Null sentinel, so
			// Line3.Null and any line built from null arguments report true.
			return (((object)obj == null) || (Point3.IsNull(obj.point_)) || (Direction3.IsNull(obj.direction_)));
		}

		/// <summary>
		/// Method returning true if both lines are equal within a tolerance.
		/// </summary>
		/// <param name="other">The other line.</param>
		/// <param name="epsilon">The tolerance.</param>
		public bool Equals(Line3 other, double epsilon)
		{
			if ((object)other == null)
			{
				return base.Equals(other);
			}
			// A null other returns false before epsilon is validated, so a NaN epsilon only throws
			// when there is a line to compare.
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}

			// Two lines whose twelve coordinates are all NaN count as equal, although NaN never
			// equals NaN in plain double comparison.
			if ( ( double.IsNaN( direction_.X ) ) &&
			     ( double.IsNaN( direction_.Y ) ) &&
			     ( double.IsNaN( direction_.Z ) ) &&
			     ( double.IsNaN( point_.X ) ) &&
			     ( double.IsNaN( point_.Y ) ) &&
			     ( double.IsNaN( point_.Z ) ) &&
			     ( double.IsNaN( other.direction_.X ) ) &&
			     ( double.IsNaN( other.direction_.Y ) ) &&
			     ( double.IsNaN( other.direction_.Z ) ) &&
			     ( double.IsNaN( other.point_.X ) ) &&
			     ( double.IsNaN( other.point_.Y ) ) &&
			     ( double.IsNaN( other.point_.Z ) ) )
			{
				return true;
			} 
			else if ( ( double.IsNaN( direction_.X ) ) ||
			          ( double.IsNaN( direction_.Y ) ) ||
			          ( double.IsNaN( direction_.Z ) ) ||
			          ( double.IsNaN( point_.X ) ) ||
			          ( double.IsNaN( point_.Y ) ) ||
			          ( double.IsNaN( point_.Z ) ) ||
			          ( double.IsNaN( other.direction_.X ) ) ||
			          ( double.IsNaN( other.direction_.Y ) ) ||
			          ( double.IsNaN( other.direction_.Z ) ) ||
			          ( double.IsNaN( other.point_.X ) ) ||
			          ( double.IsNaN( other.point_.Y ) ) ||
			          ( double.IsNaN( other.point_.Z ) ) )
			{
				return false;
			}

			bool eq = false;
			if ((Line3)null != other)
			{
				// When both directions are near zero they carry no orientation, so only the
				// definition points are compared, with the same epsilon.
				if (this.IsAlmostDegenerate(epsilon) && other.IsAlmostDegenerate(epsilon))
				{
					eq = this.point_.Equals(other.point_, epsilon);
				}
				else
				{
					// The definition points are not compared directly here. The result comes from
					// Line3Extensions.Contains for the other line's definition point, with the
					// same epsilon.
					if (this.direction_.Equals(other.direction_, epsilon))
					{
						return Line3Extensions.Contains(this, other.DefinitionPoint, epsilon);
					}
				}
			}
			// Reached with false when the directions differ beyond epsilon.
			return eq;
		}

		/// <summary>
		/// Method returning true if this line is almost degenerate given an epsilon.
		/// A degenerate line has a zero-length direction.
		/// </summary>
		public bool IsAlmostDegenerate(double epsilon)
		{
			return direction_.Equals(Direction3.Zero, epsilon);
		}
	}
}
