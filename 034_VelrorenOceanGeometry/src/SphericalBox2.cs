using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Represents a two-dimensional, spherical, bounding box made up of 2 <see cref="Point2"/> objects describing the South West and North East (left, bottom, right, top) corners of a rectangle.
    /// </summary>
    /// <remarks>
    /// The implicit coordinate units are pure numerical values with no unit of measure, hence <b>no algebraic operations are defined on the structure</b>.
    /// </remarks>
    public sealed class SphericalBox2
    {
        /// <summary>
        /// Corners are stored as given, and longitudes are not normalised into -180..180.
        /// </summary>
        readonly Point2 m_BottomLeft;
        readonly Point2 m_TopRight;
        /// <summary>
        /// True when the east longitude is below the west one, meaning the box crosses the 180°
        /// meridian. Equal longitudes count as not wrapping.
        /// </summary>
        readonly bool m_WrapsRightLeft;

        public Point2 BottomLeft { get { return m_BottomLeft; } }

        public Point2 TopRight { get { return m_TopRight; } }

        public bool WrapsRightLeft { get { return m_WrapsRightLeft; } }

        /// <summary>
        /// Width in degrees of longitude, measured eastward from the left edge to the right edge.
        /// </summary>
        public double Width
        {
            get
            {
                double width = 0;
                if (TopRight.X < BottomLeft.X)
                {
                    // A wrapping box adds the span from the left edge up to 180 and the span from
                    // -180 up to the right edge. Left 170 and right -170 give 10 + 10 = 20.
                    width = 180 - BottomLeft.X + (TopRight.X + 180);
                }
                else
                {
                    width = TopRight.X - BottomLeft.X;
                }
                return width;
            }
        }

        /// <summary>
        /// Height has no wrap handling. It is negative if the top latitude lies below the bottom
        /// one.
        /// </summary>
        public double Height
        {
            get
            {
                return (TopRight.Y - BottomLeft.Y);
            }
        }

        /// <summary>
        /// The longitude halfway along the eastward span. For wrapping boxes it is kept within
        /// -180..180.
        /// </summary>
        public double CenterLongitude
        {
            get
            {
                double x;
                if (TopRight.X < BottomLeft.X)
                {
                    // Adding 360 unrolls the right edge past the meridian before averaging. Left
                    // 170 and right -160 give (10 + 360) / 2 = 185, folded below to -175; left 160
                    // and right -170 give 175, which needs no fold.
                    x = (TopRight.X + BottomLeft.X + 360.0) / 2.0;
                    if (x > 180)
                    {
                        x = x - 360.0;
                    }
                }
                else
                {
                    x = (TopRight.X + BottomLeft.X) / 2.0;
                }
                return x;
            }
        }

        public double CenterLatitude { get { return (TopRight.Y + BottomLeft.Y) / 2.0; } }

        public Point2 Center { get { return new Point2(CenterLongitude, CenterLatitude); } }

        /// <summary>
        /// Tests whether two <see cref="SphericalBox2"/> objects are equal.
        /// </summary>
        /// <param name="lhs">The first <see cref="SphericalBox2"/> to be tested.</param>
        /// <param name="rhs">The second <see cref="SphericalBox2"/> to be tested.</param>
        /// <remarks>
        /// Both floating point numbers must be mathematically equal.
        /// </remarks>
        /// <returns>True if obj1 and obj2 are considered mathematically equal.</returns>
        public static bool operator ==(SphericalBox2 lhs, SphericalBox2 rhs)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (lhs is null)
            {
                return false;
            }

            // Static object.Equals reaches the Equals(object) override, so == compares exactly
            // with zero epsilon. A null rhs gives false.
            return Equals(lhs, rhs);
        }

        /// <summary>
        /// Tests whether two <see cref="SphericalBox2"/> objects are unequal.
        /// </summary>
        /// <param name="lhs">The first <see cref="SphericalBox2"/> to be tested.</param>
        /// <param name="rhs">The second <see cref="SphericalBox2"/> to be tested.</param>
        /// <remarks>
        /// Both floating point numbers must be mathematically equal.
        /// </remarks>
        /// <returns>True if obj1 and obj2 are considered mathematically unequal.</returns>
        public static bool operator !=(SphericalBox2 lhs, SphericalBox2 rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The unique Null box.
        /// </summary>
        public static readonly SphericalBox2 Null = new SphericalBox2(Point2.Null, Point2.Null);

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalBox2"/> class from two values.
        /// </summary>
        /// <param name="bottomLeft">The first <see cref="Point2"/>.</param>
        /// <param name="topRight">The second <see cref="Point2"/>.</param>
        public SphericalBox2(Point2 bottomLeft, Point2 topRight)
        {
            m_BottomLeft = bottomLeft;
            m_TopRight = topRight;
            // The wrap state is fixed here from the corner order and never recomputed. This holds
            // only because both corners are readonly.
            m_WrapsRightLeft = m_TopRight.X < m_BottomLeft.X;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalBox2"/> class with 4 double has parameter.
        /// </summary>
        /// <param name="leftX">The x component of the left or West edge of the <see cref="SphericalBox2"/>.</param>
        /// <param name="bottomY">The y component of the bottom or South edge of the <see cref="SphericalBox2"/>.</param>
        /// <param name="rightX">The x component of the right or East edge of the <see cref="SphericalBox2"/>.</param>
        /// <param name="topY">The y component of the top or North edge of the <see cref="SphericalBox2"/>.</param>
        public SphericalBox2(double leftX, double bottomY, double rightX, double topY)
            : this(new Point2(leftX, bottomY),
                   new Point2(rightX, topY))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalBox2"/> class with a center point,a width and a height.
        /// </summary>
        /// <param name="center">The center, in any mode, of the box.</param>
        /// <param name="width">The width of the box, this is a measure of difference in x value (for instance 'East' in spherical context)</param>
        /// <param name="height">The height of the box, this is a measure of difference in y value (for instance 'North' in spherical context).</param>
        /// <remarks>
        /// Usefull to define a camera or a screenshot using the center and the width.
        /// </remarks>
        public SphericalBox2(Point2 center, double width, double height)
            : this(center.X - (width / 2.0), center.Y - (height / 2.0), center.X + (width / 2.0), center.Y + (height / 2.0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalBox2"/> class from another instance.
        /// </summary>
        /// <param name="sphericalBox">Spherical box to clone into a new independent spherical box.</param>
        public SphericalBox2(SphericalBox2 sphericalBox)
            : this(sphericalBox.BottomLeft, sphericalBox.TopRight)
        {
        }

        /// <summary>
        /// Tests if a point is inside the boundaries of the <see cref="SphericalBox2"/>.
        /// </summary>
        /// <param name="point">The <see cref="Point2"/> to test.</param>
        /// <returns>True if the point is inside or on the boundary of the spherical box.</returns>
        public bool IsInside(Point2 point)
        {
            // Zero epsilon makes the tolerant comparisons exact.
            return IsInside(point, 0);
        }

        /// <summary>
        /// Intersects two <see cref="SphericalBox2"/> objects and returns a third one.
        /// </summary>
        /// <param name="other">The other <see cref="SphericalBox2"/> object.</param>
        /// <returns>A third <see cref="SphericalBox2"/> object.</returns>
        public SphericalBox2 Intersect(SphericalBox2 other)
        {
            return Intersect(other, 0);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is a Null SphericalBox2.
        /// </summary>
        /// <param name="obj">An <see cref="Object"/>.</param>
        /// <returns>True if the specified object is Null; otherwise, false.</returns>
        public static bool IsNull(SphericalBox2 obj)
        {
            // A box is Null if it is a null reference, has a missing corner, or has any NaN
            // coordinate. Intersect rejects such an argument.
            return (obj is null ||
                obj.m_BottomLeft is null ||
                obj.m_TopRight is null ||
                double.IsNaN(obj.m_BottomLeft.X) ||
                double.IsNaN(obj.m_BottomLeft.Y) ||
                double.IsNaN(obj.m_TopRight.X) ||
                double.IsNaN(obj.m_TopRight.Y));
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="SphericalBox2"/> is degenerate.
        /// </summary>
        /// <remarks>
        /// A box is degenerate if its width or its height is equal to zero.
        /// </remarks>
        public bool IsDegenerate
        {
            get
            {
                // This is an exact comparison; IsAlmostDegenerate applies a tolerance. A zero
                // width or zero height is enough.
                return
                    m_BottomLeft.X.Equals(m_TopRight.X) ||
                    m_BottomLeft.Y.Equals(m_TopRight.Y);
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current <see cref="Object"/>.</returns>
        public override string ToString()
        {
            return String.Format("{0} {1}", m_BottomLeft, m_TopRight);
        }

        /// <summary>
        /// Determines the hash code for the <see cref="SphericalBox2"/>.
        /// </summary>
        /// <returns>A <see cref="Int32"/> containing the hashcode.</returns>
        public override int GetHashCode()
        {
            // XOR of the corner hashes. A box with identical corners hashes to zero, and swapping
            // the corners keeps the same hash.
            return m_BottomLeft.GetHashCode() ^ m_TopRight.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the <see cref="SphericalBox2"/>.
        /// </summary>
        /// <param name="obj">An <see cref="Object"/>.</param>
        /// <returns><b>true</b> if the specified object is equal to the <b>SphericalBox2</b>; otherwise, <b>false</b>.</returns>
        /// <remarks>Basic implementation of <see cref="SphericalBox2"/> equality.</remarks>
        public override bool Equals(object obj)
        {
            if (obj is SphericalBox2 lhs)
            {
                // Zero epsilon makes this exact comparison, which keeps it consistent with
                // GetHashCode.
                return Equals(lhs, 0);
            }

            // Objects that are not boxes fall back to reference equality and so compare unequal.
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="SphericalBox2"/> is equal to the current <see cref="Object"/>.
        /// </summary>
        /// <param name="other">The <see cref="SphericalBox2"/> to compare with the current <see cref="Object"/>.</param>
        /// <param name="epsilon">The epsilon size.</param>
        /// <returns><b>true</b> if the specified <see cref="SphericalBox2"/> is equal to the current <see cref="Object"/>; otherwise, <b>false</b>.</returns>
        /// <remarks>Almost equality check.</remarks>
        public bool Equals(SphericalBox2 other, double epsilon)
        {
            if (other is null)
            {
                // base.Equals(null) is false, so a box never equals a null reference.
                return base.Equals(other);
            }

            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // null == null
            if (
                double.IsNaN(m_BottomLeft.X) && double.IsNaN(m_BottomLeft.Y) &&
                double.IsNaN(m_TopRight.X) && double.IsNaN(TopRight.Y) &&
                double.IsNaN(other.m_BottomLeft.X) && double.IsNaN(other.m_BottomLeft.Y) &&
                double.IsNaN(other.TopRight.X) && double.IsNaN(other.TopRight.Y))
            {
                return true;
            }

            // Any object is not null.
            if (double.IsNaN(m_BottomLeft.X) ||
                double.IsNaN(m_BottomLeft.Y) ||
                double.IsNaN(m_TopRight.X) ||
                double.IsNaN(TopRight.Y) ||
                double.IsNaN(other.m_BottomLeft.X) ||
                double.IsNaN(other.m_BottomLeft.Y) ||
                double.IsNaN(other.TopRight.X) ||
                double.IsNaN(other.TopRight.Y))
            {
                // Reached when only some coordinates are NaN. Such a box equals no box, itself
                // included.
                return false;
            }

            // Normal case is wrapping is now explicit
            if (m_BottomLeft.Equals(other.m_BottomLeft, epsilon) && m_TopRight.Equals(other.m_TopRight, epsilon))
            {
                // Corners that match within epsilon can still disagree on wrapping. With epsilon
                // 0.1, left 10 and right 9.99 wraps while right 10.01 does not, so the flags are
                // compared as well.
                return m_WrapsRightLeft.Equals(other.m_WrapsRightLeft);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the <see cref="SphericalBox2"/> IsAlmostDegenerate from the given epsilon.
        /// </summary>
        /// <param name="epsilon">An epsilon size.</param>
        /// <returns>
        ///   <c>true</c> if the specified epsilon is almost <see cref="IsDegenerate">degenerate</see> with a zero size; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAlmostDegenerate(double epsilon)
        {
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // The box is almost degenerate when either extent collapses within epsilon.
            return
                Algorithm.AlmostEqual(m_BottomLeft.X, m_TopRight.X, epsilon) ||
                Algorithm.AlmostEqual(m_BottomLeft.Y, m_TopRight.Y, epsilon);
        }

        /// <summary>
        /// Tests if a point is inside the boundaries of the <see cref="SphericalBox2"/>.
        /// </summary>
        /// <param name="point">The <see cref="Point2"/> to test.</param>
        /// <param name="epsilon">The epsilon size.</param>
        /// <returns>True if the point is inside or on the boundary of the spherical box.</returns>
        public bool IsInside(Point2 point, double epsilon)
        {
            // Check null references.
            ArgumentValidation.CheckForNullReference(point, "point");

            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // In a wrapping box the longitudes from the right edge up to the left edge form the
            // gap outside the box. With left 170 and right -170, points at 175 or -175 are inside
            // and a point at 0 falls in the gap.
            if (m_WrapsRightLeft)
            {   
                // Inside if not within the gap from top right to bottom left, and within the latitude range
                if ((!Algorithm.GreaterThan(point.X, m_TopRight.X, epsilon) ||
                     !Algorithm.LessThan(point.X, m_BottomLeft.X, epsilon)) &&
                    Algorithm.LessThanOrEquals(m_BottomLeft.Y, point.Y, epsilon) &&
                    Algorithm.GreaterThanOrEquals(m_TopRight.Y, point.Y, epsilon))
                {
                    return true;
                }
            }
            else
            {
                // In an ordinary box each coordinate must lie between its edges, widened by
                // epsilon.
                if (Algorithm.LessThanOrEquals(m_BottomLeft.X, point.X, epsilon) &&
                    Algorithm.GreaterThanOrEquals(m_TopRight.X, point.X, epsilon) &&
                    Algorithm.LessThanOrEquals(m_BottomLeft.Y, point.Y, epsilon) &&
                    Algorithm.GreaterThanOrEquals(m_TopRight.Y, point.Y, epsilon))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Intersects two <see cref="SphericalBox2"/> objects and returns a third one (nan otherwise).
        /// </summary>
        /// <param name="other">The other <see cref="SphericalBox2"/> object.</param>
        /// <param name="epsilon">The epsilon size.</param>
        /// <returns>A third <see cref="SphericalBox2"/> object.</returns>
        public SphericalBox2 Intersect(SphericalBox2 other, double epsilon)
        {
            // A Null box, not only a null reference, is rejected with ArgumentNullException.
            if (IsNull(other))
            {
                throw new ArgumentNullException("other", "The other argument cannot be null.");
            }

            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // These are the overlaps of the plain intervals: the larger lower edge and the smaller
            // upper edge. The branches below adjust the longitudes when either box wraps.
            var bottomBox = Math.Max(m_BottomLeft.Y, other.m_BottomLeft.Y);
            var topBox = Math.Min(m_TopRight.Y, other.m_TopRight.Y);
            var leftBox = Math.Max(m_BottomLeft.X, other.m_BottomLeft.X);
            var rightBox = Math.Min(m_TopRight.X, other.m_TopRight.X);
            bool intersection = false;

            // Latitudes must overlap first. Otherwise no branch sets the flag and Null is
            // returned.
            if (Algorithm.GreaterThanOrEquals(topBox, bottomBox, epsilon))
            {
                if (m_WrapsRightLeft)
                {
                    if (other.WrapsRightLeft)
                    {
                        // Both boxes contain the 180° meridian, so they always overlap in
                        // longitude. The max of the lefts and the min of the rights keep right <
                        // left, so the result wraps too: 170..-170 with 160..-175 gives 170..-175.
                        intersection = true;
                    }
                    else
                    {
                        if (Algorithm.LessThan(other.m_BottomLeft.X, 0, epsilon))
                        {
                            leftBox = other.m_BottomLeft.X;
                        }

                        if (Algorithm.GreaterThan(other.m_TopRight.X, 0, epsilon))
                        {
                            rightBox = other.m_TopRight.X;
                        }

                        if (Algorithm.GreaterThanOrEquals(rightBox, leftBox, epsilon) &&
                            (Algorithm.LessThanOrEquals(other.m_BottomLeft.X, m_TopRight.X, epsilon) ||
                             Algorithm.GreaterThanOrEquals(other.m_TopRight.X, m_BottomLeft.X, epsilon)))
                        {
                            intersection = true;
                        }
                    }
                }
                else
                {
                    if (other.WrapsRightLeft)
                    {
                        if (Algorithm.LessThan(m_BottomLeft.X, 0, epsilon))
                        {
                            leftBox = m_BottomLeft.X;
                        }

                        if (Algorithm.GreaterThan(m_TopRight.X, 0, epsilon))
                        {
                            rightBox = m_TopRight.X;
                        }

                        if (rightBox >= leftBox &&
                            (Algorithm.LessThanOrEquals(m_BottomLeft.X, other.m_TopRight.X, epsilon) ||
                             Algorithm.GreaterThanOrEquals(m_TopRight.X, other.m_BottomLeft.X, epsilon)))
                        {
                            intersection = true;
                        }
                    }
                    else
                    {
                        // For plain boxes, (0,0)-(10,10) with (5,5)-(20,20) gives (5,5)-(10,10).
                        if (Algorithm.GreaterThanOrEquals(rightBox, leftBox, epsilon))
                        {
                            intersection = true;
                        }
                    }
                }
            }

            if (intersection)
            {
                return new SphericalBox2(leftBox, bottomBox, rightBox, topBox);
            }

            // Disjoint boxes return the shared Null instance rather than throwing, so callers test
            // the result with IsNull.
            return SphericalBox2.Null;
        }
    }
}
