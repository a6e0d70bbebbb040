using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;
using System;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Represents a three dimensional bounding box.
    /// </summary>
    [Serializable]
    public sealed class Box3
    {
		/// <summary>
		/// Represents a 'null' value, where <c>Min</c> and <c>Max</c> are
		/// <see cref="Point3.Null"/>.
		/// </summary>
        public static readonly Box3 Null = new Box3(Point3.Null, Point3.Null);

        /// <summary>
        /// The constructor sorts each axis on its own, so min holds the smallest X, Y and Z and max
        /// the largest, even when neither input point is that corner.
        /// </summary>
        readonly Point3 min;
        readonly Point3 max;

		/// <summary>
		/// Gets the min corner of the bounding box.
		/// </summary>
		public Point3 Min { get { return min; } }

		/// <summary>
		/// Gets the max corner of the bounding box.
		/// </summary>
		public Point3 Max { get { return max; } }

		/// <summary>
		/// Gets the center of the bounding box.
		/// </summary>
		public Point3 Center { get { return new Point3((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2); } }

        #region Equals Operators
        /// <summary>
        /// Determines whether two <see cref="Box3"/> objects have the 
        /// same value.
        /// </summary>
        /// <remarks>
        /// This implicitly calls the <see cref="Object.Equals(Object)"/> method.
        /// </remarks>
        /// <param name="lhs">
        /// The <see cref="Box3"/> on the left side of the operator.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="Box3"/> on the right side of the operator.
        /// </param>
        /// <returns>
        /// <c>true</c> if <paramref name="lhs"/> is the same instance as or 
        /// equal to <paramref name="rhs"/>; otherwise <c>false</c>. 
        /// </returns>
        public static bool operator ==(Box3 lhs, Box3 rhs)
        {
            // Casting to object avoids recursion into this operator; a null lhs with a non-null
            // rhs gives false, otherwise Equals(object) decides with epsilon 0.
            if ((lhs as object == null) && (rhs as object == null))
				return true;

            if (lhs as object == null)
                return false;

            return object.Equals(lhs, rhs);
        }

        /// <summary>
        /// Determines whether two <see cref="Box3"/> objects have 
        /// different values.
        /// </summary>
        /// <remarks>
        /// This implicitly calls the <see cref="Object.Equals(Object)"/> method.
        /// </remarks>
        /// <param name="lhs">
        /// The <see cref="Box3"/> on the left side of the operator.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="Box3"/> on the right side of the operator.
        /// </param>
        /// <returns>
        /// <c>true</c> if <paramref name="lhs"/> is not the same instance as or 
        /// different from <paramref name="rhs"/>; otherwise <c>false</c>. 
        /// </returns>
        public static bool operator !=(Box3 lhs, Box3 rhs)
        {
            return !(lhs == rhs);
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Box3"/> class from two opposite corner points.
        /// </summary>
        /// <param name="corner">The corner.</param>
        /// <param name="oppositeCorner">The opposite corner.</param>
        public Box3(Point3 corner, Point3 oppositeCorner)
        {
			// Both corners are checked for null before their coordinates are read.
			ArgumentValidation.CheckForNullReference(corner, "firstCorner");
			ArgumentValidation.CheckForNullReference(oppositeCorner, "secondCorner");

            // Example: (1, 5, 2) and (4, 0, 3) give min (1, 0, 2) and max (4, 5, 3); Length, Width
            // and Height are therefore never negative.
            this.min = new Point3(Math.Min(corner.X, oppositeCorner.X), Math.Min(corner.Y, oppositeCorner.Y), Math.Min(corner.Z, oppositeCorner.Z));
            this.max = new Point3(Math.Max(corner.X, oppositeCorner.X), Math.Max(corner.Y, oppositeCorner.Y), Math.Max(corner.Z, oppositeCorner.Z));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Box3"/> class from two opposite corners coordinates.
        /// </summary>
        /// <param name="firstX">The first x.</param>
        /// <param name="firstY">The first y.</param>
        /// <param name="firstZ">The first z.</param>
        /// <param name="secondX">The second x.</param>
        /// <param name="secondY">The second y.</param>
        /// <param name="secondZ">The second z.</param>
        public Box3(double firstX, double firstY, double firstZ, double secondX, double secondY, double secondZ) : this(new Point3(firstX, firstY, firstZ), new Point3(secondX, secondY, secondZ)) { }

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
				// Exact test on each axis; one flat axis is enough, and since double.Equals treats
				// NaN as equal to NaN, the Null box is degenerate too.
				return (min.X.Equals(max.X) || min.Y.Equals(max.Y) || min.Z.Equals(max.Z));
			}
		}

        /// <summary>
        /// Determines if the box is null.
        /// Checks both Min and Max Point3 are null (or NaN).
        /// This method does not cast the argument to object making
        /// it safer than simply comparing the reference.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Returns true if box is null.</returns>
        public static bool IsNull(Box3 obj)
        {
            // Any one NaN coordinate makes the box null; not all six need to be NaN.
            return (obj == null) ||
                   (obj.Min as object == null) || (obj.Max as object == null) ||
                   double.IsNaN(obj.Min.X) || double.IsNaN(obj.Min.Y) ||
                   double.IsNaN(obj.Max.X) || double.IsNaN(obj.Max.Y) ||
                   double.IsNaN(obj.Min.Z) || double.IsNaN(obj.Max.Z);
        }

        /// <summary>
        /// Generates a <see cref="System.String"/> that represents the Min and Max <see cref="Point3 "/>
        /// structure using this format:
        /// {min}{max}
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the <see cref="Point3 "/>
        /// structure.
        /// </returns>
        public override string ToString()
        {
			// No separator is placed between the two corner strings.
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
			// Boxes that are equal only within a nonzero epsilon can produce different hashes.
			return min.GetHashCode() ^ max.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="object "/> is equal to the current <see cref="Box3"/>.
        /// </summary>
        /// <param name="other">The <see cref="object "/> to compare with the current <see cref="Box3"/>.</param>
        /// <returns>
        /// <c>true</c> if [is equal to] [the specified <see cref="Box3"/>]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// This calls <see cref="Box3.Equals(Box3, double)"/> with an <c>epsilon</c> of <c>0.0</c>.
        /// </remarks>
        public override bool Equals(object other)
        {
            Box3 box = other as Box3;
            if (box as object != null)
                return Equals(box, 0);

            // Non-Box3 arguments, including null, fall back to reference equality and so compare
            // false.
            return base.Equals(other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Box3"/> is equal to the current <see cref="Box3"/>.
        /// </summary>
        /// <param name="other">The <see cref="Box3"/> to compare with the current <see cref="Box3"/>.</param>
		/// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if [is equal to] [the specified <see cref="Box3"/>]; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Box3 other, double epsilon)
        {
			//  If parameter is null return false.
            if (other as object == null)
                return base.Equals(other);

            // A null other returns before this check, so a NaN epsilon with a null other does not
            // throw.
            if (double.IsNaN(epsilon))
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// Check for Null
			if (double.IsNaN(min.X) &&
				double.IsNaN(min.Y) &&
				double.IsNaN(min.Z) &&
				double.IsNaN(max.X) &&
				double.IsNaN(max.Y) &&
				double.IsNaN(max.Z) &&
				double.IsNaN(other.min.X) &&
				double.IsNaN(other.min.Y) &&
				double.IsNaN(other.min.Z) &&
				double.IsNaN(other.max.X) &&
				double.IsNaN(other.max.Y) &&
				double.IsNaN(other.max.Z))
				return true;

			// A box with some but not all coordinates NaN matches nothing, itself included; only
			// fully NaN boxes match each other.
			if (double.IsNaN(min.X) ||
				double.IsNaN(min.Y) ||
				double.IsNaN(min.Z) ||
				double.IsNaN(max.X) ||
				double.IsNaN(max.Y) ||
				double.IsNaN(max.Z) ||
				double.IsNaN(other.min.X) ||
				double.IsNaN(other.min.Y) ||
				double.IsNaN(other.min.Z) ||
				double.IsNaN(other.max.X) ||
				double.IsNaN(other.max.Y) ||
				double.IsNaN(other.max.Z))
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
			// Any axis within epsilon of zero extent counts, so a flat rectangle lying in 3D space
			// is almost degenerate.
			return Algorithm.AlmostEqual(min.X, max.X, epsilon) || Algorithm.AlmostEqual(min.Y, max.Y, epsilon) || Algorithm.AlmostEqual(min.Z, max.Z, epsilon);
        }

		/// <summary>
		/// Gets the length (X) of the box.
		/// </summary>
		public double Length { get { return Max.X - Min.X; } }

		/// <summary>
		/// Gets the width (Y) of the box.
		/// </summary>
		public double Width { get { return Max.Y - Min.Y; } }

		/// <summary>
		/// Gets the height (Z) of the box.
		/// </summary>
		public double Height { get { return Max.Z - Min.Z; } }

		/// <summary>
		/// Gets the diagonal (norm of [Max - Min]).
		/// </summary>
		public double Diagonal { get { return Point3Extensions.Distance(Min, Max); } }
    }
}
