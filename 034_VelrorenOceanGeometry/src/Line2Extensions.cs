using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Geometry.Internal;

namespace Velroren.Ocean.Geometry
{
 /// <summary>Provides extension methods for the <see cref="Line2"/> class.</summary>
 public static class Line2Extensions
 {
  #region [v1.1] IsParallel methods
  /// <overloads>
  /// Returns a value indicating whether the line is parallel to another line to a within
  /// the default tolerance.
  /// </overloads>
  /// <summary>Returns a value indicating whether two lines are parallel within the default tolerance, else false.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <returns>
  /// <c>true</c> if the two lines are parallel within the default tolerance, else <c>false</c>.
  /// </returns>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  /// <remarks>
  /// A degenerated line is by definition parallel to any other line from this Extensions class.
  /// </remarks>
  public static bool IsParallel( this Line2 myLine, Line2 line )
  {
   return myLine.IsParallel(line, 0d);
  }

  /// <summary>Returns a value indicating whether two lines are parallel within a specified tolerance, else false.</summary>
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
  public static bool IsParallel( this Line2 myLine, Line2 line, double epsilon )
  {
   if (Line2.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line on either side counts as parallel, so callers such as Intersect treat a
   // degenerate pair as having no crossing unless they check containment first.
   return (myLine.IsAlmostDegenerate(epsilon) || line.IsAlmostDegenerate(epsilon)) || myLine.LineDirection.IsParallel(line.LineDirection, epsilon);
  }
  #endregion

  #region [v1.0] Reparameterization methods
  /// <summary>Computes the parameter corresponding to a given point.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The given point.</param>
  /// <returns>The parameter t in P = O + t.D.</returns>
  internal static double Parameter( this Line2 myLine, Point2 point )
  {
   if (Point2.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");

   var diff = point - myLine.DefinitionPoint;
   Vector2 Dir = myLine.LineDirection;

   // When the point is exactly one direction vector from the definition point, the result is 1
   // without a division; every other point goes through the projection formula below.
   if (diff == Dir)
    return 1d;

   // The projection scalar is dot(P - O, D) / |D|^2, so t is measured in units of the direction
   // vector, not of length. Example: O=(0,0), D=(2,0), P=(3,5) gives 6/4 = 1.5. A zero-length
   // direction divides by zero, which is why callers test IsAlmostDegenerate first.
   return Vector2.Dot(diff, Dir) / Math.Pow(Dir.Norm, 2.0d);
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
  public static Point2 Project( this Line2 myLine, Point2 point )
  {
   return myLine.Project(point, 0d);
  }

  /// <summary>Finds the point on the target line that is as close as possible to a specified point with a given tolerance value.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  public static Point2 Project( this Line2 myLine, Point2 point, double epsilon )
  {
   if (Point2.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line has no usable direction, so its definition point is the only candidate for
   // the closest point, and the Parameter division by a zero norm is never reached.
   if (myLine.IsAlmostDegenerate(epsilon))
    return myLine.DefinitionPoint;

   Vector2 Dir = myLine.LineDirection;
   // The projected point is O + t*D, with t taken from Parameter. Example: O=(0,0), D=(2,0),
   // P=(3,5) gives t=1.5 and the point (3,0).
   return myLine.DefinitionPoint + (myLine.Parameter(point) * Dir);
  }

  /// <overloads>
  /// <summary>Computes the distance from a line to a point.</summary>
  /// <returns>The distance from a line to a point.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="point">The query point.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  public static double Distance( this Line2 myLine, Point2 point )
  {
   return myLine.Distance(point, 0d);
  }

  /// <summary>Computes the distance from a line to a point with a given tolerance value.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The query point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <exception cref="ArgumentNullException"><paramref name="point"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  public static double Distance( this Line2 myLine, Point2 point, double epsilon )
  {
   if (Point2.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // This mirrors the degenerate case in Project, so the distance is measured to the definition
   // point and a zero-length direction is never used.
   if (myLine.IsAlmostDegenerate(epsilon))
    return point.Distance(myLine.DefinitionPoint);

   return point.Distance(myLine.Project(point, epsilon));
  }

  /// <summary>Computes the distance from a line to another line.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  public static double Distance( this Line2 myLine, Line2 line )
  {
   return myLine.Distance(line, 0d);
  }

  // https://software.intel.com/en-us/forums/topic/299124
  /// <summary>Computes the distance from a line to another line with a given tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <exception cref="ArgumentNullException"><paramref name="line"/> is <c>null</c>.</exception>
  /// <exception cref="ArgumentException"><paramref name="epsilon"/> is <c>NaN</c>.</exception>
  /// <remarks>
  /// Since 2D lines are infinite, two lines that are not parallel always intersect and
  /// their distance is zero; parallel lines are at the distance of any point of one line
  /// to the other line.
  /// </remarks>
  public static double Distance( this Line2 myLine, Line2 line, double epsilon )
  {
   if (Line2.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // Coincident lines, in either orientation, are at distance zero. Negating the line lets an
   // opposite direction still count as the same line.
   if (myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon))
    return 0d;

   // Parallel, distinct lines: the gap is the same everywhere, so the distance from any point of
   // this line to the other line is enough.
   if (myLine.IsParallel(line, epsilon))
    return line.Distance(myLine.DefinitionPoint, epsilon);

   // Non-parallel infinite lines in the plane always cross, so their distance is zero.
   return 0d;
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
  public static bool Contains( this Line2 myLine, Point2 point )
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
  public static bool Contains( this Line2 myLine, Point2 point, double epsilon )
  {
   if (Point2.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line behaves as a single point, and it contains only that point within epsilon.
   if (myLine.IsAlmostDegenerate(epsilon) && myLine.DefinitionPoint.Equals(point, epsilon))
    return true;

   if (myLine.IsAlmostDegenerate(epsilon))
    return false;

   // See http://softsurfer.com/Archive/algorithm_0104/algorithm_0104B.htm#distance_Point_to_Line

   var line2 = new Xyz(myLine.DefinitionPoint.X - point.X, myLine.DefinitionPoint.Y - point.Y, 0d);
   var line1 = new Xyz(myLine.LineDirection.X, myLine.LineDirection.Y, 0d);

   // The point is on the line when its distance to its own projection is zero within epsilon. The
   // cross product below is a second test: it is lifted into 3D with z=0 so that Xyz.Cross can be
   // used, and only its z term can be nonzero.
   if (Algorithm.AlmostEqual(myLine.Distance(point, epsilon), 0d, epsilon))
    return true;

   return Xyz.Cross(line2, line1).Equals(Xyz.Zero, epsilon);
  }
  #endregion

  #region [v1.0] Intersect and Contains for Point2
  /// <overloads>
  /// <summary>Intersect a line with given X coordinate to find the corresponding point.</summary>
  /// <returns>The corresponding point or <see cref="Point2.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="x">The given X coordinate value.</param>
  public static Point2 PointAtX( this Line2 myLine, double x )
  {
   return myLine.PointAtX(x, 0d);
  }

  /// <summary>Intersect a line with given X coordinate to find the corresponding point.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="x">The given X coordinate value.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point2 PointAtX( this Line2 myLine, double x, double epsilon )
  {
   if (Double.IsNaN(x))
    throw new ArgumentException("The x argument cannot be NaN.", "x");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line has no slope, so no point can be found for a given X.
   if (myLine.IsAlmostDegenerate(epsilon))
    return Point2.Null;

   // A vertical line has infinite slope and either misses the given X or covers it at every Y, so
   // no single point is returned.
   if (Double.IsInfinity(myLine.Slope))
    return Point2.Null;

   // Slope-intercept form y = m*x + b. Example: slope 2 and intercept 1 at x = 3 give y = 7.
   var y = myLine.Slope * x + myLine.Intercept;
   return new Point2(x, y);
  }

  /// <overloads>
  /// <summary>Intersect a line with given Y coordinate to find the corresponding point.</summary>
  /// <returns>The corresponding point or <see cref="Point2.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="y">The given Y coordinate value.</param>
  public static Point2 PointAtY( this Line2 myLine, double y )
  {
   return myLine.PointAtY(y, 0d);
  }

  /// <summary>Intersect a line with given Y coordinate to find the corresponding point.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="y">The given Y coordinate value.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point2 PointAtY( this Line2 myLine, double y, double epsilon )
  {
   if (Double.IsNaN(y))
    throw new ArgumentException("The y argument cannot be NaN.", "y");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (myLine.IsAlmostDegenerate(epsilon))
    return Point2.Null;

   // A horizontal line, with slope near zero, cannot be solved for X, and dividing by that slope
   // in the next step would blow up.
   if (Algorithm.AlmostEqual(myLine.Slope, 0d, epsilon))
    return Point2.Null;

   // Inverse of y = m*x + b. Example: slope 2, intercept 1 and y = 7 give x = 3.
   return new Point2((y - myLine.Intercept) / myLine.Slope, y);
  }

  /// <summary>Find a point at a certain location of the first endpoint of the line.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="t">The ratio representing the location; a positive ratio is an extrapolated point.</param>
  /// <returns>A value between 0.0 and 1.0 represents a point belonging to the segment.</returns>
  internal static Point2 PointAt( this Line2 myLine, double t )
  {
   return myLine.PointAt(t, 0d);
  }

  /// <summary>Find a point at a certain location of the first endpoint of the line.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="t">The ratio representing the location; a positive ratio is an extrapolated point.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>A value between 0.0 and 1.0 represents a point belonging to the segment.</returns>
  internal static Point2 PointAt( this Line2 myLine, double t, double epsilon )
  {
   if (Double.IsNaN(t))
    throw new ArgumentException("The t parameter cannot be NaN.", "t");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // A degenerate line can only give back its definition point, and only for t near 0. For any
   // other t it returns Point2.Null.
   if (myLine.IsAlmostDegenerate(epsilon) && Algorithm.AlmostEqual(t, 0d, epsilon))
    return myLine.DefinitionPoint;

   if (myLine.IsAlmostDegenerate(epsilon))
    return Point2.Null;

   // The point is DefinitionPoint + t * Vector2(myLine). This relies on the vector built from the
   // line itself, and it is the same convention Parameter inverts.
   return myLine.DefinitionPoint + (t * new Vector2(myLine));
  }
  #endregion

  #region [v1.0] Infinite line intersection
  /// <overloads>
  /// <summary>Intersect the first line with another line.</summary>
  /// <returns>The resulting point or <see cref="Point2.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  public static Point2 Intersect( this Line2 myLine, Line2 line )
  {
   return myLine.Intersect(line, 0d);
  }

  /// <summary>Intersect the first line with another line with a tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point2 Intersect( this Line2 myLine, Line2 line, double epsilon )
  {
   if (Line2.IsNull(line))
    throw new ArgumentNullException("line", "The line argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   // Coincident lines share infinitely many points, so no single intersection point exists and
   // Point2.Null is returned.
   if (myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon))
    return Point2.Null;

   // Degenerate lines are tested before the parallel check, because IsParallel reports degenerate
   // lines as parallel and would return Point2.Null otherwise.
   if (myLine.IsAlmostDegenerate(epsilon) && Contains(line, myLine.DefinitionPoint, epsilon))
    return myLine.DefinitionPoint;
   if (line.IsAlmostDegenerate(epsilon) && Contains(myLine, line.DefinitionPoint, epsilon))
    return line.DefinitionPoint;

   if (myLine.IsParallel(line, epsilon))
    return Point2.Null;

   // For a vertical line, substitute its X into the other line. The parallel check above
   // guarantees that the other line is not vertical too.
   if (Double.IsInfinity(myLine.Slope))
    return PointAtX(line, myLine.DefinitionPoint.X, epsilon);
   if (Double.IsInfinity(line.Slope))
    return PointAtX(myLine, line.DefinitionPoint.X, epsilon);

   // Equate the two lines, m1*x + b1 = m2*x + b2. Example: y = x and y = -x + 4 give x = 4/2 = 2.
   // The denominator is nonzero because parallel lines have already returned.
   var x = (line.Intercept - myLine.Intercept) / (myLine.Slope - line.Slope);
   return myLine.PointAtX(x, epsilon);
  }

  /// <overloads>
  /// <summary>Specifies whether a <see cref="Line2"/> object represents the same line as another <see cref="Line2"/> object.</summary>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line2"/> represents the same line as another instance.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  public static bool Contains( this Line2 myLine, Line2 line )
  {
   return myLine.Contains(line, 0d);
  }

  /// <summary>Specifies whether a <see cref="Line2"/> object represents the same line as another <see cref="Line2"/> object.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="line">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line2"/> represents the same line as another instance.</returns>
  public static bool Contains( this Line2 myLine, Line2 line, double epsilon )
  {
   if (Line2.IsNull(line))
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
  /// <returns>The resulting point or <see cref="Point2.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  public static Point2 Intersect( this Line2 myLine, Segment2 segment )
  {
   return myLine.Intersect(segment, 0d);
  }

  /// <summary>Intersect the first line with a segment with a tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point2 Intersect( this Line2 myLine, Segment2 segment, double epsilon )
  {
   if (Segment2.IsNull(segment))
    throw new ArgumentNullException("segment", "The segment argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (myLine.IsAlmostDegenerate(epsilon) && segment.Contains(myLine.DefinitionPoint, epsilon))
    return myLine.DefinitionPoint;
   // A degenerate segment counts as its Begin point.
   if (segment.IsAlmostDegenerate(epsilon) && myLine.Contains(segment.Begin, epsilon))
    return segment.Begin;

   // A segment lying fully on the line overlaps it along a stretch, not at a single point, so
   // Point2.Null is returned.
   if (myLine.Contains(segment.Begin, epsilon) && myLine.Contains(segment.End, epsilon))
    return Point2.Null;

   var line = (Line2)segment;

   var pnt = myLine.Intersect(line, epsilon);
   if (!Point2.IsNull(pnt))
   {
    // Segment parameters run from 0 at Begin to 1 at End, so a crossing between 0 and 1 lies on
    // the segment. The check is strict, with no epsilon applied, so a crossing just past an
    // endpoint is rejected.
    var t = line.Parameter(pnt);
    if (t >= 0d && t <= 1d)
     return line.PointAt(t, epsilon);
   }

   return Point2.Null;
  }

  /// <overloads>
  /// <summary>Specifies whether a <see cref="Line2"/> object represents the same line as a <see cref="Segment2"/> object.</summary>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line2"/> represents the same line as another instance.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  public static bool Contains( this Line2 myLine, Segment2 segment )
  {
   return myLine.Contains(segment, 0d);
  }

  /// <summary>Specifies whether a <see cref="Line2"/> object represents the same line as a <see cref="Segment2"/> object.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="segment">The second segment.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line2"/> represents the same line as another instance.</returns>
  public static bool Contains( this Line2 myLine, Segment2 segment, double epsilon )
  {
   if (Segment2.IsNull(segment))
    throw new ArgumentNullException("segment", "The segment argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   return myLine.Contains(segment.Begin, epsilon) && myLine.Contains(segment.End, epsilon);
  }
  #endregion

  #region [v1.0] Finite ray intersection
  /// <overloads>
  /// <summary>Intersect the first line with a ray.</summary>
  /// <returns>The resulting point or <see cref="Point2.Null"/>.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second ray.</param>
  public static Point2 Intersect( this Line2 myLine, Ray2 ray )
  {
   return myLine.Intersect(ray, 0d);
  }

  /// <summary>Intersect the first line with a ray with a tolerance value.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second ray.</param>
  /// <param name="epsilon">The tolerance value.</param>
  public static Point2 Intersect( this Line2 myLine, Ray2 ray, double epsilon )
  {
   if (Ray2.IsNull(ray))
    throw new ArgumentNullException("ray", "The ray argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (myLine.IsAlmostDegenerate(epsilon) && ray.Contains(myLine.DefinitionPoint, epsilon))
    return myLine.DefinitionPoint;
   if (ray.IsAlmostDegenerate(epsilon) && myLine.Contains(ray.Origin, epsilon))
    return ray.Origin;

   var line = new Line2(ray);

   // A ray lying on the line overlaps it along a half-line, so no single point is returned.
   if (myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon))
    return Point2.Null;

   var pnt = myLine.Intersect(line, epsilon);
   if (!Point2.IsNull(pnt))
   {
    var t = line.Parameter(pnt);
    // A ray extends only forward from its origin, so only t >= 0 is kept. The check has no upper
    // bound.
    if (t >= 0d)
     return line.PointAt(t, epsilon);
   }

   return Point2.Null;
  }

  /// <overloads>
  /// <summary>Specifies whether a <see cref="Line2"/> object represents the same line as a <see cref="Ray2"/> object.</summary>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line2"/> represents the same line as another instance.</returns>
  /// </overloads>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second ray.</param>
  public static bool Contains( this Line2 myLine, Ray2 ray )
  {
   return myLine.Contains(ray, 0d);
  }

  /// <summary>Specifies whether a <see cref="Line2"/> object represents the same line as a <see cref="Ray2"/> object.</summary>
  /// <param name="myLine">The first line.</param>
  /// <param name="ray">The second line.</param>
  /// <param name="epsilon">The tolerance value.</param>
  /// <returns>Returns a value indicating whether this instance of <see cref="Line2"/> represents the same line as another instance.</returns>
  public static bool Contains( this Line2 myLine, Ray2 ray, double epsilon )
  {
   if (Ray2.IsNull(ray))
    throw new ArgumentNullException("ray", "The ray argument cannot be null.");
   if (Double.IsNaN(epsilon))
    throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");

   if (ray.IsAlmostDegenerate(epsilon) && myLine.Contains(ray.Origin, epsilon))
    return true;

   var line = new Line2(ray);
   return myLine.Equals(line, epsilon) || myLine.Equals(-line, epsilon);
  }
  #endregion

  #region [v1.0] Evaluate method
  /// <summary>Evaluates the target line at a given point and returns the resulting value.</summary>
  /// <param name="myLine">The target line.</param>
  /// <param name="point">The 2-dimensions point.</param>
  /// <returns>The evaluate numerical value.</returns>
  public static double Evaluate( this Line2 myLine, Point2 point )
  {
   if (Point2.IsNull(point))
    throw new ArgumentNullException("point", "The point argument cannot be null.");

   // This is the implicit form A*x + B*y + C. It is zero for points on the line, and its sign
   // tells the two sides apart. The value is not scaled to a distance unless (A, B) is a unit
   // vector.
   return (myLine.A * point.X) + (myLine.B * point.Y) + myLine.C;
  }
  #endregion
 }
}
