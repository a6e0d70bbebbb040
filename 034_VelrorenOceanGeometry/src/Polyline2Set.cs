using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// A set of <see cref="Polyline2"/> objects.
	/// </summary>
	[TypeConverter(typeof(Polyline2SetTypeConverter))]
	public class Polyline2Set : IPolyline2Set
	{
		/// <summary>
		/// A null polylines argument leaves this shared empty set in place.
		/// </summary>
		private readonly IEnumerable<IPolyline2> polylines = Empty;

		private Polyline2Set(IEnumerable<IPolyline2> polylines, bool copy)
		{
			if (polylines != null)
			{
				// A copy holds only the references to the polylines; the polylines themselves are
				// still shared.
				this.polylines = copy ? new List<IPolyline2>(polylines) : polylines;
			}
		}

		/// <summary>
		/// A polyline set.
		/// </summary>
		/// <param name="polylines">The polylines in this set.</param>
		public Polyline2Set(IEnumerable<IPolyline2> polylines)
			: this(polylines, true)
		{
		}

		/// <summary>
		/// Returns an enumerator that iterates through each polyline in this polyline set.
		/// </summary>
		/// <returns>An enumerator that iterates through each polyline in this polyline set.</returns>
		public IEnumerator<IPolyline2> GetEnumerator()
		{
			return this.polylines.GetEnumerator();
		}

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		#region IPoint2SetSource Members

		/// <summary>
		/// All the points in this polyline set.
		/// </summary>
		public IPoint2Set Points
		{
			get
			{
				// Built fresh on each access and holding a lazy sequence, so it reflects the
				// polylines at the time of enumeration; closed polylines contribute no extra
				// closing point.
				return CompositePoint2Set.CreateByReference(this.GetPointSets());
			}
		}

		/// <summary>
		/// Each polyline is itself a point set, so it is yielded directly without copying its
		/// points.
		/// </summary>
		private IEnumerable<IPoint2Set> GetPointSets()
		{
			foreach (IPolyline2 polyline in this.polylines)
			{
				yield return polyline;
			}
		}

		#endregion

		/// <summary>
		/// Creates a polyline set that has a reference to the source polylines instead of a deep copy.
		/// </summary>
		/// <param name="polylines">The polylines used for the polylines in the created instance.</param>
		/// <returns>A polyline set based on the specified polylines.</returns>
		public static Polyline2Set CreateByReference(IEnumerable<IPolyline2> polylines)
		{
			// Shares the caller's sequence, so later additions or removals there change this set.
			return new Polyline2Set(polylines, false);
		}

		/// <summary>
		/// An empty polyline set.
		/// </summary>
		public static readonly IPolyline2Set Empty = new Polyline2Set(new Polyline2[0]);
	}
}
