using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Defines extension methods for the Segment3 structure.
	/// </summary>
	public static class Segment3Extensions
	{
		#region Methods

		/// <summary>
		/// Tests the parallelism of a 3 dimensions segment with another one using the exact equality.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The segment for parallelism test.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <returns>True if both segments are parallel, false otherwise.</returns>
		public static bool IsParallel(this Segment3 mySegment, Segment3 segment)
		{
			if (Segment3.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			// Unlike Segment2, a degenerate 3 dimensions segment counts as parallel to any
			// segment.
			if (mySegment.IsDegenerate || segment.IsDegenerate)
			{
				return true;
			}
			return (Vector3Extensions.IsParallel(mySegment.Vector, segment.Vector));
		}

		/// <summary>
		/// Tests the parallelism of a 3 dimensions segment with another one using less than epsilon difference.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The segment for parallelism test.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>True if both segments are parallel, false otherwise.</returns>
		public static bool IsParallel(this Segment3 mySegment, Segment3 segment, double epsilon)
		{
			if (Segment3.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// A segment shorter than the tolerance counts as parallel to everything, so callers
			// that branch on parallelism take the parallel path for such segments.
			if (mySegment.IsAlmostDegenerate(epsilon) || segment.IsAlmostDegenerate(epsilon))
			{
				return true;
			}
			return (Vector3Extensions.IsParallel(mySegment.Vector, segment.Vector, epsilon));
		}

		/// <summary>
		/// Determines the closest point of a 3 dimensions segment to a point.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>The closest point of the segment to the given point.</returns>
		public static Point3 Closest(this Segment3 mySegment, Point3 point)
		{
			return mySegment.Closest(point, 0);
		}

		/// <summary>
		/// Determines the closest point of a 3 dimensions segment to a point with a given epsilon tolerance.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The closest point of the segment to the given point.</returns>
		public static Point3 Closest(this Segment3 mySegment, Point3 point, double epsilon)
		{
			if (Point3.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			if (mySegment.IsAlmostDegenerate(epsilon))
			{
				return mySegment.Begin;
			}
			Line3 line = new Line3(mySegment.Begin, mySegment.End);
			// The parameter is 0 at Begin and 1 at End; only the values in [0, 1] project onto the
			// segment.
			double parameter = line.Parameter(point);
			if (parameter >= 0.0 && parameter <= 1.0)
			{
				return line.Project(point, epsilon);
			}
			// On equal endpoint distances End is returned, because the test is strict.
			if (mySegment.Begin.Distance(point) < mySegment.End.Distance(point))
			{
				return mySegment.Begin;
			}
			return mySegment.End;
		}

		/// <summary>
		/// Computes the distance of a 3 dimensions segment to a point.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>The distance from the 3 dimensions segment to the point.</returns>
		public static double Distance(this Segment3 mySegment, Point3 point)
		{
			return mySegment.Distance(point, 0);
		}

		/// <summary>
		/// Computes the distance of a 3 dimensions segment to a point with a given epsilon tolerance.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The distance from the 3 dimensions segment to the point.</returns>
		public static double Distance(this Segment3 mySegment, Point3 point, double epsilon)
		{
			if (Point3.IsNull(point))
			{
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// The perpendicular distance is used only when the projection lies on the segment; the
			// reversed segment is tried next, and after that the nearest endpoint.
			Line3 line = mySegment;
			Point3 projection = line.Project(point, epsilon);
			if (Contains(mySegment, projection, epsilon))
			{
				return line.Distance(point, epsilon);
			}
			Segment3 reversedSegment = new Segment3(mySegment.End, mySegment.Begin);
			Line3 reversedLine = reversedSegment;
			Point3 reversedProjection = reversedLine.Project(point, epsilon);
			if (Contains(reversedSegment, reversedProjection, epsilon))
			{
				return reversedLine.Distance(point, epsilon);
			}
			return Math.Min(point.Distance(mySegment.Begin), point.Distance(mySegment.End));
		}

		/// <summary>
		/// Computes the distance between 2 segments.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The 3 dimensions segment to be computed its distance to this 3 dimensions segment.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <returns>The distance between 'segment' and this 3 dimensions segment.</returns>
		public static double Distance(this Segment3 mySegment, Segment3 segment)
		{
			return mySegment.Distance(segment, 0);
		}

		/// <summary>
		/// Computes the distance between 2 segments with a given epsilon tolerance.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The 3 dimensions segment to be computed its distance to this 3 dimensions segment.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The distance between 'segment' and this 3 dimensions segment.</returns>
		public static double Distance(this Segment3 mySegment, Segment3 segment, double epsilon)
		{
			if (Segment3.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// A degenerate segment is reduced to its begin point, which also keeps the zero-length
			// dot products below out of the computation.
			if (mySegment.IsAlmostDegenerate(epsilon))
			{
				return segment.Distance(mySegment.Begin, epsilon);
			}
			if (segment.IsAlmostDegenerate(epsilon))
			{
				return mySegment.Distance(segment.Begin, epsilon);
			}
			// Closest points are written as Begin1 + s*vector and Begin2 + t*vector2, with s and t
			// clamped to [0, 1]; each is kept as a numerator/denominator pair so the clamping can
			// be done before dividing.
			Vector3 vector = mySegment.End - mySegment.Begin;
			Vector3 vector2 = segment.End - segment.Begin;
			Vector3 other = mySegment.Begin - segment.Begin;
			double dot11 = Vector3.Dot(vector, vector);
			double dot12 = Vector3.Dot(vector, vector2);
			double dot22 = Vector3.Dot(vector2, vector2);
			double dot1Other = Vector3.Dot(vector, other);
			double dot2Other = Vector3.Dot(vector2, other);
			// This denominator is the squared norm of the cross product of the two directions. For
			// example, directions (1,0,0) and (0,1,0) give 1*1 - 0 = 1.
			double denominator = dot11 * dot22 - dot12 * dot12;
			double sNumerator;
			double sDenominator = sNumerator = denominator;
			double tNumerator;
			double tDenominator = tNumerator = denominator;
			// Near-parallel segments, below 1E-12 relative to the product of the squared lengths
			// and independent of epsilon, fix s at 0 and solve t alone, because the general
			// solution divides by a value close to zero.
			if (denominator < 1E-12 * dot11 * dot22)
			{
				sNumerator = 0.0;
				sDenominator = 1.0;
				tNumerator = dot2Other;
				tDenominator = dot22;
			}
			else
			{
				sNumerator = dot12 * dot2Other - dot22 * dot1Other;
				tNumerator = dot11 * dot2Other - dot12 * dot1Other;
				// If s falls outside [0, 1], it is clamped to the nearer end, and t is recomputed
				// for that end of this segment.
				if (sNumerator < 0.0)
				{
					sNumerator = 0.0;
					tNumerator = dot2Other;
					tDenominator = dot22;
				}
				else if (sNumerator > sDenominator)
				{
					sNumerator = sDenominator;
					tNumerator = dot2Other + dot12;
					tDenominator = dot22;
				}
			}
			// If t falls outside [0, 1], it is clamped, and s is recomputed against that end of
			// the other segment and clamped in turn.
			if (tNumerator < 0.0)
			{
				tNumerator = 0.0;
				if (-dot1Other < 0.0)
				{
					sNumerator = 0.0;
				}
				else if (-dot1Other > dot11)
				{
					sNumerator = sDenominator;
				}
				else
				{
					sNumerator = -dot1Other;
					sDenominator = dot11;
				}
			}
			else if (tNumerator > tDenominator)
			{
				tNumerator = tDenominator;
				if (-dot1Other + dot12 < 0.0)
				{
					sNumerator = 0.0;
				}
				else if (-dot1Other + dot12 > dot11)
				{
					sNumerator = sDenominator;
				}
				else
				{
					sNumerator = -dot1Other + dot12;
					sDenominator = dot11;
				}
			}
			// Numerators below 1E-06 times their denominator are snapped to 0, so a near-zero
			// parameter is taken as exactly 0.
			double sParameter = (Math.Abs(sNumerator) < 1E-06 * sDenominator) ? 0.0 : (sNumerator / sDenominator);
			double tParameter = (Math.Abs(tNumerator) < 1E-06 * tDenominator) ? 0.0 : (tNumerator / tDenominator);
			// This is the vector between the two closest points; its norm is the distance.
			Vector3 difference = other + sParameter * vector - tParameter * vector2;
			return difference.Norm;
		}

		/// <summary>
		/// Determines whether a 3 dimensions segment contains a given point.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <returns>True if the segment contains the given point, false if not.</returns>
		public static bool Contains(this Segment3 mySegment, Point3 point)
		{
			return mySegment.Contains(point, 0);
		}

		/// <summary>
		/// Determines whether a 3 dimensions segment contains a given point.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="point">The point.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'point' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>True if the segment contains the given point, false if not.</returns>
		public static bool Contains(this Segment3 mySegment, Point3 point, double epsilon)
		{
			if (Point3.IsNull(point))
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
			Line3 line = mySegment;
			double parameter = line.Parameter(point);
			if (parameter >= 0.0 && parameter <= 1.0 && line.Contains(point, epsilon))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether two segments are intersecting.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The 3 dimensions segment for intersection test.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <returns>The intersection point if exists, Point3.Null if no.</returns>
		public static Point3 Intersect(this Segment3 mySegment, Segment3 segment)
		{
			return mySegment.Intersect(segment, 0);
		}

		/// <summary>
		/// Determines whether two segments are intersecting.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The 3 dimensions segment for intersection test.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The intersection point if exists, Point3.Null if no.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static Point3 Intersect(this Segment3 mySegment, Segment3 segment, double epsilon)
		{
			if (Segment3.IsNull(segment))
			{
				throw new ArgumentNullException("segment", "The segment argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			if (mySegment.IsAlmostDegenerate(epsilon) && segment.Contains(mySegment.Begin, epsilon))
			{
				return mySegment.Begin;
			}
			if (segment.IsAlmostDegenerate(epsilon) && mySegment.Contains(segment.Begin, epsilon))
			{
				return segment.Begin;
			}
			// A shared endpoint is returned directly when the segments meet only there. The inner
			// Contains calls use exact comparison, while the endpoint equality uses epsilon.
			if ((mySegment.Begin.Equals(segment.Begin, epsilon) && !mySegment.Contains(segment.End) && !segment.Contains(mySegment.End)) || (mySegment.Begin.Equals(segment.End, epsilon) && !mySegment.Contains(segment.Begin) && !segment.Contains(mySegment.End)))
			{
				return mySegment.Begin;
			}
			if ((mySegment.End.Equals(segment.Begin, epsilon) && !mySegment.Contains(segment.End) && !segment.Contains(mySegment.Begin)) || (mySegment.End.Equals(segment.End, epsilon) && !mySegment.Contains(segment.Begin) && !segment.Contains(mySegment.Begin)))
			{
				return mySegment.End;
			}
			// Collinear segments give Point3.Null. Segments that are parallel but not collinear
			// fall through to the line intersection, which is expected to fail.
			if (mySegment.IsParallel(segment, epsilon))
			{
				Line3 line = new Line3(mySegment);
				if (line.Contains(segment.Begin, epsilon) && line.Contains(segment.End, epsilon))
				{
					return Point3.Null;
				}
			}
			Line3 segmentLine = new Line3(mySegment.Begin, mySegment.End);
			Line3 line2 = new Line3(segment.Begin, segment.End);
			Point3 point = segmentLine.Intersect(line2, epsilon);
			// The crossing of the two lines must lie on both segments within epsilon.
			if (!Point3.IsNull(point) && mySegment.Contains(point, epsilon) && segment.Contains(point, epsilon))
			{
				return point;
			}
			return Point3.Null;
		}

		/// <summary>
		/// Determines whether a segment is intersecting another parallel segment.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The 3 dimensions segment for intersection test.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'segment' is null.</exception>
		/// <remarks>
		/// This method assumes that both segments are parallel and do not perform any other check.
		/// </remarks>
		/// <returns>True if segments overlap, false otherwise.</returns>
		public static bool IntersectParallel(this Segment3 mySegment, Segment3 segment)
		{
			return mySegment.IntersectParallel(segment, 0);
		}

		/// <summary>
		/// Determines whether a segment is intersecting another parallel segment.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="segment">The 3 dimensions segment for intersection test.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <remarks>
		/// This method assumes that both segments are parallel and do not perform any other check.
		/// </remarks>
		/// <returns>True if segments overlap, false otherwise.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static bool IntersectParallel(this Segment3 mySegment, Segment3 segment, double epsilon)
		{
			// This overload has no null check on segment, unlike its siblings.
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			if (mySegment.IsParallel(segment, epsilon))
			{
				if (mySegment.IsAlmostDegenerate(epsilon) && segment.Contains(mySegment.Begin, epsilon))
				{
					return true;
				}
				if (segment.IsAlmostDegenerate(epsilon) && mySegment.Contains(segment.Begin, epsilon))
				{
					return true;
				}
				Line3 line = new Line3(mySegment);
				if (line.Contains(segment.Begin, epsilon) && line.Contains(segment.End, epsilon))
				{
					double beginParameter = line.Parameter(segment.Begin);
					double endParameter = line.Parameter(segment.End);
					// The parameter order and the interval bounds are compared with epsilon here,
					// unlike the exact comparison in the 2 dimensions version.
					if (Algorithm.GreaterThan(beginParameter, endParameter, epsilon))
					{
						double temporary = beginParameter;
						beginParameter = endParameter;
						endParameter = temporary;
					}
					if (Algorithm.GreaterThan(beginParameter, 1.0, epsilon) || Algorithm.LessThan(endParameter, 0.0, epsilon))
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines the intersection point of the segment and a given ray.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <returns>The intersection point if exists, Point3.Null if not.</returns>
		public static Point3 Intersect(this Segment3 mySegment, Ray3 ray)
		{
			return mySegment.Intersect(ray, 0);
		}

		/// <summary>
		/// Determines the intersection point of the segment and a given ray.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>The intersection point if exists, Point3.Null if not.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static Point3 Intersect(this Segment3 mySegment, Ray3 ray, double epsilon)
		{
			if (Ray3.IsNull(ray))
			{
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
			// Parallel directions can only give a point when one of the two is degenerate;
			// otherwise the result is Point3.Null, and IntersectParallel reports overlap.
			if (mySegment.Direction.IsParallel(ray.Direction, epsilon))
			{
				if (mySegment.IsAlmostDegenerate(epsilon) && ray.Contains(mySegment.Begin, epsilon))
				{
					return mySegment.Begin;
				}
				if (ray.IsAlmostDegenerate(epsilon) && mySegment.Contains(ray.Origin, epsilon))
				{
					return ray.Origin;
				}
				return Point3.Null;
			}
			Line3 segmentLine = new Line3(mySegment);
			Line3 rayLine = new Line3(ray);
			Point3 point = segmentLine.Intersect(rayLine, epsilon);
			if (!Point3.IsNull(point) && mySegment.Contains(point, epsilon) && ray.Contains(point, epsilon))
			{
				return point;
			}
			return Point3.Null;
		}

		/// <summary>
		/// Determines whether a segment is intersecting a given parallel ray.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <returns>True if segment and ray overlap, false otherwise.</returns>
		public static bool IntersectParallel(this Segment3 mySegment, Ray3 ray)
		{
			return mySegment.IntersectParallel(ray, 0);
		}

		/// <summary>
		/// Determines whether a segment is intersecting a given parallel ray.
		/// </summary>
		/// <param name="mySegment">This 3 dimensions segment.</param>
		/// <param name="ray">The tested for intersection ray.</param>
		/// <param name="epsilon">The epsilon value used during comparisons.</param>
		/// <exception cref="System.ArgumentNullException">thrown if 'ray' is null.</exception>
		/// <exception cref="System.ArgumentException">thrown if 'epsilon' is NaN.</exception>
		/// <returns>True if segment and ray overlap, false otherwise.</returns>
		[Obsolete("This method will be removed and superseded in version 2013.1.")]
		public static bool IntersectParallel(this Segment3 mySegment, Ray3 ray, double epsilon)
		{
			if (Ray3.IsNull(ray))
			{
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			}
			if (double.IsNaN(epsilon))
			{
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			}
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
				Line3 line = new Line3(mySegment);
				if (line.Contains(ray.Origin, epsilon))
				{
					double parameter = line.Parameter(ray.Origin);
					// When the ray points the same way as the segment, it overlaps when its origin
					// parameter is at most 1 within epsilon.
					if (mySegment.Direction.Equals(ray.Direction, epsilon))
					{
						return Algorithm.LessThanOrEquals(parameter, 1.0, epsilon);
					}
					if (mySegment.Direction.Equals(-ray.Direction, epsilon))
					{
						// When the ray points the opposite way, an origin beyond End always
						// overlaps; otherwise the parameter must be at least 0 within epsilon.
						if (Algorithm.GreaterThan(parameter, 1.0, epsilon))
						{
							return true;
						}
						return Algorithm.GreaterThanOrEquals(parameter, 0.0, epsilon);
					}
				}
			}
			return false;
		}

		#endregion
	}
}
