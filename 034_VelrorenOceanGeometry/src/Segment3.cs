using Velroren.Ocean.Basics;
using System;
using System.Globalization;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Gives access to a mathematical 3d segment.
    /// </summary>
    [Serializable]
    public sealed class Segment3
    {
        private readonly Point3 begin_;
        private readonly Point3 end_;

        /// <summary>
        /// Gets a <see cref="Segment3"/> that represents the null value.
        /// </summary>
        /// <remarks> The fields of the returned segment are equal to <see cref="Point3.Null"/>.
        /// </remarks>
        public static readonly Segment3 Null = new Segment3(Point3.Null, Point3.Null);

        /// <summary>
        /// Initializes a new instance of the <see cref="Segment3"/> class
        /// from its begin and end points.
        /// </summary>
        /// <param name="begin">The begin point.</param>
        /// <param name="end">The end point.</param>
        public Segment3(Point3 begin, Point3 end)
        {
            // Both fields are readonly, so a segment never changes after construction, and every
            // operation here returns a new instance.
            begin_ = begin;
            end_ = end;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Segment3"/> class
        /// from its begin point and its vector.
        /// </summary>
        /// <param name="begin">The begin point.</param>
        /// <param name="vector">The segment's vector.</param>
        public Segment3(Point3 begin, Vector3 vector)
            : this(begin, begin + vector)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Segment3"/> class
        /// from its begin point, its direction and its length.
        /// </summary>
        /// <param name="begin">The begin point.</param>
        /// <param name="direction">The segment's direction.</param>
        /// <param name="length">The segment's length.</param>
        public Segment3(Point3 begin, Direction3 direction, double length)
            : this(begin, direction.NormalizedVector * length)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Segment3"/> class
        /// from another <see cref="Segment3"/> object.
        /// </summary>
        /// <param name="input">The object to initialize from.</param>
        public Segment3(Segment3 input)
            : this(input.begin_, input.end_)
        { }

        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        /// <param name="lhs">Left hand side.</param>
        /// <param name="rhs">Right hand side.</param>
        /// <returns><b>true</b> if the two objects are equal, <b>false</b> otherwise.</returns>
        public static bool operator ==(Segment3 lhs, Segment3 rhs)
        {
            // The type patterns are false for null, so Equals is only called on a non-null
            // instance; using "is null" below also keeps this operator from calling itself.
            if (lhs is Segment3 && rhs is Segment3)
            {
                return lhs.Equals(rhs);
            }
            else if (lhs is null && rhs is null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares two objects for inequality.
        /// </summary>
        /// <param name="lhs">Left hand side.</param>
        /// <param name="rhs">Right hand side.</param>
        /// <returns><b>true</b> if the two objects are different, <b>false</b> otherwise.</returns>
        public static bool operator !=(Segment3 lhs, Segment3 rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary> Reverses the orientation (unary version). </summary>
        /// <param name="arg"> The segment to negate. </param>
        /// <returns>
        /// A new segment with swapped begin and end.
        /// </returns>
        public static Segment3 operator -(Segment3 arg)
        {
            // The result is a new segment and the argument is left unchanged; a null argument
            // throws NullReferenceException when its fields are read.
            return new Segment3(arg.end_, arg.begin_);
        }

        /// <summary> Reverses the orientation. </summary>
        /// <param name="arg"> The segment to negate. </param>
        /// <returns>
        /// A new segment with swapped begin and end.
        /// </returns>
        public static Segment3 Negate(Segment3 arg)
        {
            return -arg;
        }

        /// <summary>
        /// Gets the begin of this segment.
        /// </summary>
        public Point3 Begin
        {
            get
            {
                return begin_;
            }
        }

        /// <summary>
        /// Gets the end of this segment.
        /// </summary>
        public Point3 End
        {
            get
            {
                return end_;
            }
        }

        /// <summary>
        /// Gets the vector of this segment.
        /// </summary>
        public Vector3 Vector
        {
            get
            {
                return end_ - begin_;
            }
        }

        /// <summary>
        /// Gets the direction of this segment.
        /// </summary>
        public Direction3 Direction
        {
            get
            {
                return (Direction3)(end_ - begin_); // conversion to Direction3
            }
        }

        /// <summary>
        /// Gets the length of this segment.
        /// </summary>
        public double Length
        {
            get
            {
                // Euclidean length of end minus begin; for example, (0,0,0) to (3,4,0) gives 5.
                return Vector.Norm;
            }
        }

        /// <summary>
        /// Determines whether both points delimiting the segment are equal.
        /// </summary>
        public bool IsDegenerate
        {
            get
            {
                // Exact point equality, with no tolerance; IsAlmostDegenerate applies one.
                return begin_ == end_;
            }
        }

        /// <summary>
        /// Gets the middle point of this segment.
        /// </summary>
        public Point3 MidPoint
        {
            get
            {
                // Each coordinate is averaged separately; for example, (0,0,0) and (2,4,6) give
                // (1,2,3).
                return new Point3(
                    (Begin.X + End.X) / 2, (Begin.Y + End.Y) / 2, (Begin.Z + End.Z) / 2);
            }
        }

        /// <summary>
        /// Compares with other.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>
        /// <b>true</b> if both objects are equal, <b>false</b> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            bool ret = false;
            Segment3 seg3 = obj as Segment3;
            // This null test goes through the overloaded != and ==, which rely only on type
            // patterns, so it does not loop back into Equals.
            if (null != seg3)
            {
                // The comparison is exact and direction-sensitive, so a segment equals its
                // reversal only when both points are exactly the same.
                ret = (begin_ == seg3.begin_ && end_ == seg3.end_);
            }

            return ret;
        }

        /// <summary>
        /// Provides the hash code representing this instance.
        /// </summary>
        /// <returns>
        /// Hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is built from the same two points that Equals compares, in begin and end
            // order.
            return Algorithm.Hasher(
                   begin_.GetHashCode(),
                   end_.GetHashCode());
        }

        /// <summary>
        /// Returns a string represention of this instance.
        /// </summary>
        /// <returns>
        /// A string in the format "Begin o--o End" where Begin and End are the begin and end points as returned
        /// by <see cref="Point3.ToString()"/>.
        /// </returns>
        public override string ToString()
        {
            // The invariant culture is passed so that arguments which honour a format provider are
            // written the same way whatever the current culture is.
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} o--o {1}", begin_, end_);
        }

        /// <summary>
        /// Converts the segment into its corresponding line.
        /// </summary>
        /// <param name="arg">The segment to convert.</param>
        /// <returns>
        /// The corresponding line.
        /// </returns>
        public static implicit operator Line3(Segment3 arg)
        {
            return new Line3(arg.Begin, arg.End);
        }

        /// <summary>
        /// Returns whether the specified object is null.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns><c>true</c> if the specified object is null; otherwise, <c>false</c>.</returns>
        public static bool IsNull(Segment3 obj)
        {
            // True for a null reference or when either endpoint is a null point, so Segment3.Null
            // qualifies, as does a segment with only one null endpoint.
            return obj is null || Point3.IsNull(obj.begin_) || Point3.IsNull(obj.end_);
        }

        /// <summary>
        /// Compares this instance to another <see cref="Segment3"/> within an epsilon.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <param name="epsilon">The epsilon to use.</param>
        /// <remarks>
        /// This method behaves like the == operator except that the tolerance can be specified.
        /// If all coordinates of both segments are NaN, they are considered equal; if only some of them are NaN, they are not.
        /// The epsilon parameter cannot be NaN.
        /// </remarks>
        public bool Equals(Segment3 other, double epsilon)
        {
            // A null other returns false here, since object.Equals compares references and this
            // instance is never null; this happens before epsilon is checked, so a null other with
            // a NaN epsilon does not throw.
            if (other is null)
                return base.Equals(other);

            // A NaN epsilon throws even when every coordinate is NaN, because this check runs
            // before the NaN shortcuts below.
            if (double.IsNaN(epsilon))
                throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

            // NaN never compares equal to anything, so two segments whose twelve coordinates are
            // all NaN are accepted here explicitly instead of failing every tolerance test.
            if ((double.IsNaN(begin_.X) && double.IsNaN(begin_.Y) && double.IsNaN(begin_.Z)) &&
                (double.IsNaN(end_.X) && double.IsNaN(end_.Y) && double.IsNaN(end_.Z)) &&
                (double.IsNaN(other.begin_.X) && double.IsNaN(other.begin_.Y) && double.IsNaN(other.begin_.Z)) &&
                (double.IsNaN(other.end_.X) && double.IsNaN(other.end_.Y) && double.IsNaN(other.end_.Z)))
                return true;

            // Once the all-NaN case is ruled out, any single NaN coordinate on either segment
            // makes the result false, so partly NaN segments never match, not even themselves.
            if (double.IsNaN(begin_.X) || double.IsNaN(begin_.Y) || double.IsNaN(begin_.Z) ||
                double.IsNaN(end_.X) || double.IsNaN(end_.Y) || double.IsNaN(end_.Z) ||
                double.IsNaN(other.begin_.X) || double.IsNaN(other.begin_.Y) || double.IsNaN(other.begin_.Z) ||
                double.IsNaN(other.end_.X) || double.IsNaN(other.end_.Y) || double.IsNaN(other.end_.Z))
                return false;

            bool ret = false;
            if (null != other)
            {
                ret = (begin_.Equals(other.begin_, epsilon) && end_.Equals(other.end_, epsilon));
            }

            return ret;
        }

        /// <summary>
        /// Returns whether the specified segment is (almost) degenerate within the specified tolerance <paramref name="epsilon"/>.
        /// </summary>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns><c>true</c> if the segment is degenerate (i.e. if the begin and end points are equal within the
        /// specified <paramref name="epsilon"/>; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// Each coordinate of the begin point is compared to the matching coordinate of the end point
        /// within the specified <paramref name="epsilon"/>.
        /// </remarks>
        public bool IsAlmostDegenerate(double epsilon)
        {
            if (double.IsNaN(epsilon))
                throw new ArgumentException("The epsilon argument cannot be NaN.", nameof(epsilon));

            // Each axis is tested on its own against epsilon, rather than the distance between the
            // two points.
            return Algorithm.AlmostEqual(begin_.X, end_.X, epsilon) &&
                Algorithm.AlmostEqual(begin_.Y, end_.Y, epsilon) &&
                Algorithm.AlmostEqual(begin_.Z, end_.Z, epsilon);
        }
    } // class
} // namespace
