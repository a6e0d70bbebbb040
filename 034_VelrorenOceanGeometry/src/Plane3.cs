using System;
using System.Globalization;
using Velroren.Ocean.Geometry.Internal;

namespace Velroren.Ocean.Geometry
{
    /// <summary>A representation of a plane in 3-dimensional space.</summary>
    [Serializable]
    public sealed class Plane3
    {
        /// <summary>
        ///     A <see cref="Velroren.Ocean.Geometry.Plane3"/> initialised to represent an invalid or unknown Plane3.
        /// </summary>
        public static readonly Plane3 Null = new Plane3(Point3.Null, Direction3.Null);

        /// <summary>The plane's normal vector.</summary>
        private readonly Direction3 normal_;

        /// <summary>A defining point belonging to the plane.</summary>
        private readonly Point3 point_;

        /// <summary>
        ///     Initialises a new instance of the <see cref="Plane3"/> class from a <see cref="Point3"/> and a normal
        ///     <see cref="Direction3"/>.
        /// </summary>
        /// <param name="point">A <see cref="Point3"/> on the Plane.</param>
        /// <param name="normal">A <see cref="Direction3"/> normal to the Plane.</param>
        public Plane3(Point3 point, Direction3 normal)
        {
            // Null arguments are replaced by the Null sentinels, so the fields are never null
            // references and IsNull and Equals can read them directly.
            this.point_  = (object)point  == null ? Point3.Null : point;
            this.normal_ = (object)normal == null ? Direction3.Null : normal;
        }

        /// <summary>
        ///     Initialises a new instance of the <see cref="Plane3"/> class from three <see cref="Point3"/> on the Plane.
        /// </summary>
        /// <param name="pointA">A <see cref="Point3"/> on the Plane.</param>
        /// <param name="pointB">A <see cref="Point3"/> on the Plane.</param>
        /// <param name="pointC">A <see cref="Point3"/> on the Plane.</param>
        /// <remarks>
        ///     This method calculates the Normal by taking the cross product of (pointB - pointA) and (pointC - pointA).  If the
        ///     points are collinear then the normal is <see cref="Direction3.Zero"/>.
        /// </remarks>
        public Plane3(Point3 pointA, Point3 pointB, Point3 pointC)
        {
            Vector3 a = pointB - pointA;
            Vector3 b = pointC - pointA;
            // The first point becomes the defining point whether or not the normal turns out
            // degenerate.
            this.point_ = pointA;
            // Exactly collinear points give a cosine of exactly 1 or -1. For example, A(0,0,0),
            // B(1,0,0), C(2,0,0) gives a=(1,0,0), b=(2,0,0), cos=1, so the normal is Zero.
            var cosTheta = Vector3.Dot(a, b) / (a.Norm * b.Norm);
            if (cosTheta == 1.0 || cosTheta == -1.0)
            {
                this.normal_ = Direction3.Zero;
            }
            else
            {
                // The operand order sets the orientation. A(0,0,0), B(1,0,0), C(0,1,0) gives
                // (1,0,0)x(0,1,0)=(0,0,1). Swapping B and C flips the normal, and Equals then
                // treats the result as a different plane.
                var normal = Vector3.Cross(a, b);
                this.normal_ = new Direction3(normal);
            }
        }

        /// <summary>
        ///     Initialises a new instance of the <see cref="Plane3"/> class by copying an existing <see cref="Plane3"/>.
        /// </summary>
        /// <param name="input">
        ///     An existing <see cref="Plane3"/> instance to use for initialising the new <see cref="Plane3"/>  instance.
        /// </param>
        public Plane3(Plane3 input)
            : this(input.point_, input.normal_)
        {
        }

        /// <summary>
        ///     Initialises a new instance of the <see cref="Plane3"/> class from a <see cref="Line3"/> and a <see cref="Point3"/>
        ///     not on the line.
        /// </summary>
        /// <param name="line">A <see cref="Line3"/> to use for initialising the new <see cref="Plane3"/> instance.</param>
        /// <param name="point">A <see cref="Point3"/> not on the line used to define the <see cref="Plane3"/>.</param>
        public Plane3(Line3 line, Point3 point)
            : this(line.DefinitionPoint, Line3Extensions.PointAt(line, 2.0, 0.0), point)
        {
        }

        /// <summary>
        ///     Initialises a new instance of the <see cref="Plane3"/> class from a <see cref="Segment3"/> and a <see cref="Point3"/>
        ///     not on the segment.
        /// </summary>
        /// <param name="segment">A <see cref="Segment3"/> to use for initialising the new <see cref="Plane3"/> instance.</param>
        /// <param name="point">A <see cref="Point3"/> not on the segment used to define the <see cref="Plane3"/>.</param>
        public Plane3(Segment3 segment, Point3 point)
            : this(segment.Begin, segment.End, point)
        {
        }

        /// <summary>Get the defining point of this Plane.</summary>
        /// <remarks>A defining point is just one of possible many points on this Plane.</remarks>
        /// <value>The defining <see cref="Point3"/> of this <see cref="Plane3"/>.</value>
        public Point3 DefiningPoint
        {
            get { return this.point_; }
        }

        /// <summary>Get the direction normal to this Plane.</summary>
        /// <value>The <see cref="Direction3"/> which is normal to this <see cref="Plane3"/>.</value>
        public Direction3 Normal
        {
            get { return this.normal_; }
        }

        /// <summary>Get a value indicating whether this Plane3 is degenerate.</summary>
        /// <value>True if the normal of this Plane3 equals <see cref="Direction3.Zero"/>, false otherwise.</value>
        public bool IsDegenerate
        {
            // This is an exact comparison with Zero. Use IsAlmostDegenerate for a tolerance.
            get { return this.Normal.Equals((object)Direction3.Zero); }
        }

        // Returns A of the aX + bY + cZ + d = 0 plane equation for this plane.
        public double A
        {
            get { return this.Normal.X; }
        }

        // Returns B of the aX + bY + cZ + d = 0 plane equation for this plane.
        public double B
        {
            get { return this.Normal.Y; }
        }

        // Returns C of the aX + bY + cZ + d = 0 plane equation for this plane.
        public double C
        {
            get { return this.Normal.Z; }
        }

        // Returns D of the aX + bY + cZ + d = 0 plane equation for this plane.
        public double D
        {
            // D = -(normal . point). A normal (0,0,1) through (0,0,5) gives D = -5, that is, z - 5
            // = 0. A, B and C are the raw normal components, so all four coefficients scale with
            // the normal's length.
            get { return -Xyz.Dot(Normal.Data, DefiningPoint.Data); }
        }

        /// <summary>Returns a value indicating whether the left and right <see cref="Plane3"/>s are equal.</summary>
        /// <param name="lhs">The first <see cref="Plane3"/> to use for comparison.</param>
        /// <param name="rhs">The second <see cref="Plane3"/> to use for comparison.</param>
        /// <returns>
        /// True if the left-hand <see cref="Plane3"/> and the right-hand <see cref="Plane3"/> are equal, otherwise false.
        /// </returns>
        /// <remarks>
        /// The method internally calls the <see cref="Equals(Plane3,double)"/> method of the
        /// <see cref="Plane3"/> class and uses a tolerance of zero to compare both <see cref="Plane3"/>s.
        /// </remarks>
        public static bool operator ==(Plane3 lhs, Plane3 rhs)
        {
            // Two null references are equal. A null left side with a non-null right side is not.
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }

            if ((object)lhs == null)
            {
                return false;
            }

            // object.Equals returns false for a null right side and otherwise calls
            // Equals(object), which compares with zero tolerance.
            return object.Equals(lhs, rhs);
        }

        /// <summary>
        ///     Returns a value indicating whether the left and right <see cref="Plane3"/>s are different.
        /// </summary>
        /// <param name="lhs">The first <see cref="Plane3"/> to use for comparison.</param>
        /// <param name="rhs">The second <see cref="Plane3"/> to use for comparison.</param>
        /// <returns>
        ///     True if the left-hand <see cref="Plane3"/> and the right-hand <see cref="Plane3"/> are different, otherwise
        ///     false.
        /// </returns>
        public static bool operator !=(Plane3 lhs, Plane3 rhs)
        {
            // Defined through == so that the two operators can never disagree.
            return !(lhs == rhs);
        }

        /// <summary>Returns the negation of a <see cref="Plane3"/>.</summary>
        /// <param name="arg">The <see cref="Plane3"/>on which this operation should be performed.</param>
        /// <returns>The negation of the <see cref="Plane3"/> <c>arg</c>.</returns>
        public static Plane3 operator -(Plane3 arg)
        {
            // The defining point is kept and only the normal is reversed. The negated plane holds
            // the same points, but A, B, C and D all change sign.
            return new Plane3(arg.DefiningPoint, -arg.Normal);
        }

        /// <summary>
        ///     Calculates and returns the negation of the <see cref="Plane3"/> <c>arg</c>.
        /// </summary>
        /// <param name="arg">The <see cref="Plane3"/> on which this operation should be performed.</param>
        /// <returns>The negation of the <see cref="Plane3"/> <c>arg</c>.</returns>
        public static Plane3 Negate(Plane3 arg)
        {
            return -arg;
        }

        /// <summary>Returns a value indicating whether the <see cref="Plane3"/> <c>obj</c> is equal to this instance.</summary>
        /// <param name="obj">The plane to use for comparison.</param>
        /// <returns>True if specified plane is equal to this plane.</returns>
        public override bool Equals(object obj)
        {
            var input = obj as Plane3;
            if ((object)input != null)
            {
                // Equals(object) uses zero tolerance, so planes built from slightly different
                // inputs usually compare unequal.
                return this.Equals(input, 0);
            }

            // A non-Plane3 argument falls back to reference equality, which is false for any
            // object other than this one.
            return base.Equals(obj);
        }

        /// <summary>Returns the hash code for this <see cref="Plane3"/> instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Only the normal is hashed, since equal planes may have different defining points
            // on the plane.
            return this.Normal.GetHashCode();
        }

        /// <summary>Converts the value of the current <see cref="Plane3"/> object to its equivalent string representation.</summary>
        /// <returns>
        /// A string that represents the value of the current <see cref="Plane3"/> object as the plane equation
        /// (Ax + By + Cz + d = 0), formatted with the invariant culture.
        /// </returns>
        public override string ToString()
        {
            double d = this.D;
            // The invariant culture keeps '.' as the decimal separator whatever the current
            // culture. A negative D prints as "+ -5".
            return string.Format(CultureInfo.InvariantCulture, "{0}x + {1}y + {2}z + {3} = 0", this.Normal.X, this.Normal.Y, this.Normal.Z, d);
        }

        /// <summary>Indicates whether the specified <see cref="Plane3"/> is <see cref="Plane3.Null"/>.</summary>
        /// <param name="obj">The <see cref="Plane3"/> to check.</param>
        /// <returns>
        /// True if the specified <see cref="Plane3"/> is a <see cref="Plane3.Null"/> type, otherwise
        /// false.
        /// </returns>
        public static bool IsNull(Plane3 obj)
        {
            // A null reference counts as Null, as does a plane whose point or normal alone is
            // Null. The Null sentinel therefore satisfies this check.
            return ((object)obj == null) || Point3.IsNull(obj.point_) || Direction3.IsNull(obj.normal_);
        }

        /// <summary>
        ///     Indicates whether the specified <see cref="Plane3"/> is equal to the current <see cref="Plane3"/> object, using a
        ///     specified epsilon value for comparison.
        /// </summary>
        /// <param name="other">The <see cref="Plane3"/> to compare with the current <see cref="Plane3"/> object.</param>
        /// <param name="epsilon">A tolerance value used to threshold equality comparisons for the <see cref="Plane3"/>.</param>
        /// <returns>True if the <see cref="Plane3"/> objects are equal, otherwise false.</returns>
        /// <exception cref="System.ArgumentException">The epsilon argument is NaN (not a number).</exception>
        public bool Equals(Plane3 other, double epsilon)
        {
            if (ReferenceEquals(other, null))
            {
                // A null argument falls back to reference equality, which gives false.
                return base.Equals(other);
            }

            // A NaN tolerance is rejected before any component is examined.
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Two planes whose normal and point components are all NaN compare equal. This check
            // must run before the any-NaN check below, or such pairs would return false.
            if (double.IsNaN(this.normal_.X) && double.IsNaN(this.normal_.Y) && double.IsNaN(this.normal_.Z) && double.IsNaN(this.point_.X) && double.IsNaN(this.point_.Y) && double.IsNaN(this.point_.Z) && double.IsNaN(other.normal_.X) && double.IsNaN(
                other.normal_.Y) && double.IsNaN(other.normal_.Z) && double.IsNaN(other.point_.X) && double.IsNaN(other.point_.Y) && double.IsNaN(other.point_.Z))
            {
                return true;
            }

            // A NaN in any single component, on either side, makes the planes unequal whatever the
            // tolerance.
            if (double.IsNaN(this.normal_.X) || double.IsNaN(this.normal_.Y) || double.IsNaN(this.normal_.Z) || double.IsNaN(this.point_.X) || double.IsNaN(this.point_.Y) || double.IsNaN(this.point_.Z) || double.IsNaN(other.normal_.X) ||
                double.IsNaN(other.normal_.Y) || double.IsNaN(other.normal_.Z) || double.IsNaN(other.point_.X) || double.IsNaN(other.point_.Y) || double.IsNaN(other.point_.Z))
            {
                return false;
            }

            bool ok = false;
            if (null != other)
            {
                if (this.Normal.IsAlmostDegenerate(epsilon) && other.Normal.IsAlmostDegenerate(epsilon))
                {
                    // When both normals are within epsilon of zero, there is no orientation to
                    // compare, so only the defining points decide.
                    ok = this.DefiningPoint.Equals(other.DefiningPoint, epsilon);
                }
                else if (this.Normal.Equals(other.Normal, epsilon))
                {
                    // Normals must agree within epsilon, so a plane and its negation never match
                    // here. With matching normals, the planes are equal if their defining points
                    // agree or if the other defining point lies on this plane within epsilon.
                    ok = this.DefiningPoint.Equals(other.DefiningPoint, epsilon) || Plane3Extensions.Contains(this, other.DefiningPoint, epsilon);
                }
            }

            return ok;
        }

        /// <summary>
        ///     Checks whether this Plane is an 'Almost DEGENERATE Plane' that's close enough to be considered a degenerate Plane
        ///     given the specified tolerance.
        /// </summary>
        /// <param name="epsilon">
        ///     A tolerance value used to compare the <see cref="Normal"/> of this <see cref="Plane3"/> with
        ///     <see cref="Direction3.Zero"/>.
        /// </param>
        /// <returns>True if it is almost a degenerate Plane, false otherwise.</returns>
        public bool IsAlmostDegenerate(double epsilon)
        {
            // This is the tolerance counterpart of IsDegenerate. The epsilon is passed straight to
            // the Direction3 comparison.
            return this.Normal.Equals(Direction3.Zero, epsilon);
        }
    }
}
