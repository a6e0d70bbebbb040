namespace Velroren.Ocean.Geometry
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Represents a line in the plane.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Two-dimensional lines contain a point, called <i>definition 
    /// point</i>, and a "direction" defining a straight line that is infinite in both
    /// directions. The direction is a vector that ranges from ranges from
    /// <see cref="Double.NegativeInfinity"/> to <see cref="Double.PositiveInfinity"/>.
    /// Two-dimensional lines lines remain unchanged if multiplied by a nonzero
    /// scaling factor.
    /// </para>
    /// <para>
    /// All dimensions are equal to zero when a line is in the degenerate case,
    /// where the line is "undecided" about its orientation.
    /// </para>
    /// </remarks>
    [Serializable]
    public sealed class Line2
    {
        /// <summary>
        /// A <see cref="Line2"/> instance that only contains <see cref="Double.NaN"/> 
        /// values.
        /// </summary>
        public static readonly Line2 Null = new Line2(Point2.Null, Direction2.Null);

        /// <summary>
        /// The definition point.
        /// </summary>
        private readonly Point2 point_;

        /// <summary>
        /// The line's direction.
        /// </summary>
        private readonly Direction2 direction_;

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class founded on a
        /// specified definition point and direction.
        /// </summary>
        /// <param name="point">The definition point.</param>
        /// <param name="direction">A vector representing the line's direction.</param>
        public Line2(Point2 point, Direction2 direction)
        {
            this.point_ = point;
            this.direction_ = direction;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class by copying 
        /// an existing <see cref="Line2"/> instance.
        /// </summary>
        /// <param name="input">A <see cref="Line2"/> that defines the initial line.
        /// </param>
        public Line2(Line2 input)
            : this(input.point_, input.direction_)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class defined 
        /// by two points from the line.
        /// </summary>
        /// <param name="point0">The line's starting point.</param>
        /// <param name="point1">Another point on the line.</param>
        /// <remarks>
        /// The point <paramref name="point0"/> is considered the line's definition
        /// point.
        /// </remarks>
        public Line2(Point2 point0, Point2 point1)
            : this(point0, new Direction2(point1 - point0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class defined 
        /// by the coordinates of two points from the line.
        /// </summary>
        /// <param name="x0">The first-dimension coordinate of the starting point.</param>
        /// <param name="y0">The second-dimension coordinate of the starting point.</param>
        /// <param name="x1">The first-dimension coordinate of the ending point.</param>
        /// <param name="y1">The second-dimension coordinate of the ending point.</param>
        /// <remarks>
        /// The point (<paramref name="x0"/>, <paramref name="y0"/>) is considered 
        /// the line's definition point.
        /// </remarks>
        public Line2(double x0, double y0, double x1, double y1)
            : this(new Point2(x0, y0), new Point2(x1, y1))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class defined 
        /// by a <see cref="Segment2"/> forming part of the line.
        /// </summary>
        /// <param name="segment">The <see cref="Segment2"/> that defines
        /// the line's position and orientation.</param>
        /// <remarks>
        /// The initial point of <paramref name="segment"/> is considered
        /// the line's definition point.
        /// </remarks>  
        public Line2(Segment2 segment)
            : this(segment.Begin, segment.End)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class defined 
        /// by a ray, its origin, and direction.
        /// </summary>
        /// <param name="ray">The <see cref="Ray2"/> that defines
        /// the line's position and orientation.</param>
        /// <remarks>
        /// The origin of <paramref name="ray"/> is considered
        /// the new line's definition point.
        /// </remarks>  
        public Line2(Ray2 ray)
            : this(ray.Origin, ray.Direction)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line2"/> class defined 
        /// by a point and an arbitrary vector.
        /// </summary>
        /// <param name="point">The new line's definition point.</param>
        /// <param name="vector">A vector describing the new line's orientation.</param>
        public Line2(Point2 point, Vector2 vector)
            : this(point, new Direction2(vector))
        {
        }

        /// <summary>
        /// Gets the definition <see cref="Point2"/>.
        /// </summary>
        public Point2 DefinitionPoint
        {
            get
            {
                return this.point_;
            }
        }

        /// <summary>
        /// Gets the <see cref="Line2"/>'s <see cref="Direction2"/>.
        /// </summary>
        public Direction2 LineDirection
        {
            get
            {
                return this.direction_;
            }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether this object is in its 
        /// degenerate form.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this is in its degenerate form; 
        /// otherwise, <see langword="false"/>.
        /// </value>
        /// <remarks>
        /// Degenerate lines do not have orientation, meaning their direction is the
        /// zero vector.
        /// </remarks>
        public bool IsDegenerate
        {
            get
            {
                // This is an exact comparison with zero, so a tiny nonzero direction is not
                // degenerate here. IsAlmostDegenerate applies a tolerance.
                return this.direction_ == Direction2.Zero;
            }
        }

        /// <summary>
        /// Gets the A coefficient of the line.
        /// </summary>
        /// <value>
        /// The A coefficient of the normalized line equation 
        /// Ax + By + C = 0.
        /// </value>
        /// <remarks>
        /// See http://mathworld.wolfram.com/Line.html for details on lines in
        /// normalized form.
        /// </remarks>
        public double A
        {
            // The normal (A, B) is the direction rotated a quarter turn, (-dy, dx).
            get { return -this.LineDirection.Y; }
        }

        /// <summary>
        /// Gets the B coefficient of the line.
        /// </summary>
        /// <value>
        /// The B coefficient of the normalized line equation 
        /// Ax + By + C = 0.
        /// </value>
        /// <remarks>
        /// See http://mathworld.wolfram.com/Line.html for details on lines in
        /// normalized form.
        /// </remarks>
        public double B
        {
            get { return this.LineDirection.X; }
        }

        /// <summary>
        /// Gets the C coefficient of the line.
        /// </summary>
        /// <value>
        /// The C coefficient of the normalized line equation 
        /// Ax + By + C = 0.
        /// </value>
        /// <remarks>
        /// See http://mathworld.wolfram.com/Line.html for details on lines in
        /// normalized form.
        /// </remarks>
        public double C
        {
            get 
            { 
                // A, B and C use the stored direction components as they are, so their size
                // follows the direction. For point (1, 2) and direction (3, 4), A = -4, B = 3 and
                // C = 4*1 - 3*2 = -2, and -4*1 + 3*2 - 2 = 0 holds.
                return this.LineDirection.Y * this.DefinitionPoint.X 
                    - this.LineDirection.X * this.DefinitionPoint.Y; 
            }
        }

        /// <summary>
        /// Gets the line's slope.
        /// </summary>
        public double Slope
        {
            get
            {
                // The assert only runs in debug builds. In release, a vertical direction divides
                // by zero, giving an infinite slope, or NaN when both components are zero.
                Debug.Assert(this.direction_.X != 0);
                // For direction (3, 4) the slope is 4/3.
                return this.direction_.Y / this.direction_.X;
            }
        }

        /// <summary>
        /// Gets the line's vertical intercept.
        /// </summary>
        public double Intercept
        {
            get
            {
                // With point (1, 2) and slope 4/3 the intercept is 2 - 4/3 = 2/3. Vertical lines
                // make this infinite or NaN.
                return this.point_.Y - this.Slope * this.point_.X;
            }
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="lhs">The left-hand operand.</param>
        /// <param name="rhs">The right-hand operand.</param>
        /// <returns>Whether the two lines are equal.</returns>
        public static bool operator ==(Line2 lhs, Line2 rhs)
        {
            // Two null references are equal, and a null on only the left side is unequal.
            if (object.ReferenceEquals(lhs, null) && object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (object.ReferenceEquals(lhs, null))
            {
                return false;
            }

            // Object.Equals returns false for a null rhs and otherwise calls the override with
            // zero tolerance.
            return object.Equals(lhs, rhs);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="lhs">The left-hand operand.</param>
        /// <param name="rhs">The right-hand operand.</param>
        /// <returns>
        /// Whether the two lines are unequal.
        /// </returns>
        public static bool operator !=(Line2 lhs, Line2 rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Negates the given value.
        /// </summary>
        /// <param name="arg">The operand.</param>
        /// <returns>A reversed line.</returns>
        public static Line2 operator -(Line2 arg)
        {
            // The definition point is kept and only the direction is reversed, so the equation
            // coefficients change sign.
            return new Line2(arg.point_, -arg.direction_);
        }

        /// <summary>
        /// Negates the given value.
        /// </summary>
        /// <param name="arg">The operand.</param>
        /// <returns>A reversed line.</returns>
        public static Line2 Negate(Line2 arg)
        {
            return -arg;
        }

        /// <summary>
        /// Tells whether the passed object is equal to this one.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> tested.</param>
        /// <returns><see langword="true"/> if the passed object is equal to this one; otherwise, <see langword="false"/>. </returns>
        public override bool Equals(object obj)
        {
            Line2 other = obj as Line2;
            if (other != null)
            {
                // The object overload compares with zero tolerance, so == and != are exact
                // comparisons.
                return this.Equals(other, 0);
            }
            else
            {
                // Reached for null or for any non-Line2 object, and reference equality with this
                // is then false.
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Tells whether this object is equal to another one, under the presence
        /// of some tolerance.
        /// </summary>
        /// <param name="other">The other <see cref="Line2"/> for comparison.</param>
        /// <param name="epsilon">The largest value considered by this test to be 
        /// zero.</param>
        /// <returns><see langword="true"/> if the passed <see cref="Line2"/> is equal to this
        /// object up to the tolerance defined by <paramref name="epsilon"/>; 
        /// otherwise, <see langword="false"/>.</returns>
        /// <exception cref="ArgumentException">The <paramref name="epsilon"/>
        /// argument is <see cref="Double.NaN"/>.</exception>
        public bool Equals(Line2 other, double epsilon)
        {
            // Object.Equals on an instance returns false for null, so a null other is never equal.
            if (object.ReferenceEquals(other, null))
            {
                return base.Equals(other);
            }

            // A NaN tolerance would make every comparison false, so it is rejected instead.
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Handle Line2.Null cases
            if (
                (double.IsNaN(this.direction_.X)) && (double.IsNaN(this.direction_.Y)) && (double.IsNaN(this.point_.X)) && (double.IsNaN(this.point_.Y)) &&
                (double.IsNaN(other.direction_.X)) && (double.IsNaN(other.direction_.Y)) && (double.IsNaN(other.point_.X)) && (double.IsNaN(other.point_.Y)))
            {
                return true;
            }

            // Once the all-NaN pair is ruled out, any NaN component on either side makes the lines
            // unequal.
            if (
                (double.IsNaN(this.direction_.X)) || (double.IsNaN(this.direction_.Y)) || (double.IsNaN(this.point_.X)) || (double.IsNaN(this.point_.Y)) ||
                (double.IsNaN(other.direction_.X)) || (double.IsNaN(other.direction_.Y)) || (double.IsNaN(other.point_.X)) || (double.IsNaN(other.point_.Y)))
            {
                return false;
            }

            bool result = false;
#pragma warning disable 1718 // Comparison made to same variable
            // The != operator runs with a null left operand and a non-null other, which yields
            // true, so the tolerance checks below are reached.
            if ((null as Line2) != other)
#pragma warning restore 1718
            {
                // When both directions are near zero there is no orientation to compare, so only
                // the definition points decide, within epsilon.
                if (this.IsAlmostDegenerate(epsilon) && other.IsAlmostDegenerate(epsilon))
                {
                    result = point_.Equals(other.point_, epsilon);
                }
                else if (this.direction_.Equals(other.direction_, epsilon))
                {
                    // With matching directions the lines are parallel, so they coincide exactly
                    // when this line contains the other's definition point. Definition points that
                    // differ along the line still compare equal.
                    result = this.Contains(other.DefinitionPoint, epsilon);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Determines whether this <see cref="Line2"/> is almost degenerate.
        /// </summary>
        /// <param name="epsilon">An upper limit to this object's norm that
        /// makes it acceptable to the predicate.</param>
        /// <returns>
        /// A value indicating whether this <see cref="Line2"/> is almost degenerate.
        /// </returns>
        public bool IsAlmostDegenerate(double epsilon)
        {
            // Epsilon bounds how far the direction may be from zero and still count as degenerate.
            return this.direction_.Equals(Direction2.Zero, epsilon);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash optimized to quickly identify inequalities. </returns>
        public override int GetHashCode()
        {
            // Only the direction is hashed, since equal lines may have different definition
            // points along the line.
            return this.direction_.GetHashCode();
        }

        /// <summary>
        /// Writes the contents of this object to string format.
        /// </summary>
        /// <returns>This object's contents in string format.</returns>
        /// <remarks>
        /// This method invokes the homonymous method of its members. 
        /// </remarks>
        public override string ToString()
        {
            // The invariant culture keeps the decimal separator fixed whatever the current thread
            // culture is.
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}x + {1}y + {2} = 0", 
                this.A,
                this.B,
                this.C);
        }

        /// <summary>
        /// Tells whether a <see cref="Line2"/> instance has only
        /// <see cref="Double.NaN"/> values.
        /// </summary>
        /// <param name="obj">The <see cref="Line2"/> to test.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="obj"/> is <see langword="null"/> 
        /// or has only <see cref="Double.NaN"/> contents; otherwise, 
        /// <see langword="false"/>.
        /// </returns>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "We need access to Point2.Null and then it's the easiest way to implement this method.")]
        public static bool IsNull(Line2 obj)
        {
            // The null reference test comes first, so a null argument returns true before any
            // field is read.
            return (object.ReferenceEquals(obj, null)) || Point2.IsNull(obj.point_) || Direction2.IsNull(obj.direction_);
        }  
    }
}
