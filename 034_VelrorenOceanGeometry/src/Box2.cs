using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;
using System;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Represents a two dimensional bounding box.
	/// </summary>
	[Serializable]
	public sealed class Box2
	{
		/// <summary>
		/// Represents a 'null' value, where <c>Min</c> and <c>Max</c> are 
		/// <see cref="Point2.Null"/>.
		/// </summary>
		public static readonly Box2 Null = new Box2(Point2.Null, Point2.Null);

		/// <summary>
		/// Set only by the constructor, which orders the corners so that min is never greater than
		/// max on either axis unless a coordinate is NaN.
		/// </summary>
		readonly Point2 min;
		readonly Point2 max;

		/// <summary>
		/// Gets the min corner of the bounding box.
		/// </summary>
		public Point2 Min { get { return min; } }

		/// <summary>
		/// Gets the max corner of the bounding box.
		/// </summary>
		public Point2 Max { get { return max; } }

		/// <summary>
		/// Gets the center of the bounding box.
		/// </summary>
		public Point2 Center { get { return new Point2((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2); } }

		#region Eqals Operators
		/// <summary>
		/// Determines whether two <see cref="Box2"/> objects have the 
		/// same value.
		/// </summary>
		/// <remarks>
		/// This implicitly calls the <see cref="Object.Equals(Object)"/> method.
		/// </remarks>
		/// <param name="lhs">
		/// The <see cref="Box2"/> on the left side of the operator.
		/// </param>
		/// <param name="rhs">
		/// The <see cref="Box2"/> on the right side of the operator.
		/// </param>
		/// <returns>
		/// <c>true</c> if <paramref name="lhs"/> is the same instance as or 
		/// equal to <paramref name="rhs"/>; otherwise <c>false</c>. 
		/// </returns>
		public static bool operator ==(Box2 lhs, Box2 rhs)
		{
			// Object casts keep the null tests out of this operator; the final call reaches
			// Equals(object), so the comparison uses epsilon 0.
			if ((lhs as object == null) && (rhs as object == null))
				return true;

			if (lhs as object == null)
				return false;

			return object.Equals(lhs, rhs);
		}

		/// <summary>
		/// Determines whether two <see cref="Box2"/> objects have 
		/// different values.
		/// </summary>
		/// <remarks>
		/// This implicitly calls the <see cref="Object.Equals(Object)"/> method.
		/// </remarks>
		/// <param name="lhs">
		/// The <see cref="Box2"/> on the left side of the operator.
		/// </param>
		/// <param name="rhs">
		/// The <see cref="Box2"/> on the right side of the operator.
		/// </param>
		/// <returns>
		/// <c>true</c> if <paramref name="lhs"/> is not the same instance as or 
		/// different from <paramref name="rhs"/>; otherwise <c>false</c>. 
		/// </returns>
		public static bool operator !=(Box2 lhs, Box2 rhs)
		{
			return !(lhs == rhs);
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Box2"/> class from two opposite corner points.
		/// </summary>
		/// <param name="corner">The corner.</param>
		/// <param name="oppositeCorner">The opposite corner.</param>
		public Box2(Point2 corner, Point2 oppositeCorner)
		{
			// Null corners are rejected before any coordinate is read.
			ArgumentValidation.CheckForNullReference(corner, "firstCorner");
			ArgumentValidation.CheckForNullReference(oppositeCorner, "secondCorner");

			// Corners may come in any order; e.g. (3, 1) and (0, 5) give min (0, 1) and max (3,
			// 5), so Width, Height and Area are never negative.
			this.min = new Point2(Math.Min(corner.X, oppositeCorner.X), Math.Min(corner.Y, oppositeCorner.Y));
			this.max = new Point2(Math.Max(corner.X, oppositeCorner.X), Math.Max(corner.Y, oppositeCorner.Y));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Box2"/> class from two opposite corner points coordinate.
		/// </summary>
		/// <param name="x0">x coordinate of the first point.</param>
		/// <param name="y0">y coordinate of the first point.</param>
		/// <param name="x1">x coordinate of the second point.</param>
		/// <param name="y1">y coordinate of the second point.</param>
		public Box2(double x0, double y0, double x1, double y1) : this(new Point2(x0, y0), new Point2(x1, y1)) { }

		/// <summary>
		/// Determines if the box is null.
		/// Checks both Min and Max Point2 are null (or NaN).
		/// This method does not cast the argument to object making
		/// it safer than simply comparing the reference.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>Returns true if box is null.</returns>
		public static bool IsNull(Box2 obj)
		{
			// Null if any single coordinate is NaN, not only when all are; obj == null goes
			// through the operator, which handles a null obj.
			return (obj == null) ||
				   (obj.Min as object == null) || (obj.Max as object == null) ||
				   double.IsNaN(obj.Min.X) || double.IsNaN(obj.Min.Y) ||
				   double.IsNaN(obj.Max.X) || double.IsNaN(obj.Max.Y);
		}

		/// <summary>
		/// Determines whether [is degenerate].
		/// </summary>
		/// <returns>
		/// <c>true</c> if [is degenerate] [the specified epsilon]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsDegenerate
		{
			get
			{
				// Exact test on each axis; double.Equals treats NaN as equal to NaN, so the Null
				// box counts as degenerate.
				return (min.X.Equals(max.X) || min.Y.Equals(max.Y));
			}
		}

		/// <summary>
		/// Generates a <see cref="System.String"/> that represents the Min and Max <see cref="Point2 "/>
		/// structure using this format:
		/// {min}{max}
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the <see cref="Point2 "/>
		/// structure.
		/// </returns>
		public override string ToString()
		{
			// The min text is followed directly by the max text, with no separator.
			return min + max.ToString();
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// The hash code.
		/// </returns>
		public override int GetHashCode()
		{
			// Boxes equal only within a nonzero epsilon can still hash differently.
			return min.GetHashCode() ^ max.GetHashCode();
		}

		///  <summary>
		///  Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Box2"/>.
		///  </summary>
		///  <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Box2"/>.</param>
		///  <returns>
		///  <c>true</c> if [is equal to] [the specified <see cref="Box2"/>]; otherwise, <c>false</c>.
		///  </returns>
		///  <remarks>
		///  This calls <see cref="Box2.Equals(Box2,double)"/> with an <c>epsilon</c> of <c>0.0</c>.
		///  </remarks>
		public override bool Equals(object obj)
		{
			Box2 box = obj as Box2;
			if (box as object != null)
				return Equals(box, 0);

			return base.Equals(obj);
		}

		///  <summary>
		///  Determines whether the specified <see cref="Box2"/> is equal to the current <see cref="Box2"/>.
		///  </summary>
		///  <param name="other">The <see cref="Box2"/> to compare with the current <see cref="Box2"/>.</param>
		///  <param name="epsilon">The epsilon.</param>
		///  <returns>
		///  <c>true</c> if [is equal to] [the specified <see cref="Box2"/>]; otherwise, <c>false</c>.
		///  </returns>
		public bool Equals(Box2 other, double epsilon)
		{
			//  If parameter is null return false.
			if (other as object == null)
				return base.Equals(other);

			// Checked after the null test, so a null other returns false whatever the epsilon.
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// Check for Null
			if (double.IsNaN(min.X) &&
					double.IsNaN(min.Y) &&
					double.IsNaN(max.X) &&
					double.IsNaN(max.Y) &&
					double.IsNaN(other.min.X) &&
					double.IsNaN(other.min.Y) &&
					double.IsNaN(other.max.X) &&
					double.IsNaN(other.max.Y))
				return true;

			// A box with only some NaN coordinates equals no box, not even itself; only fully NaN
			// boxes match each other.
			if (double.IsNaN(min.X) ||
					double.IsNaN(min.Y) ||
					double.IsNaN(max.X) ||
					double.IsNaN(max.Y) ||
					double.IsNaN(other.min.X) ||
					double.IsNaN(other.min.Y) ||
					double.IsNaN(other.max.X) ||
					double.IsNaN(other.max.Y))
				return false;

			//compare values
			return min.Equals(other.min, epsilon) && max.Equals(other.max, epsilon);
		}

		/// <summary>
		/// Determines if the two corners of the box are identical withing an epsilon value.
		/// </summary>
		/// <param name="epsilon">The epsilon.</param>
		public bool IsAlmostDegenerate(double epsilon)
		{
			// True when either side is within epsilon of zero length; being flat on one axis is
			// enough.
			return Algorithm.AlmostEqual(min.X, max.X, epsilon) || Algorithm.AlmostEqual(min.Y, max.Y, epsilon);
		}

		/// <summary>
		/// Gets the width (X) of the box.
		/// </summary>
		public double Width { get { return Max.X - Min.X; } }

		/// <summary>
		/// Gets the height (Y) of the box.
		/// </summary>
		public double Height { get { return Max.Y - Min.Y; } }

		/// <summary>
		/// Gets the diagonal (norm of (Max - Min)).
		/// </summary>
		public double Diagonal { get { return Point2Extensions.Distance(Min, Max); } }

		/// <summary>
		/// Gets the area of the box.
		/// </summary>
		public double Area { get { return Width * Height; } }
	}
}
