using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// A set of three-dimensional points.
	/// </summary>
	[TypeConverter(typeof(Point3SetTypeConverter))]
	public class Point3Set : IPoint3Set
	{
		/// <summary>
		/// Defaults to the shared empty set so that a null argument gives an empty set instead of a
		/// null field.
		/// </summary>
		private readonly IEnumerable<Point3> points = Empty;

		/// <summary>
		/// With copy set, the points are snapshotted into a list; without it, later changes to the
		/// source show through and the source is enumerated again on every pass.
		/// </summary>
		private Point3Set(IEnumerable<Point3> points, bool copy)
		{
			if (points != null)
			{
				// A null source is silently treated as empty rather than throwing.
				this.points = copy ? new List<Point3>(points) : points;
			}
		}

		/// <summary>
		/// A point set.
		/// </summary>
		/// <param name="points">The points in this set.</param>
		public Point3Set(IEnumerable<Point3> points)
			: this(points, true)
		{
		}

		/// <summary>
		/// Returns an enumerator that iterates through each point in this point set.
		/// </summary>
		/// <returns>An enumerator that iterates through each point in this point set.</returns>
		public IEnumerator<Point3> GetEnumerator()
		{
			return this.points.GetEnumerator();
		}

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Creates a point set that has a reference to the source points instead of a deep copy.
		/// </summary>
		/// <param name="points">The points used for the points in the created instance.</param>
		/// <returns>A point set based on the specified points.</returns>
		public static Point3Set CreateByReference(IEnumerable<Point3> points)
		{
			return new Point3Set(points, false);
		}

		/// <summary>
		/// An empty point set.
		/// </summary>
		public static readonly IPoint3Set Empty = new Point3Set(new Point3[0]);
	}
}
