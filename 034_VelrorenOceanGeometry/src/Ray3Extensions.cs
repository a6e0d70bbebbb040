using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
	/// <summary>
	/// Static Ray3 Tools
	/// </summary>
	public static class Ray3Extensions
    {
		/// <summary>
		///		Check whether two rays are parallel using default epsilon.
		/// </summary>
		/// <param name="myRay">The first Ray3.</param>
		/// <param name="ray">The second Ray3.</param>
		/// <returns>return True if parallel</returns>
		public static bool IsParallel(this Ray3 myRay, Ray3 ray)
		{
			// Only the second ray is checked for null; the first is the extension receiver and is
			// used as given.
			if (Ray3.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			// A degenerate ray has no usable direction, so it is never reported as parallel, even
			// to another degenerate ray.
			if (myRay.IsDegenerate || ray.IsDegenerate)
				return false;
			return myRay.Direction.IsParallel(ray.Direction);
		}

		/// <summary>
		///		Check whether two rays are parallel using a specific epsilon.
		/// </summary>
		/// <param name="myRay">The first Ray3.</param>
		/// <param name="ray">The second Ray3.</param>
		/// <param name="epsilon">The epsilon used.</param>
		/// <returns>return True if parallel</returns>
		public static bool IsParallel(this Ray3 myRay, Ray3 ray, double epsilon)
		{
			if (Ray3.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			// The same epsilon decides degeneracy, so raising it can turn short rays into
			// non-parallel results.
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
		public static Point3 Closest(this Ray3 myRay, Point3 point)
		{
			// Passing 0 as epsilon makes the test exact: only a truly zero direction falls back to
			// the origin.
			return myRay.Closest(point, 0);
		}
		/// <summary>Returns the point that is closest to a given point.</summary>
		/// <param name="point">Point P</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// This function calculates the point that is closest
		/// to a given point.
		/// </remarks>
		public static Point3 Closest(this Ray3 myRay, Point3 point, double epsilon)
		{
			if (Point3.IsNull(point))
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			// With no usable direction there is no line to project onto, so the origin is
			// returned.
			if (myRay.IsAlmostDegenerate(epsilon))
				return myRay.Origin;

			Line3 line = (Line3)myRay;
			// A negative parameter means the foot of the perpendicular lies behind the origin, so
			// the origin is the closest ray point.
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
		public static double Distance(this Ray3 myRay, Point3 point)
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
		public static double Distance(this Ray3 myRay, Point3 point, double epsilon)
		{
			if (Point3.IsNull(point))
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// If the projection falls behind the origin it is not on the ray, and the distance to
			// the origin is used instead.
			Line3 line = (Line3)myRay;
			Point3 p = line.Project(point, epsilon);
			if (myRay.Contains(p, epsilon))
				return line.Distance(point, epsilon);
			return point.Distance(myRay.Origin);
		}

		/// <summary>Returns the minimum distance between two rays.</summary>
		/// <param name="ray">Ray R</param>
		public static double Distance(this Ray3 myRay, Ray3 ray)
		{
			return myRay.Distance(ray, 0);
		}
		/// <summary>Returns the minimum distance between two rays.</summary>
		/// <param name="ray">Ray R</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		public static double Distance(this Ray3 myRay, Ray3 ray, double epsilon)
		{
			if (Ray3.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// Rays that cross or overlap collinearly have distance zero. Otherwise the minimum
			// over the two origin-to-ray distances is returned, unless the closest approach of
			// the two lines lies inside both rays, in which case that line distance is used.
			if (Point3.IsNull(myRay.Intersect(ray, epsilon)) == false || myRay.IntersectParallel(ray, epsilon)) 
				return 0;
			double d0 = myRay.Distance(ray.Origin, epsilon);
			double d1 = ray.Distance(myRay.Origin, epsilon);
			double d = Math.Min(d0, d1);
			if (myRay.IsParallel(ray, epsilon) || myRay.IsAlmostDegenerate(epsilon) || ray.IsAlmostDegenerate(epsilon))
				return d;
			Line3 line1 = (Line3)ray;
			Vector3 u = new Vector3(myRay.Direction.Data);
			double g0 = line1.Distance(myRay.Origin, epsilon);
			double g1 = line1.Distance(myRay.Origin + 1.0 * u, epsilon);
			double gm = line1.Distance(myRay.Origin + (-1.0) * u, epsilon);
			double f0 = g0 * g0, f1 = g1 * g1, fm = gm * gm;
			double c = (f1 + fm) / 2 - f0;
			if (c > 0)
			{
				double t = (fm - f1) / (4 * c);
				if (t >= 0)
				{
					Point3 q = myRay.Origin + t * u;
					if (line1.Parameter(q) >= 0)
						return Math.Min(d, line1.Distance(q, epsilon));
				}
			}
			return d;
		}

		// Contains
		/// <summary>Tests whether a point is within the ray.</summary>
		/// <param name="point">Point P</param>
		/// <remarks>
		/// This function tests whether a point P is located within the ray.
		/// </remarks>
		public static bool Contains(this Ray3 myRay, Point3 point)
		{
			return myRay.Contains(point, 0);
		}
		/// <summary>Tests whether a point is within the ray.</summary>
		/// <param name="point">Point P</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// This function tests whether a point P is located within the ray.
		/// </remarks>
		public static bool Contains(this Ray3 myRay, Point3 point, double epsilon)
		{
			if (Point3.IsNull(point))
				throw new ArgumentNullException("point", "The point argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
			
			// A ray with no direction holds only its origin, which the line test below cannot
			// judge.
			if (myRay.IsAlmostDegenerate(epsilon) && myRay.Origin.Equals(point, epsilon))
				return true;

			Line3 line = (Line3)myRay;
			// Both checks are needed: the line test alone accepts points behind the origin, and
			// the parameter alone accepts points off the line.
			if (line.Parameter(point) >= 0 && line.Contains(point, epsilon))
				return true;
			return false;
		}

		/// <summary>Returns the point on the ray.</summary>
		/// <param name="t">Parameter t</param>
		/// <remarks>
		/// Returns the point on the ray.
		/// </remarks>
		public static Point3 PointAt(this Ray3 myRay, double t)
		{
			return myRay.PointAt(t, 0);
		}
		/// <summary>Returns the point on the ray.</summary>
		/// <param name="t">Parameter t</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		/// <remarks>
		/// Returns the point on the ray.
		/// </remarks>
		public static Point3 PointAt(this Ray3 myRay, double t, double epsilon)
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
				// A degenerate ray gives a point only for t close to 0; any other t gives
				// Point3.Null.
				if (! Algorithm.AlmostEqual(t, 0, epsilon))
					return Point3.Null;
				return myRay.Origin;
			}
			// This builds the vector from the direction data, where the Ray2 version builds it
			// from the ray itself.
			return myRay.Origin + t * new Vector3(myRay.Direction.Data);
		}
		/// <summary>Returns the intersection point between two rays.</summary>
		/// <param name="ray">Ray R</param>
		public static Point3 Intersect(this Ray3 myRay, Ray3 ray)
		{
			return myRay.Intersect(ray, 0);
		}
		/// <summary>Returns the intersection point between two rays.</summary>
		/// <param name="ray">Ray R</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		public static Point3 Intersect(this Ray3 myRay, Ray3 ray, double epsilon)
		{
			if (Ray3.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			Line3 line0 = new Line3(myRay);
			Line3 line1 = new Line3(ray);
			// Degenerate rays are handled first because IsParallel returns false for them and the
			// line intersection needs a direction.
			if (myRay.IsAlmostDegenerate(epsilon) && ray.Contains(myRay.Origin, epsilon))
				return myRay.Origin;
			if (ray.IsAlmostDegenerate(epsilon) && myRay.Contains(ray.Origin, epsilon))
				return ray.Origin;
			// Parallel rays, collinear ones included, give Point3.Null; overlap is reported by
			// IntersectParallel.
			if (myRay.IsParallel(ray, epsilon))
				return Point3.Null;

			Point3 p = line0.Intersect(line1, epsilon);
			// The line intersection may lie behind either origin, or be Null for lines that do not
			// meet in 3D, so both rays must contain it.
			if (Point3.IsNull(p) == false && myRay.Contains(p, epsilon) && ray.Contains(p, epsilon))
				return p;

			return Point3.Null;
		}

		/// <summary>Returns whether two rays lie on the same line and intersect.</summary>
		/// <param name="ray">Ray R</param>
		public static Boolean IntersectParallel(this Ray3 myRay, Ray3 ray)
		{
			return myRay.IntersectParallel(ray, 0);
		}
		/// <summary>Returns whether two rays lie on the same line and intersect.</summary>
		/// <param name="ray">Ray R</param>
		/// <param name="epsilon">Epsilon Tolerance</param>
		public static Boolean IntersectParallel(this Ray3 myRay, Ray3 ray, double epsilon)
		{
			if (Ray3.IsNull(ray))
				throw new ArgumentNullException("ray", "The ray argument cannot be null.");
			if (double.IsNaN(epsilon))
				throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

			// Parallel rays overlap only if one origin lies on the other ray; this excludes offset
			// lines and rays pointing away from each other.
			return myRay.IsParallel(ray, epsilon) && (myRay.Contains(ray.Origin, epsilon) || ray.Contains(myRay.Origin, epsilon));
		}
    }
}
