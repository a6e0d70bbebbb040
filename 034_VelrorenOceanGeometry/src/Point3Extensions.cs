using System;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Supplies a set of static methods to operate on instances of the <see cref="Point3"/> structure.
	/// </summary>
	public static class Point3Extensions
	{
		/// <summary>
		/// Compute the distance to another point.
		/// </summary>
		/// <param name="myPoint">My point</param>
		/// <param name="point">The other point.</param>
		/// <returns>The distance</returns>
		/// <exception cref="ArgumentNullException">The point argument is a null reference (Nothing in Visual Basic).</exception>
		public static double Distance(this Point3 myPoint, Point3 point)
		{
			// Point3 is a structure, so a missing point is signalled by Point3.IsNull rather than
			// a null reference; only the second point is checked, never the receiver.
			if (Point3.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}

			// Plain Euclidean distance; for example (0,0,0) to (3,4,0) gives sqrt(9 + 16 + 0) = 5.
			return Math.Sqrt(
				Math.Pow(myPoint.X - point.X, 2.0) +
				Math.Pow(myPoint.Y - point.Y, 2.0) +
				Math.Pow(myPoint.Z - point.Z, 2.0));
		}

		/// <summary>
		/// Construct the smallest box containing the point.
		/// </summary>
		/// <param name="myPoint">My point</param>
		/// <param name="length">The length in X dimension.</param>
		/// <param name="width">The length in Y dimension.</param>
		/// <param name="height">The length in Z dimension.</param>
		/// <returns>The smallest box containing the point.</returns>
		/// <exception cref="ArgumentException">The length argument is NaN.<br/>-or-<br/>The width argument is NaN.<br/>-or-<br/>The height argument is NaN.</exception>
		public static Box3 Box(this Point3 myPoint, double length, double width, double height)
		{
			// NaN sizes are rejected, but negative or infinite sizes pass through and yield
			// corners in reversed or infinite positions.
			if (Double.IsNaN(length))
			{
				throw new ArgumentException("The length argument cannot be NaN.", "length");
			}

			if (Double.IsNaN(width))
			{
				throw new ArgumentException("The width argument cannot be NaN.", "width");
			}

			if (Double.IsNaN(height))
			{
				throw new ArgumentException("The height argument cannot be NaN.", "height");
			}

			// The box is centred on the point, half of each size on either side; a point at
			// (10,0,0) with length 4 gives X from 8 to 12.
			var corner1 = new Point3(myPoint.X - length / 2.0, myPoint.Y - width / 2.0, myPoint.Z - height / 2.0);
			var corner2 = new Point3(myPoint.X + length / 2.0, myPoint.Y + width / 2.0, myPoint.Z + height / 2.0);

			return new Box3(corner1, corner2);
		}
	}
}
