using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Defines extension methods for the Segment2 structure.
	/// </summary>
	public static class Segment2Extensions
	{
		#region Methods

		/// <summary>
		/// Tests the parallelism of this 2 dimensions segment with another one using the exact equality.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The tested for parallelism 2 dimensions segment.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <returns>True if both segments are parallel, false otherwise.</returns>
		public static bool IsParallel(this Segment2 mySegment, Segment2 segment)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			// The exact overload rejects degenerate segments, while the 3 dimensions version
			// accepts them; the two types answer differently for a zero-length segment.
			if (mySegment.IsDegenerate || segment.IsDegenerate)
			{
				return false;
			}
			// Two non-degenerate segments are parallel when their direction vectors are parallel;
			// a degenerate segment has no direction, so it is never reported parallel to anything.
			return (Vector2Extensions.IsParallel(mySegment.Vector, segment.Vector));
		}

		/// <summary>
		/// Tests the parallelism of this 2 dimensions segment with another one using less than epsilon difference.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The tested for parallelism 2 dimensions segment.</param>
		/// <param name="epsilon">The epsilon value used during comparisons of normal vectors.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>True if both segments are parallel, false otherwise.</returns>
		public static bool IsParallel(this Segment2 mySegment, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// Segments shorter than the tolerance count as degenerate and are never parallel, so a
			// larger epsilon turns more short segments into non-parallel ones.
			if (mySegment.IsAlmostDegenerate(epsilon) || segment.IsAlmostDegenerate(epsilon))
			{
				return false;
			}
			return (Vector2Extensions.IsParallel(mySegment.Vector, segment.Vector, epsilon));
		}

		/// <summary>
		/// Determines the closest point of this 2 dimension segment to a given point.
		/// </summary>
		/// <param name="mySegment">This 2 dimension segment.</param>
		/// <param name="point">The point.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>The closest point of this 2 dimension segment to the given point.</returns>
		public static Point2 Closest(this Segment2 mySegment, Point2 point)
		{
			return mySegment.Closest(point, 0);
		}

		/// <summary>
		/// Determines the closest point of this 2 dimension segment to a given point with a given epsilon tolerance.
		/// </summary>
		/// <param name="mySegment">This 2 dimension segment.</param>
		/// <param name="point">The point.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The closest point of this 2 dimension segment to the given point.</returns>
		public static Point2 Closest(this Segment2 mySegment, Point2 point, double epsilon)
		{
			if (Point2.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// A degenerate segment has no usable line, so its begin point stands for the whole
			// segment.
			if (mySegment.IsAlmostDegenerate(epsilon))
			{
				return mySegment.Begin;
			}
			Line2 line = new Line2(mySegment.Begin, mySegment.End);
			// The parameter is measured along the line from Begin towards End, so 0 is Begin and 1
			// is End; for example, the midpoint gives 0.5.
			double parameter = line.Parameter(point);
			// A parameter in [0, 1] means the foot of the perpendicular lies on the segment, so
			// the projection is the answer.
			if (parameter >= 0.0 && parameter <= 1.0)
			{
				return line.Project(point, epsilon);
			}
			// Outside [0, 1] the nearest point is an endpoint. On equal distances End is returned,
			// because the test is strict.
			if (mySegment.Begin.Distance(point) < mySegment.End.Distance(point))
			{
				return mySegment.Begin;
			}
			return mySegment.End;
		}

		/// <summary>
		/// Computes the distance between this 2 dimensions segment and a given point.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="point">The point to be computed of its distance to this 2 dimensions segment.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>The distance from 'point' to this 2 dimensions segment.</returns>
		public static double Distance(this Segment2 mySegment, Point2 point)
		{
			return mySegment.Distance(point, 0);
		}

		/// <summary>
		/// Computes the distance between this 2 dimensions segment and a given point with a given epsilon tolerance.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="point">The point to be computed of its distance to this 2 dimensions segment.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The distance from 'point' to this 2 dimensions segment.</returns>
		public static double Distance(this Segment2 mySegment, Point2 point, double epsilon)
		{
			if (Point2.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// The implicit conversion builds the supporting line, so the perpendicular distance
			// applies only when the projection falls on the segment.
			Line2 line = mySegment;
			Point2 projection = line.Project(point, epsilon);
			if (Contains(mySegment, projection, epsilon))
			{
				return line.Distance(point, epsilon);
			}
			// The same test runs again on the reversed segment, so that a projection rejected by
			// the first containment test for the Begin-to-End line still gets a second chance with
			// the roles of the endpoints swapped.
			Segment2 reversedSegment = new Segment2(mySegment.End, mySegment.Begin);
			Line2 reversedLine = reversedSegment;
			Point2 reversedProjection = reversedLine.Project(point, epsilon);
			if (Contains(reversedSegment, reversedProjection, epsilon))
			{
				return reversedLine.Distance(point, epsilon);
			}
			// When neither projection lies on the segment, the nearest endpoint gives the
			// distance.
			return Math.Min(point.Distance(mySegment.Begin), point.Distance(mySegment.End));
		}

		/// <summary>
		/// Computes the distance between 2 dimensions segments.
		/// </summary>
		/// <remarks>
		/// The distance between 2 dimensions segments is the minimum of each distance between their begin point and their end point.
		/// </remarks>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The 2 dimensions segment for computing.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <returns>The distance between 'mySegment' and 'segment'.</returns>
		public static double Distance(this Segment2 mySegment, Segment2 segment)
		{
			return mySegment.Distance(segment, 0);
		}

		/// <summary>
		/// Computes the distance between 2 dimensions segments with a given epsilon tolerance.
		/// </summary>
		/// <remarks>
		/// The distance between 2 dimensions segments is the minimum of each distance between their begin point and their end point.
		/// </remarks>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The 2 dimensions segment for computing.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The distance between 'mySegment' and 'segment'.</returns>
		public static double Distance(this Segment2 mySegment, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// A degenerate segment is reduced to its begin point, so the result becomes a
			// point-to-segment distance.
			if (mySegment.IsAlmostDegenerate(epsilon))
			{
				return segment.Distance(mySegment.Begin, epsilon);
			}
			if (segment.IsAlmostDegenerate(epsilon))
			{
				return mySegment.Distance(segment.Begin, epsilon);
			}
			// Crossing segments are at distance zero. Otherwise this takes the smallest of the
			// four endpoint-to-segment distances, which is then the true distance.
			if (!Point2.IsNull(mySegment.Intersect(segment, epsilon)))
			{
				return 0;
			}
			double toOtherBegin = mySegment.Distance(segment.Begin, epsilon);
			double toOtherEnd = mySegment.Distance(segment.End, epsilon);
			double toOther = Math.Min(toOtherBegin, toOtherEnd);
			double fromOtherToBegin = segment.Distance(mySegment.Begin, epsilon);
			double fromOtherToEnd = segment.Distance(mySegment.End, epsilon);
			double fromOther = Math.Min(fromOtherToBegin, fromOtherToEnd);
			return Math.Min(toOther, fromOther);
		}

		/// <summary>
		/// Determines whether this 2 dimensions segment contains a given point.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>True if this 2 dimensions segment contains the given point, false if not.</returns>
		public static bool Contains(this Segment2 mySegment, Point2 point)
		{
			return mySegment.Contains(point, 0);
		}

		/// <summary>
		/// Determines whether this 2 dimensions segment contains a given point.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>True if this 2 dimensions segment contains the given point, false if not.</returns>
		public static bool Contains(this Segment2 mySegment, Point2 point, double epsilon)
		{
			if (Point2.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// A degenerate segment contains only points equal to its begin point within epsilon.
			if (mySegment.IsAlmostDegenerate(epsilon) && mySegment.Begin.Equals(point, epsilon))
			{
				return true;
			}
			Line2 line = mySegment;
			// The parameter check keeps the point between Begin and End; the line test then checks
			// that it lies on the line within epsilon.
			double parameter = line.Parameter(point);
			if (parameter >= 0.0 && parameter <= 1.0 && line.Contains(point, epsilon))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines the intersection between this 2 dimensions segment and a given segment.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The tested for intersection 2 dimensions segment.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <returns>The intersection point of this 2 dimensions segment and the given segment.</returns>
		public static Point2 Intersect(this Segment2 mySegment, Segment2 segment)
		{
			return mySegment.Intersect(segment, 0);
		}

		/// <summary>
		/// Determines the intersection between this 2 dimensions segment and a given segment within a given tolerance.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The tested for intersection 2 dimensions segment.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The intersection point of this 2 dimensions segment and the given segment.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static Point2 Intersect(this Segment2 mySegment, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// If one segment is degenerate, the intersection is its begin point when the other
			// segment contains it, and Point2.Null otherwise.
			if (mySegment.IsAlmostDegenerate(epsilon))
			{
				if (!segment.Contains(mySegment.Begin, epsilon))
				{
					return Point2.Null;
				}
				return mySegment.Begin;
			}
			if (segment.IsAlmostDegenerate(epsilon))
			{
				if (!mySegment.Contains(segment.Begin, epsilon))
				{
					return Point2.Null;
				}
				return segment.Begin;
			}
			// When the segments share Begin and neither segment holds the other's far endpoint,
			// they touch only at that point. The inner Contains calls are exact (epsilon 0), while
			// the endpoint equality uses epsilon.
			if ((mySegment.Begin.Equals(segment.Begin, epsilon) && !mySegment.Contains(segment.End) && !segment.Contains(mySegment.End)) || (mySegment.Begin.Equals(segment.End, epsilon) && !mySegment.Contains(segment.Begin) && !segment.Contains(mySegment.End)))
			{
				return mySegment.Begin;
			}
			// This is the same shared-endpoint case, for mySegment.End.
			if ((mySegment.End.Equals(segment.Begin, epsilon) && !mySegment.Contains(segment.End) && !segment.Contains(mySegment.Begin)) || (mySegment.End.Equals(segment.End, epsilon) && !mySegment.Contains(segment.Begin) && !segment.Contains(mySegment.Begin)))
			{
				return mySegment.End;
			}
			// Parallel or collinear segments yield Point2.Null here, even when they overlap;
			// IntersectParallel reports whether they overlap.
			if (mySegment.IsParallel(segment, epsilon))
			{
				return Point2.Null;
			}
			Line2 line = new Line2(mySegment.Begin, mySegment.End);
			Line2 line2 = new Line2(segment.Begin, segment.End);
			Point2 point = line.Intersect(line2, epsilon);
			if (point == Point2.Null)
			{
				return Point2.Null;
			}
			// The crossing of the two lines must lie inside both segments' bounding ranges,
			// widened by epsilon on each side. Each axis is handled for either ordering of Begin
			// and End; for example, with Begin.X = 5, End.X = 1 and epsilon = 0.1, X values in
			// [0.9, 5.1] pass.
			if (mySegment.Begin.X < mySegment.End.X)
			{
				if (point.X + epsilon < mySegment.Begin.X || point.X - epsilon > mySegment.End.X)
				{
					return Point2.Null;
				}
			}
			else if (point.X - epsilon > mySegment.Begin.X || point.X + epsilon < mySegment.End.X)
			{
				return Point2.Null;
			}
			if (segment.Begin.X < segment.End.X)
			{
				if (point.X + epsilon < segment.Begin.X || point.X - epsilon > segment.End.X)
				{
					return Point2.Null;
				}
			}
			else if (point.X - epsilon > segment.Begin.X || point.X + epsilon < segment.End.X)
			{
				return Point2.Null;
			}
			if (mySegment.Begin.Y < mySegment.End.Y)
			{
				if (point.Y + epsilon < mySegment.Begin.Y || point.Y - epsilon > mySegment.End.Y)
				{
					return Point2.Null;
				}
			}
			else if (point.Y - epsilon > mySegment.Begin.Y || point.Y + epsilon < mySegment.End.Y)
			{
				return Point2.Null;
			}
			if (segment.Begin.Y < segment.End.Y)
			{
				if (point.Y + epsilon < segment.Begin.Y || point.Y - epsilon > segment.End.Y)
				{
					return Point2.Null;
				}
			}
			else if (point.Y - epsilon > segment.Begin.Y || point.Y + epsilon < segment.End.Y)
			{
				return Point2.Null;
			}
			return point;
		}

		/// <summary>
		/// Determines whether a segment is intersecting another parallel segment.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The tested for intersection 2 dimensions segment.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <remarks>
		/// This method assumes that both segments are parallel and do not perform any other check.
		/// </remarks>
		/// <returns>True if segments overlap, false otherwise.</returns>
		public static bool IntersectParallel(this Segment2 mySegment, Segment2 segment)
		{
			return mySegment.IntersectParallel(segment, 0);
		}

		/// <summary>
		/// Determines whether a segment is intersecting another parallel segment.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="segment">The tested for intersection 2 dimensions segment.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <remarks>
		/// This method assumes that both segments are parallel and do not perform any other check.
		/// </remarks>
		/// <returns>True if segments overlap, false otherwise.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static bool IntersectParallel(this Segment2 mySegment, Segment2 segment, double epsilon)
		{
			if (Segment2.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// Segments that are not parallel always give false, whatever the remarks say about
			// assuming parallelism.
			if (mySegment.IsParallel(segment, epsilon))
			{
				if (mySegment.IsAlmostDegenerate(epsilon) && Contains(segment, mySegment.Begin, epsilon))
				{
					return true;
				}
				if (segment.IsAlmostDegenerate(epsilon) && Contains(mySegment, segment.Begin, epsilon))
				{
					return true;
				}
				// The two segments overlap only when both endpoints of the other segment lie on
				// this segment's line; their parameters are then ordered so they can be compared
				// with this segment's [0, 1].
				Line2 line = new Line2(mySegment);
				if (line.Contains(segment.Begin, epsilon) && line.Contains(segment.End, epsilon))
				{
					double beginParameter = line.Parameter(segment.Begin);
					double endParameter = line.Parameter(segment.End);
					if (beginParameter > endParameter)
					{
						Algorithm.Swap<double>(ref beginParameter, ref endParameter);
					}
					// The parameter intervals are compared exactly, without epsilon. For example,
					// [1.2, 3] against [0, 1] gives false.
					if (beginParameter > 1.0 || endParameter < 0.0)
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines the intersection point of the 2 dimensions segment and a given ray.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <returns>The intersection point if exists, Point2.Null if not.</returns>
		public static Point2 Intersect(this Segment2 mySegment, Ray2 ray)
		{
			return mySegment.Intersect(ray, 0);
		}

		/// <summary>
		/// Determines the intersection point of the 2 dimensions segment and a given ray.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The intersection point if exists, Point2.Null if not.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static Point2 Intersect(this Segment2 mySegment, Ray2 ray, double epsilon)
		{
			if (Ray2.IsNull(ray))
			{
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// A degenerate segment intersects the ray at its begin point when the ray contains it.
			if (mySegment.IsAlmostDegenerate(epsilon) && ray.Contains(mySegment.Begin, epsilon))
			{
				return mySegment.Begin;
			}
			if (ray.IsAlmostDegenerate(epsilon) && mySegment.Contains(ray.Origin, epsilon))
			{
				return ray.Origin;
			}
			// Parallel directions yield Point2.Null; IntersectParallel handles the overlapping
			// case.
			if (mySegment.Direction.IsParallel(ray.Direction, epsilon))
			{
				return Point2.Null;
			}
			Line2 segmentLine = new Line2(mySegment);
			Line2 rayLine = new Line2(ray);
			Point2 point = segmentLine.Intersect(rayLine, epsilon);
			// The crossing of the two lines counts only if it lies on both the segment and the ray
			// within epsilon.
			if (!Point2.IsNull(point) && mySegment.Contains(point, epsilon) && ray.Contains(point, epsilon))
			{
				return point;
			}
			return Point2.Null;
		}

		/// <summary>
		/// Determines whether this 2 dimensions segment is intersecting a given parallel ray.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <returns>True if 'mySegment' is intersecting 'ray', false otherwise.</returns>
		public static bool IntersectParallel(this Segment2 mySegment, Ray2 ray)
		{
			return mySegment.IntersectParallel(ray, 0);
		}

		/// <summary>
		/// Determines whether this 2 dimensions segment is intersecting a given parallel ray.
		/// </summary>
		/// <param name="mySegment">This 2 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>True if 'mySegment' is intersecting 'ray', false otherwise.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static bool IntersectParallel(this Segment2 mySegment, Ray2 ray, double epsilon)
		{
			if (Ray2.IsNull(ray))
			{
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// Segment and ray must be parallel; beyond that, the ray origin must lie on the
			// segment line.
			if (mySegment.Direction.IsParallel(ray.Direction, epsilon))
			{
				if (mySegment.IsAlmostDegenerate(epsilon) && ray.Contains(mySegment.Begin, epsilon))
				{
					return true;
				}
				if (ray.IsAlmostDegenerate(epsilon) && mySegment.Contains(ray.Origin, epsilon))
				{
					return true;
				}
				Line2 line = new Line2(mySegment);
				if (line.Contains(ray.Origin, epsilon))
				{
					double parameter = line.Parameter(ray.Origin);
					// When the ray points the same way as the segment, it overlaps unless it
					// starts beyond End (parameter above 1).
					if (mySegment.Direction.Equals(ray.Direction, epsilon))
					{
						if (parameter > 1.0)
						{
							return false;
						}
						return true;
					}
					// When the ray points the opposite way, it overlaps unless it starts before
					// Begin (parameter below 0). Directions that are parallel but neither equal
					// nor opposite within epsilon give false.
					if (mySegment.Direction.Equals(-ray.Direction, epsilon))
					{
						if (parameter < 0.0)
						{
							return false;
						}
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Evaluates the distance of a point to a segment.
		/// </summary>
		/// <param name="mySegment">This segment.</param>
		/// <param name="point">The point.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>The distance of 'point' to this segment.</returns>
		public static double Evaluate(this Segment2 mySegment, Point2 point)
		{
			if (Point2.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}
			// This is the signed implicit line equation, not a Euclidean distance: its sign tells
			// which side of the line the point lies on, and its value is scaled by the segment
			// length. For example, Begin (0,0), End (2,0) and point (1,1) give -2.
			return (mySegment.End.Y - mySegment.Begin.Y) * point.X + (mySegment.Begin.X - mySegment.End.X) * point.Y + mySegment.End.X * mySegment.Begin.Y - mySegment.Begin.X * mySegment.End.Y;
		}
		#endregion
	}
}
