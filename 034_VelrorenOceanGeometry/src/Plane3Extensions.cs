namespace Velroren.Ocean.Geometry {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Ocean.Basics;
    using Velroren.Ocean.Geometry.Internal;

    /// <summary>
    /// Represents a collection of plane extension mehods.
    /// </summary>
    public static class Plane3Extensions {
        /// <summary>
        /// Evaluates the plane equation at the specified point.
        /// </summary>
        /// <param name="myPlane">The plane to evaluate at the specified point.</param>
        /// <param name="point">The point at which to evaluate the plane.</param>
        /// <returns>
        /// The value of the evaluation.
        /// </returns>
        public static double Evaluate(this Plane3 myPlane, Point3 point) {
            if (Point3.IsNull(point)) {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }
            else {
                // The plane is stored as A·x + B·y + C·z + D = 0 with (A, B, C) as the normal, so
                // the result is zero on the plane and its sign gives the side. It is not divided
                // by the normal's length: for normal (0, 0, 2), D = -2 and point (0, 0, 3), the
                // result is 4, while the geometric distance is 2.
                double answer = Xyz.Dot(myPlane.Normal.Data, point.Data) + myPlane.D;
                return answer;
            }
        }

        /// <summary>
        /// Determines whether the plane <param name="myPlane"/> is parallel with the plane <param name="plane" />.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the plane <param name="plane" />.</param>
        /// <param name="plane">The plane to compare with the plane <param name="myPlane" />.</param>
        /// <returns>
        /// true if the planes are parallel; otherwise, false.
        /// </returns>
        public static bool IsParallel(this Plane3 myPlane, Plane3 plane) {
            // Passes a tolerance of zero, so this overload tests for exact parallelism.
            return IsParallel(myPlane, plane, 0);
        }

        /// <summary>
        /// Determines whether the plane <param name="myPlane"/> is parallel with the plane <param name="plane" />.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the plane <param name="plane" />.</param>
        /// <param name="plane">The plane to compare with the plane <param name="myPlane" />.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the planes are parallel.
        /// </param>
        /// <returns>
        /// true if the planes are parallel; otherwise, false.
        /// </returns>
        public static bool IsParallel(this Plane3 myPlane, Plane3 plane, double epsilon) {
            if (Plane3.IsNull(plane)) {
                throw new ArgumentNullException("plane", "The plane argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // A degenerate plane has no usable normal, so it counts as parallel to everything
            // rather than comparing a near-zero vector.
            if (myPlane.IsAlmostDegenerate(epsilon) || plane.IsAlmostDegenerate(epsilon)) {
                return true;
            }

            return myPlane.Normal.IsParallel(plane.Normal, epsilon);
        }

        /// <summary>
        /// Determines whether the plane <param name="myPlane"/> is parallel with the line <param name="line" />.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the line <param name="line" />.</param>
        /// <param name="line">The line to compare with the plane <param name="myPlane" />.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and the line are parallel.
        /// </param>
        /// <returns>
        /// true if the plane and the line are parallel; otherwise, false.
        /// </returns>
        public static bool IsParallel(this Plane3 myPlane, Line3 line, double epsilon) {
            if (Line3.IsNull(line)) {
                throw new ArgumentNullException("line", "The line argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (myPlane.IsAlmostDegenerate(epsilon) || line.IsAlmostDegenerate(epsilon)) {
                return true;
            }

            // A line lies parallel to a plane when its direction is perpendicular to the plane
            // normal, not parallel to it.
            return myPlane.Normal.IsPerpendicular(line.LineDirection, epsilon);
        }

        /// <summary>
        /// Determines whether the plane <param name="myPlane"/> is parallel with the segment <param name="segment" />.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the segment <param name="segment" />.</param>
        /// <param name="segment">The segment to compare with the plane <param name="myPlane" />.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and the segment are parallel.
        /// </param>
        /// <returns>
        /// true if the plane and the segment are parallel; otherwise, false.
        /// </returns>
        public static bool IsParallel(this Plane3 myPlane, Segment3 segment, double epsilon) {
            if (Segment3.IsNull(segment)) {
                throw new ArgumentNullException("segment", "The segment argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // A zero-length segment has no direction, so it counts as parallel to any plane.
            if (myPlane.IsAlmostDegenerate(epsilon) || segment.IsAlmostDegenerate(epsilon)) {
                return true;
            }

            // The segment's direction is taken from Begin to End; flipping the order reverses it,
            // but the perpendicular test gives the same result either way.
            var segmentNormal = new Direction3(segment.End - segment.Begin);
            return myPlane.Normal.IsPerpendicular(segmentNormal, epsilon);
        }

        /// <summary>
        /// Determines whether the plane <param name="myPlane"/> is parallel with the ray <param name="ray" />.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the ray <param name="ray" />.</param>
        /// <param name="ray">The ray to compare with the plane <param name="myPlane" />.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and the ray are parallel.
        /// </param>
        /// <returns>
        /// true if the plane and the ray are parallel; otherwise, false.
        /// </returns>
        public static bool IsParallel(this Plane3 myPlane, Ray3 ray, double epsilon) {
            if (Ray3.IsNull(ray)) {
                throw new ArgumentNullException("ray", "The ray argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (myPlane.IsAlmostDegenerate(epsilon) || ray.IsAlmostDegenerate(epsilon)) {
                return true;
            }

            // The ray direction is wrapped in a Direction3 so the same normal-perpendicular test
            // as for lines can be used.
            var rayNormal = new Direction3(ray.Direction);
            return myPlane.Normal.IsPerpendicular(rayNormal, epsilon);
        }

        /// <summary>
        /// Compute the directional distance from <paramref name="myPlane"/> to <paramref name="point"/>.
        /// </summary>
        /// <param name="myPlane">The plane from which to compute the directional distance.</param>
        /// <param name="point">The point to which to compute the directional distance.</param>
        /// <returns>
        /// The directional distance from <paramref name="myPlane"/> to <paramref name="point"/>.
        /// </returns>
        /// <remarks>
        /// The directional distance is negative if <paramref name="point"/> is behind <paramref name="myPlane"/>,
        /// i.e. the point is on the opposite side of the plane as pointed by the normal.
        /// </remarks>
        public static double DirectionalDistance(this Plane3 myPlane, Point3 point) {
            if (Point3.IsNull(point)) {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }
            else {
                Vector3 normal = myPlane.Normal;
                // Dividing by the normal's length turns the plane equation into a true signed
                // distance. For normal (0, 0, 2), D = -2 and point (0, 0, 3): 4 / 2 = 1. A
                // zero-length normal would divide by zero here.
                var distance = myPlane.Evaluate(point) / normal.Norm;

                return distance;
            }
        }

        /// <summary>
        /// Compute the absolute distance from <paramref name="myPlane"/> to <paramref name="point"/>.
        /// </summary>
        /// <param name="myPlane">The plane from which to compute the distance.</param>
        /// <param name="point">The point to which to compute the distance.</param>
        /// <returns>
        /// The distance from <paramref name="myPlane"/> to <paramref name="point"/>.
        /// </returns>
        public static double AbsoluteDistance(this Plane3 myPlane, Point3 point) {
            // Drops the sign, so points in front of and behind the plane at equal distance give
            // the same value.
            var distance = Math.Abs(myPlane.DirectionalDistance(point));
            return distance;
        }

        /// <summary>
        /// Compute the distance from <paramref name="myPlane"/> to <paramref name="segment"/>.
        /// </summary>
        /// <param name="myPlane">The plane from which to compute the distance.</param>
        /// <param name="segment">The segment to which to compute the distance.</param>
        /// <returns>
        /// The distance from <paramref name="myPlane"/> to <paramref name="segment"/>. If they intersect, 0 is returned.
        /// </returns>
        public static double Distance(this Plane3 myPlane, Segment3 segment) {
            return Distance(myPlane, segment, 0);
        }

        /// <summary>
        /// Compute the distance from <paramref name="myPlane"/> to <paramref name="segment"/>.
        /// </summary>
        /// <param name="myPlane">The plane from which to compute the distance.</param>
        /// <param name="segment">The segment to which to compute the distance.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and the segment intersect.
        /// </param>
        /// <returns>
        /// The distance from <paramref name="myPlane"/> to <paramref name="segment"/>. If they intersect, 0 is returned.
        /// </returns>
        public static double Distance(this Plane3 myPlane, Segment3 segment, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }
            // If the endpoints are strictly on opposite sides beyond epsilon, the segment crosses
            // the plane and the distance is zero.
            if ((myPlane.IsInFront(segment.Begin, epsilon) && myPlane.IsBehind(segment.End, epsilon)) ||
                (myPlane.IsInFront(segment.End, epsilon) && myPlane.IsBehind(segment.Begin, epsilon))) {
                return 0;
            }
            // Otherwise both ends are on one side or within epsilon of the plane, and the nearest
            // endpoint gives the distance, because distance changes linearly along the segment.
            var b = myPlane.DirectionalDistance(segment.Begin);
            var e = myPlane.DirectionalDistance(segment.End);
            var distance = Math.Min(Math.Abs(b), Math.Abs(e));

            return distance;
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the point <paramref name="point" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified point.</param>
        /// <param name="point">The point to examine for presence in the plane.</param>
        /// <returns>
        /// true if the plane contains the specified point; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Point3 point) {
            return myPlane.Contains(point, 0);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the point <paramref name="point" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified point.</param>
        /// <param name="point">The point to examine for presence in the plane.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified point.
        /// </param>
        /// <returns>
        /// true if the plane contains the specified point; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Point3 point, double epsilon) {
            if (Point3.IsNull(point)) {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // A degenerate plane is treated as just its defining point, so containment here needs
            // exact equality and epsilon is not applied.
            if (myPlane.IsAlmostDegenerate(epsilon)) {
                if (point == myPlane.DefiningPoint) {
                    return true;
                }
                else {
                    return false;
                }
            }

            // The raw plane equation is compared, not the normalized distance, so the effective
            // tolerance scales with the normal's length.
            return Algorithm.AlmostEqual(myPlane.Evaluate(point), 0, epsilon);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the segment <paramref name="segment" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified segment.</param>
        /// <param name="segment">The segment to examine for presence in the plane.</param>
        /// <returns>
        /// true if the plane contains the specified segment; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Segment3 segment) {
            return myPlane.Contains(segment, 0);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the segment <paramref name="segment" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified segment.</param>
        /// <param name="segment">The segment to examine for presence in the plane.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified segment.
        /// </param>
        /// <returns>
        /// true if the plane contains the specified segment; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Segment3 segment, double epsilon) {
            if (Segment3.IsNull(segment)) {
                throw new ArgumentNullException("segment", "The segment argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // A zero-length segment is contained once its single point is, so the End check is
            // skipped.
            if (segment.IsAlmostDegenerate(epsilon) && myPlane.Contains(segment.Begin, epsilon)) {
                return true;
            }

            return myPlane.Contains(segment.Begin, epsilon) && myPlane.Contains(segment.End, epsilon);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the line <paramref name="line" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified line.</param>
        /// <param name="line">The line to examine for presence in the plane.</param>
        /// <returns>
        /// true if the plane contains the specified line; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Line3 line) {
            return myPlane.Contains(line, 0);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the line <paramref name="line" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified line.</param>
        /// <param name="line">The line to examine for presence in the plane.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified line.
        /// </param>
        /// <returns>
        /// true if the plane contains the specified line; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Line3 line, double epsilon) {
            if (Line3.IsNull(line)) {
                throw new ArgumentNullException("line", "The line argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (line.IsAlmostDegenerate(epsilon) && myPlane.Contains(line.DefinitionPoint, epsilon)) {
                return true;
            }

            // Two distinct points fix a line, so the definition point plus the point at parameter
            // 2 are enough to test containment of the whole line.
            return myPlane.Contains(line.DefinitionPoint, epsilon) && myPlane.Contains(line.PointAt(2, epsilon), epsilon);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the ray <paramref name="ray" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified ray.</param>
        /// <param name="ray">The ray to examine for presence in the plane.</param>
        /// <returns>
        /// true if the plane contains the specified ray; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Ray3 ray) {
            return myPlane.Contains(ray, 0);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the ray <paramref name="ray" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for the presence of the specified ray.</param>
        /// <param name="ray">The ray to examine for presence in the plane.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified ray.
        /// </param>
        /// <returns>
        /// true if the plane contains the specified ray; otherwise, false.
        /// </returns>
        public static bool Contains(this Plane3 myPlane, Ray3 ray, double epsilon) {
            if (Ray3.IsNull(ray)) {
                throw new ArgumentNullException("ray", "The ray argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (ray.IsAlmostDegenerate(epsilon) && myPlane.Contains(ray.Origin, epsilon)) {
                return true;
            }

            // As for lines, the origin plus one further point along the ray decides containment.
            return myPlane.Contains(ray.Origin, epsilon) && myPlane.Contains(ray.PointAt(2, epsilon), epsilon);
        }

        /// <summary>
        /// Projects <param name="point" />, by the surface normal of <param name="myPlane" />, onto the surface
        /// of <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">The surface on which to project the specified point.</param>
        /// <param name="point">The point to project.</param>
        /// <returns>
        /// The point projected onto <param name="myPlane" />.
        /// </returns>
        public static Point3 Project(this Plane3 myPlane, Point3 point) {
            return Project(myPlane, point, 0);
        }

        /// <summary>
        /// Projects <param name="point" />, by the surface normal of <param name="myPlane" />, onto the surface
        /// of <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">The surface on which to project the specified point.</param>
        /// <param name="point">The point to project.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified point if
        /// <param name="myPlane" /> is a degenerate surface.
        /// </param>
        /// <returns>
        /// The point projected onto <param name="myPlane" />.
        /// </returns>
        public static Point3 Project(this Plane3 myPlane, Point3 point, double epsilon) {
            if (Point3.IsNull(point)) {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (myPlane.IsAlmostDegenerate(epsilon)) {
                // A degenerate plane collapses to its defining point, so every point projects
                // there.
                return myPlane.DefiningPoint;
            }

            double distance = myPlane.DirectionalDistance(point);

            Vector3 normal = myPlane.Normal;

            // Moves the point against the unit normal by its signed distance. For a point at
            // distance 1 in front, it shifts one unit back onto the plane.
            return point - (distance * normal.ToNormalized());
        }

        /// <summary>
        /// Projects the specified sequence of <param name="points" />, by the surface normal of <param name="myPlane" />,
        /// onto the surface of <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">The surface on which to project each point in the sequence <param name="points" />.</param>
        /// <param name="points">The sequence of points to project.</param>
        /// <param name="count">
        /// The expected number of points in the <param name="points" /> sequence.
        /// </param>
        /// <returns>
        /// The sequence of points projected onto <param name="myPlane" />.
        /// The returned sequence is not guranteed to have the same number of points as <param name="points" />.
        /// </returns>
        public static IEnumerable<Point3> Project(this Plane3 myPlane, IEnumerable<Point3> points, int count) {
            return Project(myPlane, points, count, 0);
        }

        /// <summary>
        /// Projects the specified sequence of <param name="points" />, by the surface normal of <param name="myPlane" />,
        /// onto the surface of <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">The surface on which to project each point in the sequence <param name="points" />.</param>
        /// <param name="points">The sequence of points to project.</param>
        /// <param name="count">
        /// The expected number of points in the <param name="points" /> sequence.
        /// </param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified point if
        /// <param name="myPlane" /> is a degenerate surface.
        /// </param>
        /// <returns>
        /// The sequence of points projected onto <param name="myPlane" />.
        /// The returned sequence is not guranteed to have the same number of points as <param name="points" />.
        /// </returns>
        public static IEnumerable<Point3> Project(this Plane3 myPlane, IEnumerable<Point3> points, int count, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // count only sets the initial capacity here; the non-degenerate branch emits one point
            // for each element of points, whatever count says.
            var answer = new List<Point3>(count);

            // In the degenerate case exactly count copies of the defining point are returned and
            // points is never enumerated, so the output length follows count rather than the
            // input.
            if (myPlane.IsAlmostDegenerate(epsilon)) {
                for (int i = 0; i < count; i++) {
                    answer.Add(myPlane.DefiningPoint);
                }

                return answer;
            }

            Vector3 normal = myPlane.Normal;
            Vector3 normalized = normal.ToNormalized();
            // Normal, unit normal and reciprocal length are computed once outside the loop, so
            // each point costs only a dot product and a multiply.
            double oneOverNormalNorm = 1 / normal.Norm;

            foreach (var point in points) {
                // Inline form of DirectionalDistance: the plane equation times 1 / |normal|. Null
                // points are not checked here, unlike the single-point overload.
                double distance = (myPlane.A * point.X + myPlane.B * point.Y + myPlane.C * point.Z + myPlane.D) * oneOverNormalNorm;

                Point3 p = point - distance * normalized;

                answer.Add(p);
            }

            return answer;
        }

        /// <summary>
        /// Projects the specified segment <param name="segment" />, by the surface normal of <param name="myPlane" />,
        /// onto the surface of  <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">The surface on which to project the specified segment.</param>
        /// <param name="segment">The segment to project.</param>
        /// <returns>
        /// The segment projected onto <param name="myPlane" />.
        /// </returns>
        public static Segment3 Project(this Plane3 myPlane, Segment3 segment) {
            return Project(myPlane, segment, 0);
        }

        /// <summary>
        /// Projects the specified segment <param name="segment" />, by the surface normal of <param name="myPlane" />,
        /// onto the surface of  <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">The surface on which to project the specified segment.</param>
        /// <param name="segment">The segment to project.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified segment if
        /// <param name="myPlane" /> is a degenerate surface.
        /// </param>
        /// <returns>
        /// The segment projected onto <param name="myPlane" />.
        /// </returns>
        public static Segment3 Project(this Plane3 myPlane, Segment3 segment, double epsilon) {
            if (Segment3.IsNull(segment)) {
                throw new ArgumentNullException("segment", "The segment argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (myPlane.IsAlmostDegenerate(epsilon)) {
                // A degenerate plane maps every segment to a zero-length segment at its defining
                // point.
                return new Segment3(myPlane.DefiningPoint, myPlane.DefiningPoint);
            }

            Point3 begin = myPlane.Project(segment.Begin, epsilon);
            Point3 end = myPlane.Project(segment.End, epsilon);

            var answer = new Segment3(begin, end);

            return answer;
        }

        /// <summary>
        /// Projects the specified sequence of <param name="segments" />, by the surface normal of <param name="myPlane" />,
        /// onto the surface of <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">
        /// The surface on which to project each segment in the sequence <param name="segments" />.
        /// </param>
        /// <param name="segments">The sequence of segments to project.</param>
        /// <param name="count">
        /// The expected number of segments in the <param name="segments" /> sequence.
        /// </param>
        /// <returns>
        /// The sequence of segments projected onto <param name="myPlane" />.
        /// The returned sequence is guranteed to have the same number of segments as <param name="segments" />.
        /// </returns>
        public static IEnumerable<Segment3> Project(this Plane3 myPlane, IEnumerable<Segment3> segments, int count) {
            return Project(myPlane, segments, count, 0);
        }

        /// <summary>
        /// Projects the specified sequence of <param name="segments" />, by the surface normal of <param name="myPlane" />,
        /// onto the surface of <param name="myPlane" />.
        /// </summary>
        /// <param name="myPlane">
        /// The surface on which to project each segment in the sequence <param name="segments" />.
        /// </param>
        /// <param name="segments">The sequence of segments to project.</param>
        /// <param name="count">
        /// The expected number of segments in the <param name="segments" /> sequence.
        /// </param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane contains the specified segment if
        /// <param name="myPlane" /> is a degenerate surface.
        /// </param>
        /// <returns>
        /// The sequence of segments projected onto <param name="myPlane" />.
        /// The returned sequence is guranteed to have the same number of segments as <param name="segments" />.
        /// </returns>
        public static IEnumerable<Segment3> Project(this Plane3 myPlane, IEnumerable<Segment3> segments, int count, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            var answer = new List<Segment3>(count);

            if (myPlane.IsAlmostDegenerate(epsilon)) {
                // One shared degenerate segment is reused for all count entries, and segments is
                // not enumerated in this branch.
                var segment3 = new Segment3(myPlane.DefiningPoint, myPlane.DefiningPoint);
                for (int i = 0; i < count; i++) {
                    answer.Add(segment3);
                }

                return answer;
            }

            Vector3 normal = myPlane.Normal;
            Vector3 normalized = normal.ToNormalized();
            double oneOverNormalNorm = 1 / normal.Norm;

            foreach (var segment in segments) {
                // Each endpoint uses the same inline signed distance as the point-sequence
                // overload.
                double dl1 = (myPlane.A * segment.Begin.X + myPlane.B * segment.Begin.Y + myPlane.C * segment.Begin.Z + myPlane.D) * oneOverNormalNorm;
                double dl2 = (myPlane.A * segment.End.X + myPlane.B * segment.End.Y + myPlane.C * segment.End.Z + myPlane.D) * oneOverNormalNorm;

                Point3 p1 = segment.Begin - dl1 * normalized;
                Point3 p2 = segment.End - dl2 * normalized;

                answer.Add(new Segment3(p1, p2));
            }

            return answer;
        }

        /// <summary>
        /// Computes the interection point between the plane <paramref name="myPlane"/> and the line <paramref name="line" />.
        /// </summary>
        /// <param name="myPlane">The first plane to examine for an intersection.</param>
        /// <param name="line">The line to examine for an intersection.</param>
        /// <returns>
        /// The intersection point between the plane and line if it exists; otherwise, Point3.Null.
        /// </returns>
        public static Point3 Intersect(this Plane3 myPlane, Line3 line) {
            return Intersect(myPlane, line, 0);
        }

        /// <summary>
        /// Computes the interection point between the plane <paramref name="myPlane"/> and the line <paramref name="line" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="line">The line to examine for an intersection.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and line intersect.
        /// </param>
        /// <returns>
        /// The intersection point between the plane and line if it exists; otherwise, Point3.Null.
        /// </returns>
        public static Point3 Intersect(this Plane3 myPlane, Line3 line, double epsilon) {
            if (Line3.IsNull(line)) {
                throw new ArgumentNullException("line", "The line argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // A degenerate plane meets the line only at its defining point, and only if the line
            // passes through it.
            if (myPlane.IsAlmostDegenerate(epsilon) && line.Contains(myPlane.DefiningPoint, epsilon)) {
                return myPlane.DefiningPoint;
            }

            if (line.IsAlmostDegenerate(epsilon) && myPlane.Contains(line.DefinitionPoint, epsilon)) {
                return line.DefinitionPoint;
            }

            // a is normal·direction and b is -Evaluate(definition point); solving the plane
            // equation at DefinitionPoint + t·direction gives t = b / a.
            double a = Xyz.Dot(myPlane.Normal.Data, line.LineDirection.Data);
            double b = -myPlane.Evaluate(line.DefinitionPoint);
            // When a is near zero the line runs parallel to the plane. If b is also near zero the
            // line lies in the plane and b is used as is, giving a point on the plane; otherwise
            // there is no intersection.
            if (!Algorithm.AlmostEqual(a, 0, epsilon)) {
                b /= a;
            }
            else if (!Algorithm.AlmostEqual(b, 0, epsilon)) {
                return Point3.Null;
            }

            Point3 answer = line.PointAt(b, epsilon);

            // The final containment check rejects a result that drifted off the line beyond
            // epsilon.
            return line.Contains(answer, epsilon) ? answer : Point3.Null;
        }

        /// <summary>
        /// Computes the interection point between the plane <paramref name="myPlane"/> and the segment <paramref name="segment" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="segment">The segment to examine for an intersection.</param>
        /// <returns>
        /// The intersection point between the plane and segment if it exists; otherwise, Point3.Null.
        /// </returns>
        public static Point3 Intersect(this Plane3 myPlane, Segment3 segment) {
            return Intersect(myPlane, segment, 0);
        }

        /// <summary>
        /// Computes the interection point between the plane <paramref name="myPlane"/> and the segment <paramref name="segment" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="segment">The segment to examine for an intersection.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and segment intersect.
        /// </param>
        /// <returns>
        /// The intersection point between the plane and segment if it exists; otherwise, Point3.Null.
        /// </returns>
        public static Point3 Intersect(this Plane3 myPlane, Segment3 segment, double epsilon) {
            if (Segment3.IsNull(segment)) {
                throw new ArgumentNullException("segment", "The segment argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (myPlane.IsAlmostDegenerate(epsilon) && segment.Contains(myPlane.DefiningPoint, epsilon)) {
                return myPlane.DefiningPoint;
            }

            if (segment.IsAlmostDegenerate(epsilon) && myPlane.Contains(segment.Begin, epsilon)) {
                return segment.Begin;
            }

            if (segment.IsAlmostDegenerate(epsilon) && myPlane.Contains(segment.End, epsilon)) {
                return segment.End;
            }

            // A segment lying wholly in the plane has no single intersection point, so Null is
            // returned.
            if (myPlane.Contains(segment.Begin, epsilon) && myPlane.Contains(segment.End, epsilon)) {
                return Point3.Null;
            }

            // Each endpoint is classed as clearly behind, clearly in front, or within epsilon of
            // the plane; endpoints within epsilon are neither.
            bool b1 = myPlane.DirectionalDistance(segment.Begin) < -epsilon;
            bool b2 = myPlane.DirectionalDistance(segment.Begin) > epsilon;
            bool e1 = myPlane.DirectionalDistance(segment.End) < -epsilon;
            bool e2 = myPlane.DirectionalDistance(segment.End) > epsilon;

            // The segment is handed to the line intersection when exactly one endpoint is clearly
            // behind or exactly one is clearly in front. This covers a true crossing and also one
            // end touching the plane within epsilon.
            if ((!b1 && e1) || (!e1 && b1) || (!b2 && e2) || (!e2 && b2)) {
                var line = new Line3(segment);
                var answer = myPlane.Intersect(line, epsilon);

                return answer;
            }
            else {
                return Point3.Null;
            }
        }

        /// <summary>
        /// Computes the interection point between the plane <paramref name="myPlane"/> and the ray <paramref name="ray" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="ray">The ray to examine for an intersection.</param>
        /// <returns>
        /// The intersection point between the plane and ray if it exists; otherwise, Point3.Null.
        /// </returns>
        public static Point3 Intersect(this Plane3 myPlane, Ray3 ray) {
            return Intersect(myPlane, ray, 0);
        }

        /// <summary>
        /// Computes the interection point between the plane <paramref name="myPlane"/> and the ray <paramref name="ray" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="ray">The ray to examine for an intersection.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and ray intersect.
        /// </param>
        /// <returns>
        /// The intersection point between the plane and ray if it exists; otherwise, Point3.Null.
        /// </returns>
        public static Point3 Intersect(this Plane3 myPlane, Ray3 ray, double epsilon) {
            if (Ray3.IsNull(ray)) {
                throw new ArgumentNullException("ray", "The ray argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // A ray lying in the plane has no single intersection point, so this check comes
            // before the degenerate cases.
            if (myPlane.Contains(ray.Origin, epsilon) && myPlane.Contains(ray.PointAt(2, epsilon), epsilon)) {
                return Point3.Null;
            }

            if (myPlane.IsAlmostDegenerate(epsilon) && ray.Contains(myPlane.DefiningPoint, epsilon)) {
                return myPlane.DefiningPoint;
            }

            if (ray.IsAlmostDegenerate(epsilon) && myPlane.Contains(ray.Origin, epsilon)) {
                return ray.Origin;
            }

            // Only a ray starting behind the plane and heading towards the normal side, or in front
            // and heading towards the back side, is sent to the line intersection. Any such ray
            // crosses the plane, whatever its angle.
            if ((myPlane.IsBehind(ray.Origin, epsilon) && myPlane.Evaluate(ray.PointAt(2, epsilon)) > myPlane.Evaluate(ray.Origin)) ||
                (myPlane.IsInFront(ray.Origin, epsilon) && myPlane.Evaluate(ray.PointAt(2, epsilon)) < myPlane.Evaluate(ray.Origin))) {
                var line = new Line3(ray);
                var answer = myPlane.Intersect(line, epsilon);

                return answer;
            }
            else {
                return Point3.Null;
            }
        }

        /// <summary>
        /// Computes the interection points between the plane <paramref name="myPlane"/> and the specified sequence
        /// of lines <paramref name="lines" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="lines">The sequence of lines to examine for an intersection.</param>
        /// <param name="count">
        /// The expected number of lines in the <paramref name="lines" /> sequence.
        /// </param>
        /// <returns>
        /// A sequence of intersection points between the plane and the sequence of lines.
        /// The returned sequence is guranteed to have the same number of points as <paramref name="lines" />.
        /// </returns>
        public static IEnumerable<Point3> Intersect(this Plane3 myPlane, IEnumerable<Line3> lines, int count) {
            return Intersect(myPlane, lines, count, 0);
        }

        /// <summary>
        /// Computes the interection points between the plane <paramref name="myPlane"/> and the specified sequence
        /// of lines <paramref name="lines" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="lines">The sequence of lines to examine for an intersection.</param>
        /// <param name="count">
        /// The expected number of lines in the <paramref name="lines" /> sequence.
        /// </param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and each line intersect.
        /// </param>
        /// <returns>
        /// A sequence of intersection points between the plane and the sequence of lines.
        /// The returned sequence is guranteed to have the same number of points as <paramref name="lines" />.
        /// </returns>
        public static IEnumerable<Point3> Intersect(this Plane3 myPlane, IEnumerable<Line3> lines, int count, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // One entry is added per input line, with Null for a miss, so the output lines up
            // index by index with lines.
            var answer = new List<Point3>(count);

            foreach (var line in lines) {
                if (myPlane.IsAlmostDegenerate(epsilon) && line.Contains(myPlane.DefiningPoint, epsilon)) {
                    answer.Add(myPlane.DefiningPoint);
                    continue;
                }

                if (line.IsAlmostDegenerate(epsilon) && myPlane.Contains(line.DefinitionPoint, epsilon)) {
                    answer.Add(line.DefinitionPoint);
                    continue;
                }

                double a = Xyz.Dot(myPlane.Normal.Data, line.LineDirection.Data);
                double b = -myPlane.Evaluate(line.DefinitionPoint);
                // Unlike the single-line overload, a and b are compared with zero exactly and the
                // result is not checked against the line. A nearly parallel line can give a very
                // distant point instead of Null.
                if (a != 0) {
                    b /= a;
                }
                else if (b != 0) {
                    answer.Add(Point3.Null);
                    continue;
                }

                answer.Add(line.PointAt(b, epsilon));
            }

            return answer;
        }

        /// <summary>
        /// Computes the interection points between the plane <paramref name="myPlane"/> and the specified sequence
        /// of segments <paramref name="segments" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="segments">The sequence of segments to examine for an intersection.</param>
        /// <param name="count">
        /// The expected number of segments in the <paramref name="segments" /> sequence.
        /// </param>
        /// <returns>
        /// A sequence of intersection points between the plane and the sequence of segments.
        /// The returned sequence is guranteed to have the same number of points as <paramref name="segments" />.
        /// </returns>
        public static IEnumerable<Point3> Intersect(this Plane3 myPlane, IEnumerable<Segment3> segments, int count) {
            return Intersect(myPlane, segments, count, 0);
        }

        /// <summary>
        /// Computes the interection points between the plane <paramref name="myPlane"/> and the specified sequence
        /// of segments <paramref name="segments" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="segments">The sequence of segments to examine for an intersection.</param>
        /// <param name="count">
        /// The expected number of segments in the <paramref name="segments" /> sequence.
        /// </param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and each segment intersect.
        /// </param>
        /// <returns>
        /// A sequence of intersection points between the plane and the sequence of segments.
        /// The returned sequence is guranteed to have the same number of points as <paramref name="segments" />.
        /// </returns>
        public static IEnumerable<Point3> Intersect(this Plane3 myPlane, IEnumerable<Segment3> segments, int count, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            var answer = new List<Point3>(count);

            foreach (var segment in segments) {
                // A segment lying in the plane yields its Begin point here, whereas the
                // single-segment overload returns Null for the same input.
                if (myPlane.Contains(segment.Begin, epsilon) && myPlane.Contains(segment.End, epsilon)) {
                    answer.Add(segment.Begin);
                }
                else if (myPlane.IsAlmostDegenerate(epsilon) && segment.Contains(myPlane.DefiningPoint, epsilon)) {
                    answer.Add(myPlane.DefiningPoint);
                }
                else if ((myPlane.IsInFront(segment.Begin, epsilon) && myPlane.IsBehind(segment.End, epsilon)) ||
                    (myPlane.IsInFront(segment.End, epsilon) && myPlane.IsBehind(segment.Begin, epsilon))) {
                    var line = new Line3(segment);
                    answer.Add(myPlane.Intersect(line, epsilon));
                }
                else {
                    answer.Add(Point3.Null);
                }
            }

            return answer;
        }

        /// <summary>
        /// Computes the interection points between the plane <paramref name="myPlane"/> and the specified sequence
        /// of rays <paramref name="rays" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="rays">The sequence of rays to examine for an intersection.</param>
        /// <param name="count">
        /// The expected number of rays in the <paramref name="rays" /> sequence.
        /// </param>
        /// <returns>
        /// A sequence of intersection points between the plane and the sequence of rays.
        /// The returned sequence is guranteed to have the same number of points as <paramref name="rays" />.
        /// </returns>
        public static IEnumerable<Point3> Intersect(this Plane3 myPlane, IEnumerable<Ray3> rays, int count) {
            return Intersect(myPlane, rays, count, 0);
        }

        /// <summary>
        /// Computes the interection points between the plane <paramref name="myPlane"/> and the specified sequence
        /// of rays <paramref name="rays" />.
        /// </summary>
        /// <param name="myPlane">The plane to examine for an intersection.</param>
        /// <param name="rays">The sequence of rays to examine for an intersection.</param>
        /// <param name="count">
        /// The expected number of rays in the <paramref name="rays" /> sequence.
        /// </param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane and each ray intersect.
        /// </param>
        /// <returns>
        /// A sequence of intersection points between the plane and the sequence of rays.
        /// The returned sequence is guranteed to have the same number of points as <paramref name="rays" />.
        /// </returns>
        public static IEnumerable<Point3> Intersect(this Plane3 myPlane, IEnumerable<Ray3> rays, int count, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            var answer = new List<Point3>(count);

            foreach (var ray in rays) {
                // A ray lying in the plane yields its origin here, whereas the single-ray overload
                // returns Null for the same input.
                if (myPlane.Contains(ray.Origin, epsilon) && myPlane.Contains(ray.PointAt(2, epsilon), epsilon)) {
                    answer.Add(ray.Origin);
                }
                else if (myPlane.IsAlmostDegenerate(epsilon) && ray.Contains(myPlane.DefiningPoint, epsilon)) {
                    answer.Add(myPlane.DefiningPoint);
                }
                else if (ray.IsAlmostDegenerate(epsilon) && myPlane.Contains(ray.Origin, epsilon)) {
                    answer.Add(ray.Origin);
                }
                else if ((myPlane.IsBehind(ray.Origin, epsilon) && myPlane.Evaluate(ray.PointAt(2, epsilon)) > myPlane.Evaluate(ray.Origin)) ||
                    (myPlane.IsInFront(ray.Origin, epsilon) && myPlane.Evaluate(ray.PointAt(2, epsilon)) < myPlane.Evaluate(ray.Origin))) {
                    var line = new Line3(ray);
                    answer.Add(myPlane.Intersect(line, epsilon));
                }
                else {
                    answer.Add(Point3.Null);
                }
            }

            return answer;
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> is perpendicular to the plane <paramref name="plane" />.
        /// </summary>
        /// <param name="myPlane">The first plane.</param>
        /// <param name="plane">The second plane.</param>
        /// <returns>
        /// Returns true if <paramref name="myPlane"/> is perpendicular to the plane <paramref name="plane" />
        /// using the smallest positive double as epsilon; otherwise, false.
        /// </returns>
        public static bool IsPerpendicularWithPlane(this Plane3 myPlane, TypeOfPlane plane) {
            // double.Epsilon is the smallest positive double, so the test passes only for a normal
            // component that is exactly zero.
            return myPlane.IsPerpendicularWithPlane(plane, double.Epsilon);
        }
        
        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> is perpendicular to the plane <paramref name="plane" />.
        /// </summary>
        /// <param name="myPlane">The first plane.</param>
        /// <param name="plane">The second plane.</param>
        /// <param name="epsilon">The tolerance that will be used to determine whether the planes are perpendicular.</param>
        /// <returns>
        /// Returns true if <paramref name="myPlane"/> is perpendicular to the plane <paramref name="plane" />;
        /// otherwise, false.
        /// </returns>
        public static bool IsPerpendicularWithPlane(this Plane3 myPlane, TypeOfPlane plane, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // The comparisons use strict <, so an epsilon of zero could never succeed; it is
            // raised to the smallest positive double.
            if (epsilon == 0) {
                epsilon = double.Epsilon;
            }

            switch (plane) {
                case TypeOfPlane.XY:
                    // A plane is perpendicular to XY when its normal has no Z component, meaning
                    // the normal lies within XY.
                    return Math.Abs(myPlane.Normal.Z) < epsilon;

                case TypeOfPlane.ZX:
                    return Math.Abs(myPlane.Normal.Y) < epsilon;

                case TypeOfPlane.YZ:
                    return Math.Abs(myPlane.Normal.X) < epsilon;

                default:
                    throw new ArgumentException("Unknown enum value found.");
            }
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> is parallel to the plane <paramref name="plane" />.
        /// </summary>
        /// <param name="myPlane">The first plane.</param>
        /// <param name="plane">The second plane.</param>
        /// <returns>
        /// Returns true if <paramref name="myPlane"/> is parallel to the plane <paramref name="plane" />
        /// using the smallest positive double as epsilon; otherwise, false.
        /// </returns>
        public static bool IsParallelWithPlane(this Plane3 myPlane, TypeOfPlane plane) {
            return myPlane.IsParallelWithPlane(plane, double.Epsilon);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> is parallel to the plane <paramref name="plane" />.
        /// </summary>
        /// <param name="myPlane">The first plane.</param>
        /// <param name="plane">The second plane.</param>
        /// <param name="epsilon">The tolerance that will be used to determine whether the planes are parallel.</param>
        /// <returns>
        /// Returns true if <paramref name="myPlane"/> is parallel to the plane <paramref name="plane" />;
        /// otherwise, false.
        /// </returns>
        public static bool IsParallelWithPlane(this Plane3 myPlane, TypeOfPlane plane, double epsilon) {
            if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            if (epsilon == 0) {
                epsilon = double.Epsilon;
            }

            switch (plane) {
                case TypeOfPlane.XY:
                    // Parallel to XY means the normal points along Z, so its X and Y components
                    // must both vanish.
                    return Math.Abs(myPlane.Normal.X) < epsilon && Math.Abs(myPlane.Normal.Y) < epsilon;

                case TypeOfPlane.YZ:
                    return Math.Abs(myPlane.Normal.Y) < epsilon && Math.Abs(myPlane.Normal.Z) < epsilon;

                case TypeOfPlane.ZX:
                    return Math.Abs(myPlane.Normal.Z) < epsilon && Math.Abs(myPlane.Normal.X) < epsilon;

                default:
                    throw new ArgumentException("Unknown enum value found.");
            }
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the point <paramref name="point"/>
        /// in front.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the plane point.</param>
        /// <param name="point">The point to compare with the specified plane.</param>
        /// <returns>
        /// true if plane contains the specified point in front; otherwise, false.
        /// </returns>
        public static bool IsInFront(this Plane3 myPlane, Point3 point) {
            return myPlane.IsInFront(point, 0);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the point <paramref name="point"/>
        /// in front.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the plane point.</param>
        /// <param name="point">The point to compare with the specified plane.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane is in front of the specified point.
        /// </param>
        /// <returns>
        /// true if plane contains the specified point in front; otherwise, false.
        /// </returns>
        public static bool IsInFront(this Plane3 myPlane, Point3 point, double epsilon) {
            if (Point3.IsNull(point)) {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // Raw plane equation sign: positive means the side the normal points to. Epsilon is
            // applied to the unnormalized value, as in Contains.
            return Algorithm.GreaterThan(myPlane.Evaluate(point), 0, epsilon);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the point <paramref name="point"/>
        /// at behind.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the plane point.</param>
        /// <param name="point">The point to compare with the specified plane.</param>
        /// <returns>
        /// true if plane contains the specified point at behind; otherwise, false.
        /// </returns>
        public static bool IsBehind(this Plane3 myPlane, Point3 point) {
            return myPlane.IsBehind(point, 0);
        }

        /// <summary>
        /// Determines whether the plane <paramref name="myPlane"/> contains the point <paramref name="point"/>
        /// at behind.
        /// </summary>
        /// <param name="myPlane">The plane to compare with the plane point.</param>
        /// <param name="point">The point to compare with the specified plane.</param>
        /// <param name="epsilon">
        /// The tolerance that will be used to determine whether the plane is in behind the specified point.
        /// </param>
        /// <returns>
        /// true if plane contains the specified point at behind; otherwise, false.
        /// </returns>
        public static bool IsBehind(this Plane3 myPlane, Point3 point, double epsilon) {
            if (Point3.IsNull(point)) {
                throw new ArgumentNullException("point", "The point argument cannot be null.");
            }
            else if (double.IsNaN(epsilon)) {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            return Algorithm.LessThan(myPlane.Evaluate(point), 0, epsilon);
        }

        /// <summary>
        /// Computes the perpendicular line <paramref name="myPlane"/> at the specified <paramref name="point"/>.
        /// </summary>
        /// <param name="myPlane">The plane to compute perpendicularity.</param>
        /// <param name="point">The point on the plane to compute to perpendicularity.</param>
        /// <returns>
        /// A line perpendicular to the plane <paramref name="myPlane"/> at the specified <paramref name="point"/>.
        /// </returns>
        public static Line3 PerpendicularAt(this Plane3 myPlane, Point3 point) {
            // The normal is used as the direction as is, and the point is not checked to lie on
            // the plane.
            var returnValue = new Line3(point, myPlane.Normal);
            return returnValue;
        }
    }
}
