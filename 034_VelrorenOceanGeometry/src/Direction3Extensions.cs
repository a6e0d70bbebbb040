using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Provides methods to work with instances of <see cref="Direction3"/>.
    /// </summary>
    public static class Direction3Extensions
    {
        /// <summary>
        /// Determines whether this direction is parallel to the specified direction.
        /// </summary>
        /// <param name="myDirection">The direction.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>
        /// <c>true</c> if these directions are parallel; <c>false</c> otherwise.
        /// </returns>
        public static bool IsParallel(this Direction3 myDirection, Direction3 direction)
        {
            if (Direction3.IsNull(direction))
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
        public static bool IsParallel(this Direction3 myDirection, Direction3 direction, double epsilon)
        {
            if (Direction3.IsNull(direction))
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
        public static bool IsPerpendicular(this Direction3 myDirection, Direction3 direction)
        {
            if (Direction3.IsNull(direction))
            {
                throw new ArgumentNullException("direction", "The direction argument cannot be null.");
            }

            // Exact comparison with zero, so any rounding in the components makes this false; use
            // the overload that takes an epsilon for computed directions.
            return Vector3.Dot(myDirection, direction) == 0.0;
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
        public static bool IsPerpendicular(this Direction3 myDirection, Direction3 direction, double epsilon)
        {
            if (Direction3.IsNull(direction))
            {
                throw new ArgumentNullException("direction", "The direction argument cannot be null.");
            }

            if (Double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // The dot product of two unit directions is the cosine of the angle between them, so
            // this tests whether that cosine is within epsilon of zero.
            return Algorithm.AlmostEqual(Vector3.Dot(myDirection, direction), 0.0, epsilon);
        }
    }
}
