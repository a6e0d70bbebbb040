using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
 /// <summary>Provides extension methods for the <see cref="Line3"/> class.</summary>
 public static class Line3Extensions
 {
  #region [v1.1] IsParallel methods
  /// <overloads>
  /// Returns a value indicating whether the line is parallel to another line to a within
  /// the default tolerance.
  /// </overloads>
  /// <summary>Returns a value indicating whether the line is parallel to another line to a within the default tolerance, else false.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <returns>
  /// <c>true</c> if the two lines are parallel within the default tolerance, else <c>false</c>.
  /// </returns>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  /// <remarks>
  /// A degenerated line is by definition parallel to any other line from this Extensions class.
  /// </remarks>
  public static bool IsParallel( this Line3 myLine, Line3 line )
  {
   return myLine.IsParallel(line, 0d);
  }

  /// <summary>Returns a value indicating whether the line is parallel to another line to a within a specified tolerance, else false.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>
  /// <c>true</c> if the two lines are parallel within the specified tolerance,
  /// else <c>false</c>.
  /// </returns>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  /// <remarks>
  /// A degenerated line is by definition parallel to any other line from this Extensions class.
  /// </remarks>
  public static bool IsParallel( this Line3 myLine, Line3 line, double epsilon )
  {
   if (Line3.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line on either side counts as parallel, the same rule as for Line2.
   return (myLine.IsAlmostDegenerate(epsilon) || line.IsAlmostDegenerate(epsilon)) || myLine.LineDirection.IsParallel(line.LineDirection, epsilon);
  }
  #endregion

  #region [v1.0] Reparameterization methods
  /// <overloads>
  /// <summary>Find a 3-dimensions point at a certain location of the first endpoint of the line.</summary>
  /// <returns>The corresponding point or <see cref="Point3.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="t">The ratio representing the location; a positive ratio is an extrapolated point.</param>
  internal static Point3 PointAt( this Line3 myLine, double t )
  {
   return myLine.PointAt(t, 0d);
  }

  /// <summary>Find a 3-dimensions point at a certain location of the first endpoint of the line.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="t">The ratio representing the location; a positive ratio is an extrapolated point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  internal static Point3 PointAt( this Line3 myLine, double t, double epsilon )
  {
   if (Double.IsNaN(t))
    throw new ArgumentException("The t argument cannot be NaN.", "t");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line yields its definition point only for t near 0. For any other t it yields
   // Point3.Null.
   if (myLine.IsAlmostDegenerate(epsilon) && Algorithm.AlmostEqual(t, 0d, epsilon))
    return myLine.DefinitionPoint;

   if (myLine.IsAlmostDegenerate(epsilon))
    return Point3.Null;

   return myLine.DefinitionPoint + t * new Vector3(myLine.LineDirection.Data);
  }

  /// <summary>Computes the parameter corresponding to a given point.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The given point.</param>
  /// <returns>The parameter t in P = O + t.D.</returns>
  internal static double Parameter( this Line3 myLine, Point3 point )
  {
   if (Point3.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");

   Vector3 diff1 = point - myLine.DefinitionPoint;
   Vector3 Dir = myLine.LineDirection;

   // The result is t = dot(P - O, D) / |D|^2. Example: O=(0,0,0), D=(0,0,2), P=(1,1,3) gives 6/4 =
   // 1.5. Unlike the 2D version, there is no shortcut for t = 1, and a zero-length D gives a
   // division by zero.
   return Vector3.Dot(diff1, Dir) / Math.Pow(Dir.Norm, 2.0d);

  }
  #endregion

  #region [v1.0] Distance methods
  /// <overloads>
  /// <summary>Finds the point on the target line that is as close as possible to a specified point.</summary>
  /// <returns>The point on the target line.</returns>
  /// </overloads>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  public static Point3 Project( this Line3 myLine, Point3 point )
  {
   return myLine.Project(point, 0d);
  }

  /// <summary>Finds the point on the target line that is as close as possible to a specified point with a given tolerance value.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  public static Point3 Project( this Line3 myLine, Point3 point, double epsilon )
  {
   if (Point3.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line cannot be projected onto, so its definition point is returned, and the
   // Parameter division by a zero norm is never reached.
   if (myLine.IsAlmostDegenerate(epsilon))
    return myLine.DefinitionPoint;

   Vector3 Dir = myLine.LineDirection;
   return myLine.DefinitionPoint + (myLine.Parameter(point) * Dir);
  }

  /// <overloads>
  /// <summary>Computes the distance from a line to a point.</summary>
  /// <returns>The distance from a line to a point.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="point">The query point.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  public static double Distance( this Line3 myLine, Point3 point )
  {
   return myLine.Distance(point, 0d);
  }

  /// <summary>Computes the distance from a line to a point with a given tolerance value.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  public static double Distance( this Line3 myLine, Point3 point, double epsilon )
  {
   if (Point3.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (myLine.IsAlmostDegenerate(epsilon))
    return point.Distance(myLine.DefinitionPoint);

   return point.Distance(myLine.Project(point, epsilon));
  }

  /// <overloads>
  /// <summary>Computes the distance from a line to another line with a given tolerance value.</summary>
  /// <returns>The distance from a line to another line.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  public static double Distance( this Line3 myLine, Line3 line )
  {
   return myLine.Distance(line, 0d);
  }

  // http://geomalgorithms.com/a07-_distance.html#dist3D_Line_to_Line
  /// <summary>Computes the distance from a line to another line with a given tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  public static double Distance( this Line3 myLine, Line3 line, double epsilon )
  {
   if (Line3.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // If either line is degenerate, the problem becomes a point-to-line distance. That also keeps
   // D, which is about 0 here, out of the divisions below.
   if (myLine.IsAlmostDegenerate(epsilon))
    return line.Distance(myLine.DefinitionPoint, epsilon);
   if (line.IsAlmostDegenerate(epsilon))
    return myLine.Distance(line.DefinitionPoint, epsilon);

   var p1 = myLine.DefinitionPoint;
   // Points at t = 0 and t = 1 give the direction vectors u and v in the parameter units used by
   // PointAt.
   var p2 = myLine.PointAt(1d, epsilon);
   var p3 = line.DefinitionPoint;
   var p4 = line.PointAt(1d, epsilon);

   var u = p2 - p1;
   var v = p4 - p3;
   var w = p1 - p3;

   var a = Vector3.Dot(u, u);
   var b = Vector3.Dot(u, v);
   var c = Vector3.Dot(v, v);
   var d = Vector3.Dot(u, w);
   var e = Vector3.Dot(v, w);
   // D = |u|^2 * |v|^2 - (u.v)^2 is never negative, and it is near zero exactly when the lines are
   // parallel.
   var D = (a * c) - (b * b);
   double sc, tc;

   // Compute the line parameters of the two closest points
   if ( myLine.IsParallel(line, 1E-6))
   {
      // Parallel lines: fix sc = 0 and take the closest point on the other line to p1. Dividing by
      // the larger of b and c keeps the denominator away from zero. This branch uses a fixed 1E-6
      // tolerance, not epsilon.
      sc = 0;
      tc = (b > c ? d / b : e / c);
   }
   else
   {
    // Closed-form closest-point parameters for skew lines. Example: u=(1,0,0), v=(0,1,0),
    // w=(0,0,1) give sc = tc = 0 and a distance of 1.
    sc = (b * e - c * d) / D;
    tc = (a * e - b * d) / D;
   }

   // This is the vector between the two closest points, (p1 + sc*u) - (p3 + tc*v).
   return (w + (sc * u) - (tc * v)).Norm;
  }
  #endregion

  #region [v1.0] Contains methods
  /// <overloads>
  /// <summary>Indicates whether a specified point lies on the target line.</summary>
  /// <returns>Returns a value indicating whether a specified point lies on the target line.</returns>
  /// </overloads>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  public static bool Contains( this Line3 myLine, Point3 point )
  {
   return myLine.Contains(point, 0d);
  }

  /// <summary>Indicates whether a specified point lies on the target line with a given tolerance value.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether a specified point lies on the target line.</returns>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  public static bool Contains( this Line3 myLine, Point3 point, double epsilon )
  {
   if (Point3.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line is a single point, and it contains only that point within epsilon.
   if (myLine.IsAlmostDegenerate(epsilon) && myLine.DefinitionPoint.Equals(point, epsilon))
    return true;

   if (myLine.IsAlmostDegenerate(epsilon))
    return false;

   // See http://softsurfer.com/Archive/algorithm_0104/algorithm_0104B.htm#distance_Point_to_Line

   var line2 = myLine.DefinitionPoint - point;
   Vector3 line1 = myLine.LineDirection;

   // The line contains the point when the projection distance is zero within epsilon. Otherwise a
   // zero cross product of (O - P) with D also counts as containment.
   if (Algorithm.AlmostEqual(myLine.Distance(point, epsilon), 0d, epsilon))
    return true;

   return Vector3.Cross(line2, line1).Equals(Vector3.Zero, epsilon);
  }
  #endregion

  #region [v1.0] Misc. methods
  public static Plane3 PerpendicularPlane( this Line3 myLine, Point3 point )
  {
   if (Point3.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");

   // The line direction serves as the plane normal, so the plane through the point is
   // perpendicular to the line.
   return new Plane3(point, myLine.LineDirection);
  }
  #endregion

  #region [v1.0] Infinite line intersection
  /// <overloads>
  /// <summary>Intersect the first line with another line.</summary>
  /// <returns>The resulting point or <see cref="Point3.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  public static Point3 Intersect( this Line3 myLine, Line3 line )
  {
   return myLine.Intersect(line, 0d);
  }

  /// <summary>Intersect the first line with another line with a tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point3 Intersect( this Line3 myLine, Line3 line, double epsilon )
  {
   if (Line3.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // Coincident lines in either orientation give no single intersection point.
   if (myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon))
    return Point3.Null;

   // Degenerate lines are tested before the parallel check, because IsParallel treats degenerate
   // lines as parallel.
   if (myLine.IsAlmostDegenerate(epsilon) && line.Contains(myLine.DefinitionPoint, epsilon))
    return myLine.DefinitionPoint;
   if (line.IsAlmostDegenerate(epsilon) && myLine.Contains(line.DefinitionPoint, epsilon))
    return line.DefinitionPoint;

   var dist = myLine.Distance(line, epsilon);
   // Skew lines, whose distance is above epsilon, and parallel lines do not meet.
   if (myLine.IsParallel(line, epsilon) || (dist > 0d && !Algorithm.AlmostEqual(dist, 0d, epsilon)))
    return Point3.Null;

   Vector3 dir1 = myLine.LineDirection;
   Vector3 dir2 = line.LineDirection;

   Vector3 normal = Vector3.Cross(dir1, dir2);
   Vector3 sndNormal = Vector3.Cross(line.DefinitionPoint - myLine.DefinitionPoint, dir2);
   // Guard against a zero cross product, which would otherwise produce a division by zero below.
   if (normal.Equals(Vector3.Zero, epsilon))
    return Point3.Null;

   double len;
   // |(P2 - P1) x d2| / |d1 x d2| gives the distance to travel along d1 in units of d1. The dot
   // product restores the sign that the norms lose. Example: P1=(0,0,0), d1=(1,0,0), P2=(2,-1,0),
   // d2=(0,1,0) give len = 2 and the point (2,0,0).
   if (Vector3.Dot(normal, sndNormal) >= 0d)
    len = sndNormal.Norm / normal.Norm;
   else
    len = -sndNormal.Norm / normal.Norm;

   return myLine.DefinitionPoint + (len * dir1);
  }

  /// <overloads>
  /// <summary>Specifies whether a <see cref="Line3"/> object represents the same line as another <see cref="Line3"/> object.</summary>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line3"/> represents the same line as another instance.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  public static bool Contains( this Line3 myLine, Line3 line )
  {
   return myLine.Contains(line, 0d);
  }

  /// <summary>Specifies whether a <see cref="Line3"/> object represents the same line as another <see cref="Line3"/> object.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line3"/> represents the same line as another instance.</returns>
  public static bool Contains( this Line3 myLine, Line3 line, double epsilon )
  {
   if (Line3.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line is treated as a point, and it is contained when that point lies on this
   // line.
   if (line.IsAlmostDegenerate(epsilon) && myLine.Contains(line.DefinitionPoint, epsilon))
    return true;

   return myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon);
  }
  #endregion

  #region [v1.0] Finite segment intersection
  /// <overloads>
  /// <summary>Intersect the first line with a segment.</summary>
  /// <returns>The resulting point or <see cref="Point3.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  public static Point3 Intersect( this Line3 myLine, Segment3 segment )
  {
   return myLine.Intersect(segment, 0d);
  }

  /// <summary>Intersect the first line with a segment with a tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point3 Intersect( this Line3 myLine, Segment3 segment, double epsilon )
  {
   if (Segment3.IsNull(segment))
    throw new ArgumentNullException("segment", "The segment argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (myLine.IsAlmostDegenerate(epsilon) && segment.Contains(myLine.DefinitionPoint, epsilon))
    return myLine.DefinitionPoint;
   // A degenerate segment counts as its Begin point.
   if (segment.IsAlmostDegenerate(epsilon) && myLine.Contains(segment.Begin, epsilon))
    return segment.Begin;

   // A segment lying on the line overlaps it along a stretch, so no single point is returned.
   if (myLine.Contains(segment.Begin, epsilon) && myLine.Contains(segment.End, epsilon))
    return Point3.Null;

   var line = (Line3)segment;

   var pnt = myLine.Intersect(line, epsilon);
   if (!Point3.IsNull(pnt))
   {
    // A crossing is on the segment only for parameters between 0 (Begin) and 1 (End). The bounds
    // are checked strictly, with no epsilon.
    var t = line.Parameter(pnt);
    if (t >= 0d && t <= 1d)
     return line.PointAt(t, epsilon);
   }

   return Point3.Null;
  }

  /// <overloads>
  /// <summary>Specifies whether a <see cref="Line3"/> object represents the same line as a <see cref="Segment3"/> object.</summary>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line3"/> represents the same line as another instance.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  public static bool Contains( this Line3 myLine, Segment3 segment )
  {
   return myLine.Contains(segment, 0d);
  }

  /// <summary>Specifies whether a <see cref="Line3"/> object represents the same line as a <see cref="Segment3"/> object.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line3"/> represents the same line as another instance.</returns>
  public static bool Contains( this Line3 myLine, Segment3 segment, double epsilon )
  {
   if (Segment3.IsNull(segment))
    throw new ArgumentNullException("segment", "The segment argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   return myLine.Contains(segment.Begin, epsilon) && myLine.Contains(segment.End, epsilon);
  }
  #endregion

  #region [v1.0] Finite ray intersection
  /// <overloads>
  /// <summary>Intersect the first line with a ray.</summary>
  /// <returns>The resulting point or <see cref="Point3.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second ray.</param>
  public static Point3 Intersect( this Line3 myLine, Ray3 ray )
  {
   return myLine.Intersect(ray, 0d);
  }

  /// <summary>Intersect the first line with a ray with a tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second ray.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point3 Intersect( this Line3 myLine, Ray3 ray, double epsilon )
  {
   if (Ray3.IsNull(ray))
    throw new ArgumentNullException("ray", "The ray argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (myLine.IsAlmostDegenerate(epsilon) && ray.Contains(myLine.DefinitionPoint, epsilon))
    return myLine.DefinitionPoint;
   if (ray.IsAlmostDegenerate(epsilon) && myLine.Contains(ray.Origin, epsilon))
    return ray.Origin;

   var line = new Line3(ray);

   // A ray lying on the line gives no single intersection point.
   if (myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon))
    return Point3.Null;

   var pnt = myLine.Intersect(line, epsilon);
   if (!Point3.IsNull(pnt))
   {
    var t = line.Parameter(pnt);
    // Only crossings at or ahead of the ray origin, with t >= 0, lie on the ray.
    if (t >= 0d)
     return line.PointAt(t, epsilon);
   }

   return Point3.Null;
  }

  /// <overloads>
  /// <summary>Specifies whether a <see cref="Line3"/> object represents the same line as another <see cref="Ray3"/> object.</summary>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line3"/> represents the same line as another instance.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second ray.</param>
  public static bool Contains( this Line3 myLine, Ray3 ray )
  {
   return myLine.Contains(ray, 0d);
  }

  /// <summary>Specifies whether a <see cref="Line3"/> object represents the same line as a <see cref="Ray3"/> object.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line3"/> represents the same line as another instance.</returns>
  public static bool Contains( this Line3 myLine, Ray3 ray, double epsilon )
  {
   if (Ray3.IsNull(ray))
    throw new ArgumentNullException("ray", "The ray argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (ray.IsAlmostDegenerate(epsilon) && myLine.Contains(ray.Origin, epsilon))
    return true;

   var line = new Line3(ray);
   return myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon);
  }
  #endregion
 }
}
