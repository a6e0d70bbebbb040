namespace Velroren.Ocean.Geometry {
    using System;

    /// <summary>
    /// Implements a collection of point 2 extensions.
    /// </summary>
    public static class Point2Extensions {
        /// <summary>
        /// Compute the distance between two points.
        /// </summary>
        /// <returns>
        /// The distance between the two points.
        /// </returns>
        public static double Distance(this Point2 myPoint, Point2 point) {
            if (Point2.IsNull(point)) {
                throw new ArgumentNullException("The input point can not be null");
            }

            // Euclidean distance. For (0, 0) and (3, 4) the result is 5.
            var distance = Math.Sqrt(Math.Pow(myPoint.X - point.X, 2) + Math.Pow(myPoint.Y - point.Y, 2));
            return distance;
        }

        /// <summary>
        /// Make a box around a point and return it.
        /// </summary>
        /// <param name="myPoint">The point to box.</param>
        /// <param name="width">The width of the box.</param>
        /// <param name="height">The height of the box.</param>
        /// <returns>A 2-d box around the point using the arguments as dimensions.</returns>
        public static Box2 Box(this Point2 myPoint, double width, double height) {
            // double.NaN.Equals(double.NaN) is true, so this check does catch NaN, unlike ==.
            // Negative sizes are not rejected and would swap min and max.
            if (width.Equals(double.NaN) || height.Equals(double.NaN)) {
                throw new ArgumentException("The input arguments cannot be null");
            }

            // The box is centred on the point. Width 4 and height 2 at (1, 1) give min (-1, 0) and
            // max (3, 2).
            var min = new Point2(myPoint.X - width / 2, myPoint.Y - height / 2);
            var max = new Point2(myPoint.X + width / 2, myPoint.Y + height / 2);

            return new Box2(min, max);
        }
    }
}
