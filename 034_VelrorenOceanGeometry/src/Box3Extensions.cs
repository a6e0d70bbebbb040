using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Provides methods to work with instances of <see cref="Box3"/>.
    /// </summary>
    public static class Box3Extensions
    {
        /// <summary>
        /// Determines whether the specified point is inside the box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="point">The point.</param>
        /// <returns>
        /// <c>true</c> if the specified point is inside the box; <c>false</c> otherwise.
        /// </returns>
        public static bool Contains(this Box3 myBox, Point3 point)
        {
            // Delegates with a zero tolerance, so a point lying exactly on a face still counts as
            // inside.
            return Contains(myBox, point, 0.0);
        }

        /// <summary>
        /// Determines whether the specified point is inside the box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="point">The point.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if the specified point is inside the box; <c>false</c> otherwise.
        /// </returns>
        public static bool Contains(this Box3 myBox, Point3 point, double epsilon)
        {
            // Only the point is validated; the box itself is read as given, and no check is made
            // that Min is below Max.
            ArgumentValidation.CheckForNullReference(point, "point");
            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Each axis needs Min <= coordinate <= Max within epsilon. A positive epsilon widens
            // the box: with Min.X = 0 and epsilon = 0.1, X = -0.05 passes.
            return Algorithm.LessThanOrEquals(myBox.Min.X, point.X, epsilon)
                   && Algorithm.GreaterThanOrEquals(myBox.Max.X, point.X, epsilon)
                   && Algorithm.LessThanOrEquals(myBox.Min.Y, point.Y, epsilon)
                   && Algorithm.GreaterThanOrEquals(myBox.Max.Y, point.Y, epsilon)
                   && Algorithm.LessThanOrEquals(myBox.Min.Z, point.Z, epsilon)
                   && Algorithm.GreaterThanOrEquals(myBox.Max.Z, point.Z, epsilon);
        }

        /// <summary>
        /// Determines whether the specified segment is inside the box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="segment">The segment.</param>
        /// <returns>
        /// <c>true</c> if the specified segment is inside the box; <c>false</c> otherwise.
        /// </returns>
        public static bool Contains(this Box3 myBox, Segment3 segment)
        {
            // Uses zero tolerance, so both endpoints must lie inside or exactly on the box faces.
            return Contains(myBox, segment, 0.0);
        }

        /// <summary>
        /// Determines whether the specified segment is inside the box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="segment">The segment.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if the specified segment is inside the box; <c>false</c> otherwise.
        /// </returns>
        public static bool Contains(this Box3 myBox, Segment3 segment, double epsilon)
        {
            if (Segment3.IsNull(segment))
            {
                throw new ArgumentNullException("segment", "The segment argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Checking the two endpoints is enough, because a box is convex and so holds every
            // point between them.
            return Contains(myBox, segment.Begin, epsilon) && Contains(myBox, segment.End, epsilon);
        }

        /// <summary>
        /// Determines whether the specified box is inside this box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <returns>
        /// <c>true</c> if the specified box is inside this box; <c>false</c> otherwise.
        /// </returns>
        public static bool Contains(this Box3 myBox, Box3 box)
        {
            // Uses zero tolerance, so an inner box that shares a face with this box still counts
            // as contained.
            return Contains(myBox, box, 0.0);
        }

        /// <summary>
        ///  Determines whether the specified box is inside this box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if the specified box is inside this box; <c>false</c> otherwise.
        /// </returns>
        public static bool Contains(this Box3 myBox, Box3 box, double epsilon)
        {
            if (Box3.IsNull(box))
            {
                throw new ArgumentNullException("box", "The box argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Only the two corners are tested. That is enough because an axis-aligned box spans
            // every point between its Min and Max corners.
            return Contains(myBox, box.Min, epsilon) && Contains(myBox, box.Max, epsilon);
        }

        /// <summary>
        /// Determines whether the specified box is outside this box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <returns>
        /// <c>true</c> if the specified box is outside this box; <c>false</c> otherwise.
        /// </returns>
        public static bool IsOutside(this Box3 myBox, Box3 box)
        {
            // Uses zero tolerance, so boxes that only touch at a face are not outside each other.
            return IsOutside(myBox, box, 0.0);
        }

        /// <summary>
        /// Determines whether the specified box is outside this box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if the specified box is outside this box; <c>false</c> otherwise.
        /// </returns>
        public static bool IsOutside(this Box3 myBox, Box3 box, double epsilon)
        {
            if (Box3.IsNull(box))
            {
                throw new ArgumentNullException("box", "The box argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // The corner checks come first because they are cheap. The Intersect call is still
            // needed, since a box can surround this one with neither corner inside it.
            return !Contains(myBox, box.Min, epsilon) && !Contains(myBox, box.Max, epsilon)
                   && !Intersect(myBox, box, epsilon);
        }

        /// <summary>
        /// Determines whether the specified box intersects this box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <returns>
        /// <c>true</c> if the specified box intersects this box; <c>false</c> otherwise.
        /// </returns>
        public static bool Intersect(this Box3 myBox, Box3 box)
        {
            // Uses zero tolerance, so boxes that only touch along a face or edge count as
            // intersecting.
            return Intersect(myBox, box, 0.0);
        }

        /// <summary>
        /// Determines whether the specified box intersects this box.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if the specified box intersects this box; <c>false</c> otherwise.
        /// </returns>
        public static bool Intersect(this Box3 myBox, Box3 box, double epsilon)
        {
            if (Box3.IsNull(box))
            {
                throw new ArgumentNullException("box", "The box argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Separating-axis test: the boxes are apart on X when one box ends before the other
            // begins. Touching edges are not separated, because the test is strict.
            if (Algorithm.LessThan(myBox.Max.X, box.Min.X, epsilon)
                || Algorithm.LessThan(box.Max.X, myBox.Min.X, epsilon))
            {
                return false;
            }

            if (Algorithm.LessThan(myBox.Max.Y, box.Min.Y, epsilon)
                || Algorithm.LessThan(box.Max.Y, myBox.Min.Y, epsilon))
            {
                return false;
            }

            if (Algorithm.LessThan(myBox.Max.Z, box.Min.Z, epsilon)
                || Algorithm.LessThan(box.Max.Z, myBox.Min.Z, epsilon))
            {
                return false;
            }

            // There is no gap on any of the three axes, so the intervals overlap on every axis and
            // the boxes intersect.
            return true;
        }

        /// <summary>
        /// Extends this box so that the specified margin is included.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="z">The z coordinate.</param>
        /// <returns>The extended box.</returns>
        public static Box3 Extend(this Box3 myBox, double x, double y, double z)
        {
            if (Double.IsNaN(x))
            {
                throw new ArgumentException("The x argument cannot be NaN.", "x");
            }

            if (Double.IsNaN(y))
            {
                throw new ArgumentException("The y argument cannot be NaN.", "y");
            }

            if (Double.IsNaN(z))
            {
                throw new ArgumentException("The z argument cannot be NaN.", "z");
            }

            // The margin is taken off Min and added to Max on each axis. With Min.X = 1, Max.X = 3
            // and x = 2 this gives -1..5. A negative margin shrinks the box and can leave Min
            // above Max.
            var min = new Point3(myBox.Min.X - x, myBox.Min.Y - y, myBox.Min.Z - z);
            var max = new Point3(myBox.Max.X + x, myBox.Max.Y + y, myBox.Max.Z + z);
            return new Box3(min, max);
        }

        /// <summary>
        /// Extends this box so that the specified box is included.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="box">The box.</param>
        /// <returns>The extended box.</returns>
        public static Box3 Extend(this Box3 myBox, Box3 box)
        {
            if (Box3.IsNull(box))
            {
                throw new ArgumentNullException("box", "The box argument cannot be null.");
            }

            // Only Min is compared with Min and Max with Max, so both boxes are assumed to be well
            // formed.
            var min = new Point3(
                Math.Min(myBox.Min.X, box.Min.X), Math.Min(myBox.Min.Y, box.Min.Y), Math.Min(myBox.Min.Z, box.Min.Z));
            var max = new Point3(
                Math.Max(myBox.Max.X, box.Max.X), Math.Max(myBox.Max.Y, box.Max.Y), Math.Max(myBox.Max.Z, box.Max.Z));
            return new Box3(min, max);
        }

        /// <summary>
        /// Extends this box so that the specified segment is included.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="segment">The segment.</param>
        /// <returns>The extended box.</returns>
        public static Box3 Extend(this Box3 myBox, Segment3 segment)
        {
            if (Segment3.IsNull(segment))
            {
                throw new ArgumentNullException("segment", "The segment argument cannot be null.");
            }

            // A segment's endpoints can be in either order, so they are sorted per axis before
            // merging with the box.
            double xBeg = Math.Min(segment.Begin.X, segment.End.X);
            double xEnd = Math.Max(segment.Begin.X, segment.End.X);
            double yBeg = Math.Min(segment.Begin.Y, segment.End.Y);
            double yEnd = Math.Max(segment.Begin.Y, segment.End.Y);
            double zBeg = Math.Min(segment.Begin.Z, segment.End.Z);
            double zEnd = Math.Max(segment.Begin.Z, segment.End.Z);
            var min = new Point3(Math.Min(myBox.Min.X, xBeg), Math.Min(myBox.Min.Y, yBeg), Math.Min(myBox.Min.Z, zBeg));
            var max = new Point3(Math.Max(myBox.Max.X, xEnd), Math.Max(myBox.Max.Y, yEnd), Math.Max(myBox.Max.Z, zEnd));
            return new Box3(min, max);
        }

        /// <summary>
        /// Extends this box so that the specified point is included.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="point">The point.</param>
        /// <returns>The extended box.</returns>
        public static Box3 Extend(this Box3 myBox, Point3 point)
        {
            if (Point3.IsNull(point))
            {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }

            // A point already inside the box leaves it unchanged.
            var min = new Point3(
                Math.Min(myBox.Min.X, point.X), Math.Min(myBox.Min.Y, point.Y), Math.Min(myBox.Min.Z, point.Z));
            var max = new Point3(
                Math.Max(myBox.Max.X, point.X), Math.Max(myBox.Max.Y, point.Y), Math.Max(myBox.Max.Z, point.Z));
            return new Box3(min, max);
        }

        /// <summary>
        /// Translates this box by the specified amount.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="z">The z coordinate.</param>
        /// <returns>The translated box.</returns>
        public static Box3 Translate(this Box3 myBox, double x, double y, double z)
        {
            if (Double.IsNaN(x))
            {
                throw new ArgumentException("The x argument cannot be NaN.", "x");
            }

            if (Double.IsNaN(y))
            {
                throw new ArgumentException("The y argument cannot be NaN.", "y");
            }

            if (Double.IsNaN(z))
            {
                throw new ArgumentException("The z argument cannot be NaN.", "z");
            }

            // Min and Max move by the same amount, so the box keeps its size.
            var min = new Point3(myBox.Min.X + x, myBox.Min.Y + y, myBox.Min.Z + z);
            var max = new Point3(myBox.Max.X + x, myBox.Max.Y + y, myBox.Max.Z + z);
            return new Box3(min, max);
        }

        /// <summary>
        /// Translates this box by the specified amount.
        /// </summary>
        /// <param name="myBox">The box.</param>
        /// <param name="vector">The vector.</param>
        /// <returns>The translated box.</returns>
        public static Box3 Translate(this Box3 myBox, Vector3 vector)
        {
            if (Vector3.IsNull(vector))
            {
                throw new ArgumentNullException("vector", "The vector argument cannot be null.");
            }

            // The NaN checks happen in the overload that takes three coordinates.
            return Translate(myBox, vector.X, vector.Y, vector.Z);
        }
    }
}
