using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Provides methods to work with instances of <see cref="Direction2"/>.
    /// </summary>
    public static class Direction2Extensions
    {
        /// <summary>
        /// Determines whether this direction is parallel to the specified direction.
        /// </summary>
        /// <param name="myDirection">The direction.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        /// <c>true</c> if these directions are parallel; <c>false</c> otherwise.
        /// </returns>
        public static bool IsParallel(this Direction2 myDirection, Direction2 direction)
        {
            if (Direction2.IsNull(direction))
            {
                throw new ArgumentNullException("direction", "The direction argument cannot be null.");
            }

            return myDirection.Data.IsParallel(direction.Data);
        }

        /// <summary>
        /// Determines whether this direction is parallel to the specified direction.
        /// </summary>
        /// <param name="myDirection">The direction.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if these directions are parallel; <c>false</c> otherwise.
        /// </returns>
        public static bool IsParallel(this Direction2 myDirection, Direction2 direction, double epsilon)
        {
            if (Direction2.IsNull(direction))
            {
                throw new ArgumentNullException("direction", "The direction argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            return myDirection.Data.IsParallel(direction.Data, epsilon);
        }

        /// <summary>
        /// Determines whether this direction is perpendicular to the specified direction.
        /// </summary>
        /// <param name="myDirection">The direction.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        /// <c>true</c> if these directions are perpendicular; <c>false</c> otherwise.
        /// </returns>
        public static bool IsPerpendicular(this Direction2 myDirection, Direction2 direction)
        {
            if (Direction2.IsNull(direction))
            {
                throw new ArgumentNullException("direction", "The direction argument cannot be null.");
            }

            // Exact comparison with zero, so any rounding in the components makes this false; use
            // the overload that takes an epsilon for computed directions.
            return Vector2.Dot(myDirection, direction) == 0.0;
        }

        /// <summary>
        /// Determines whether this direction is perpendicular to the specified direction.
        /// </summary>
        /// <param name="myDirection">The direction.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="epsilon">The epsilon.</param>
        /// <returns>
        /// <c>true</c> if these directions are perpendicular; <c>false</c> otherwise.
        /// </returns>
        public static bool IsPerpendicular(this Direction2 myDirection, Direction2 direction, double epsilon)
        {
            if (Direction2.IsNull(direction))
            {
                throw new ArgumentNullException("direction", "The direction argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // The dot product of two unit directions is the cosine of the angle between them, so
            // this tests whether that cosine is within epsilon of zero.
            return Algorithm.AlmostEqual(Vector2.Dot(myDirection, direction), 0.0, epsilon);
        }

        /// <summary>
        /// Rotates this direction by the specified angle.
        /// </summary>
        /// <param name="myDirection">The direction.</param>
        /// <param name="angle">The angle.</param>
        /// <returns>
        /// The rotated direction.
        /// </returns>
        public static Direction2 Rotate(this Direction2 myDirection, Angle angle)
        {
            if (Angle.IsNull(angle))
            {
                throw new ArgumentNullException("angle", "The angle argument cannot be null.");
            }

            // Standard 2D rotation, counter-clockwise for a positive angle. For example, (1,0)
            // rotated by 90 degrees gives (0,1).
            double nx = myDirection.X * angle.Cos - myDirection.Y * angle.Sin;
            double ny = myDirection.X * angle.Sin + myDirection.Y * angle.Cos;
            // The rotated components are passed to a new Direction2 rather than changing this one.
            return new Direction2(nx, ny);
        }
    }
}
