using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// A 2D polyline specified using a point set.
	/// </summary>
	[TypeConverter(typeof(Polyline2TypeConverter))]
	public sealed class Polyline2 : IPolyline2
	{
		private readonly bool isClosed;
		/// <summary>
		/// Starts as the shared empty polyline, so a null point source leaves an open or closed
		/// polyline with no points.
		/// </summary>
		private readonly IEnumerable<Point2> points = Empty;

		/// <summary>
		/// The closed flag is only stored; the points are never changed to repeat the first point
		/// at the end.
		/// </summary>
		private Polyline2(IEnumerable<Point2> points, bool isClosed, bool copy)
		{
			if (points != null)
			{
				// Copying snapshots the source once; sharing keeps the caller's sequence, which
				// may change or be lazy and is enumerated anew each time.
				this.points = copy ? new List<Point2>(points) : points;
			}
			// Assigned even when points is null, so a null source still keeps the requested closed
			// state.
			this.isClosed = isClosed;
		}

		/// <summary>
		/// Creates a polyline.
		/// </summary>
		/// <param name="points">The points in the polyline.</param>
		/// <param name="isClosed">Value indicating whether or not the polyline should be closed.</param>
		public Polyline2(IEnumerable<Point2> points, bool isClosed)
			: this(points, isClosed, true)
		{
		}

		/// <summary>
		/// Creates a simple polyline.
		/// </summary>
		/// <param name="points">The points in the polyline.</param>
		public Polyline2(IEnumerable<Point2> points)
			: this(points, false, true)
		{
		}

		/// <summary>
		/// Value indicating whether or not the polyline is closed.
		/// </summary>
		public bool IsClosed
		{
			get
			{
				return this.isClosed;
			}
		}

		#region Enumeration

		/// <summary>
		/// Gets an enumerator that iterates through each point in this point set.
		/// </summary>
		/// <returns>An enumerator that iterates through each point in this point set.</returns>
		public IEnumerator<Point2> GetEnumerator()
		{
			return this.points.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Creates a polyline that has a reference to the source points instead of a deep copy.
		/// </summary>
		/// <param name="points">The points used for the points in the created polyline.</param>
		/// <param name="isClosed">Value indicating whether or not the polyline should be closed.</param>
		/// <returns>A polyline based on the specified points.</returns>
		public static Polyline2 CreateByReference(IEnumerable<Point2> points, bool isClosed)
		{
			// Shares the caller's sequence, so changes made to it later are visible through this
			// polyline.
			return new Polyline2(points, isClosed, false);
		}

		/// <summary>
		/// Creates a polyline that has a reference to the source points instead of a deep copy.
		/// </summary>
		/// <param name="points">The points used for the points in the created polyline.</param>
		/// <returns>A polyline based on the specified points.</returns>
		public static Polyline2 CreateByReference(IEnumerable<Point2> points)
		{
			return new Polyline2(points, false, false);
		}

		/// <summary>
		/// An empty simple polyline.
		/// </summary>
		public static readonly Polyline2 Empty = new Polyline2(new Point2[0]);
	}
}
