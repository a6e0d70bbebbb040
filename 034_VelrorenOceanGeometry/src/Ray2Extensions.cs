using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Static Ray2 Tools
	/// </summary>
	public static class Ray2Extensions
    {
		/// <summary>
		///		Check whether two rays are parallel using default epsilon.
		/// </summary>
		/// <param name="myRay">The first Ray2.</param>
		/// <param name="ray">The second Ray2.</param>
		/// <returns>return True if parallel</returns>
		public static bool IsParallel(this Ray2 myRay, Ray2 ray)
		{
			// Only the second ray is checked for null; the first is the extension receiver and is
			// used as given.
			if (Ray2.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			// A degenerate ray has no usable direction, so it is never reported as parallel to
			// anything, not even to another degenerate ray.
			if (myRay.IsDegenerate || ray.IsDegenerate)
				return false;
			return myRay.Direction.IsParallel(ray.Direction);
		}

		/// <summary>
		///		Check whether two rays are parallel using a specific epsilon.
		/// </summary>
		/// <param name="myRay">The first Ray2.</param>
		/// <param name="ray">The second Ray2.</param>
		/// <param name="epsilon">The epsilon used.</param>
		/// <returns>return True if parallel</returns>
		public static bool IsParallel(this Ray2 myRay, Ray2 ray, double epsilon)
		{
			if (Ray2.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			// Degeneracy is judged with the same epsilon as the direction test, so a larger
			// epsilon makes short rays count as degenerate and return false.
			if (myRay.IsAlmostDegenerate(epsilon) || ray.IsAlmostDegenerate(epsilon))
				return false;

			return myRay.Direction.IsParallel(ray.Direction, epsilon);
		}

		// Closest
		/// <summary>Returns the point that is closest to a given point.</summary>
		/// <param name="point">Point P</param>
		/// <remarks>
		/// This function calculates the point that is closest
		/// to a given point.
		/// </remarks>
		public static Point2 Closest(this Ray2 myRay, Point2 point)
		{
			// An epsilon of 0 makes these overloads exact: only a truly degenerate ray falls back
			// to the origin.
			return myRay.Closest(point, 0);
		}
		/// <summary>Returns the point that is closest to a given point.</summary>
		/// <param name="point">Point P</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// This function calculates the point that is closest
		/// to a given point.
		/// </remarks>
		public static Point2 Closest(this Ray2 myRay, Point2 point, double epsilon)
		{
			if (Point2.IsNull(point))
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			// A near-zero direction gives no line to project onto, so the origin is the only point
			// left to return.
			if (myRay.IsAlmostDegenerate(epsilon))
				return myRay.Origin;

			Line2 line = (Line2)myRay;
			// A negative line parameter means the point lies behind the origin, where the ray does
			// not reach, so the origin is the nearest ray point.
			if (line.Parameter(point) >= 0)
				return line.Project(point, epsilon);
			return myRay.Origin;
		}

		// Distance
		/// <summary>Returns the distance between a ray and a point.</summary>
		/// <param name="point">Point P</param>
		/// <remarks>
		/// This function computes the distance between
		/// the ray and a given point.
		/// </remarks>
		public static double Distance(this Ray2 myRay, Point2 point)
		{
			return myRay.Distance(point, 0);
		}
		/// <summary>Returns the distance between a ray and a point.</summary>
		/// <param name="point">Point P</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// This function computes the distance between
		/// the ray and a given point.
		/// </remarks>
		public static double Distance(this Ray2 myRay, Point2 point, double epsilon)
		{
			if (Point2.IsNull(point))
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// The projection may land behind the origin; Contains rejects that case, and the
			// distance then falls back to the origin.
			Line2 line = (Line2)myRay;
			Point2 p = line.Project(point, epsilon);
			if (myRay.Contains(p, epsilon))
				return line.Distance(point, epsilon);
			return point.Distance(myRay.Origin);
		}

		/// <summary>Returns the minimum distance between two rays.</summary>
		/// <param name="ray">Ray R</param>
		public static double Distance(this Ray2 myRay, Ray2 ray)
		{
			return myRay.Distance(ray, 0);
		}
		/// <summary>Returns the minimum distance between two rays.</summary>
		/// <param name="ray">Ray R</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		public static double Distance(this Ray2 myRay, Ray2 ray, double epsilon)
		{
			if (Ray2.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// Rays that cross, or that overlap on one line, touch each other, so their distance is
			// zero. Otherwise the closest pair always includes one of the two origins, so only
			// origin-to-ray distances are compared.
			if (Point2.IsNull(myRay.Intersect(ray, epsilon)) == false || myRay.IntersectParallel(ray, epsilon)) 
				return 0;
			double d0 = myRay.Distance(ray.Origin, epsilon);
			double d1 = ray.Distance(myRay.Origin, epsilon);
			return Math.Min(d0, d1);
		}

		// Contains
		/// <summary>Tests whether a point is within the ray.</summary>
		/// <param name="point">Point P</param>
		/// <remarks>
		/// This function tests whether a point P is located within the ray.
		/// </remarks>
		public static bool Contains(this Ray2 myRay, Point2 point)
		{
			return myRay.Contains(point, 0);
		}
		/// <summary>Tests whether a point is within the ray.</summary>
		/// <param name="point">Point P</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// This function tests whether a point P is located within the ray.
		/// </remarks>
		public static bool Contains(this Ray2 myRay, Point2 point, double epsilon)
		{
			if (Point2.IsNull(point))
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			
			// This handles a ray with no direction: it holds only its origin, which the line test
			// below could not judge.
			if (myRay.IsAlmostDegenerate(epsilon) && myRay.Origin.Equals(point, epsilon))
				return true;

			Line2 line = (Line2)myRay;
			// Both checks are needed. Line containment alone would accept points behind the
			// origin, and the parameter alone would accept points off the line.
			if (line.Parameter(point) >= 0 && line.Contains(point, epsilon))
				return true;
			return false;
		}

		/// <summary>Returns the point on the ray.</summary>
		/// <param name="t">Parameter t</param>
		/// <remarks>
		/// Returns the point on the ray.
		/// </remarks>
		public static Point2 PointAt(this Ray2 myRay, double t)
		{
			return myRay.PointAt(t, 0);
		}
		/// <summary>Returns the point on the ray.</summary>
		/// <param name="t">Parameter t</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// Returns the point on the ray.
		/// </remarks>
		public static Point2 PointAt(this Ray2 myRay, double t, double epsilon)
		{
			if (double.IsNaN(t))
				throw new ArgumentException("The t argument cannot be NaN.", "t");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			// Negative t lies behind the origin and is rejected, not clamped.
			if (t < 0)
				throw new ArgumentOutOfRangeException("t", "The input double t must be >= 0.");

			if (myRay.IsAlmostDegenerate(epsilon))
			{
				// A degenerate ray holds only its origin, so only t close to 0 has a point; any
				// other t gives Point2.Null.
				if (! Algorithm.AlmostEqual(t, 0, epsilon))
					return Point2.Null;
				return myRay.Origin;
			}
			return myRay.Origin + t * new Vector2(myRay);
		}
		/// <summary>Returns the intersection point between two rays.</summary>
		/// <param name="ray">Ray R</param>
		public static Point2 Intersect(this Ray2 myRay, Ray2 ray)
		{
			return myRay.Intersect(ray, 0);
		}
		/// <summary>Returns the intersection point between two rays.</summary>
		/// <param name="ray">Ray R</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		public static Point2 Intersect(this Ray2 myRay, Ray2 ray, double epsilon)
		{
			if (Ray2.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			Line2 line0 = new Line2(myRay);
			Line2 line1 = new Line2(ray);
			// The degenerate cases come first, because IsParallel returns false for them and the
			// line intersection has no direction to work with.
			if (myRay.IsAlmostDegenerate(epsilon) && ray.Contains(myRay.Origin, epsilon))
				return myRay.Origin;
			if (ray.IsAlmostDegenerate(epsilon) && myRay.Contains(ray.Origin, epsilon))
				return ray.Origin;
			// Parallel rays, collinear ones included, return Point2.Null here. Overlap is reported
			// by IntersectParallel instead.
			if (myRay.IsParallel(ray, epsilon))
				return Point2.Null;

			Point2 p = line0.Intersect(line1, epsilon);
			// The lines may cross behind either origin, so the point must lie on both rays.
			if (Point2.IsNull(p) == false && myRay.Contains(p, epsilon) && ray.Contains(p, epsilon))
				return p;

			return Point2.Null;
		}

		/// <summary>Returns whether two rays lie on the same line and intersect.</summary>
		/// <param name="ray">Ray R</param>
		public static Boolean IntersectParallel(this Ray2 myRay, Ray2 ray)
		{
			return myRay.IntersectParallel(ray, 0);
		}
		/// <summary>Returns whether two rays lie on the same line and intersect.</summary>
		/// <param name="ray">Ray R</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		public static Boolean IntersectParallel(this Ray2 myRay, Ray2 ray, double epsilon)
		{
			if (Ray2.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// Being parallel is not enough, since the rays may be offset or point away from each
			// other. One origin lying on the other ray shows they share a line and overlap.
			return myRay.IsParallel(ray, epsilon) && (myRay.Contains(ray.Origin, epsilon) || ray.Contains(myRay.Origin, epsilon));
		}
    }
}
