using System;
using System.ComponentModel;
using Velroren.Ocean.Geometry;
using Xunit;

namespace Velroren.Ocean.Geometry.Tests
{
    public class GeometryTests
    {
        private const double Epsilon = 1e-9;

        /// <summary>
        /// The ECEF to local horizontal transform, built the way the coordinate service builds it:
        /// a translation to the origin, then the east/north/up rotation.
        /// </summary>
        [Fact]
        public void LocalHorizontalTransformMovesThePointAndItsInverseMovesItBack()
        {
            var origin = new Point3(10, 20, 30);
            double longitude = Math.PI / 2, latitude = 0;
            var matrix = new Matrix4();
            matrix.Translate(-origin.X, -origin.Y, -origin.Z);
            var rotation = new Matrix4();
            rotation[0] = -Math.Sin(longitude); rotation[4] = Math.Cos(longitude); rotation[8] = 0;
            rotation[1] = -Math.Sin(latitude) * Math.Cos(longitude); rotation[5] = -Math.Sin(latitude) * Math.Sin(longitude); rotation[9] = Math.Cos(latitude);
            rotation[2] = Math.Cos(latitude) * Math.Cos(longitude); rotation[6] = Math.Cos(latitude) * Math.Sin(longitude); rotation[10] = Math.Sin(latitude);
            matrix.Multiply(rotation);

            // On the equator at 90 degrees east, +Y is up and -X is east.
            var points = new[] { origin, new Point3(10, 25, 30), new Point3(7, 20, 30) };
            matrix.TransformPoints(points);

            Assert.True(points[0].Equals(Point3.Zero, Epsilon));
            Assert.True(points[1].Equals(new Point3(0, 0, 5), Epsilon));
            Assert.True(points[2].Equals(new Point3(3, 0, 0), Epsilon));

            var inverse = (Matrix4)matrix.Clone();
            inverse.Invert();
            inverse.TransformPoints(points);
            Assert.True(points[1].Equals(new Point3(10, 25, 30), Epsilon));
        }

        [Fact]
        public void AMatrixTimesItselfIsItsSquareAndQuarterTurnsFollowTheRightHandRule()
        {
            var matrix = new Matrix4();
            matrix.Translate(1, 2, 3);
            matrix.Multiply(matrix);
            var points = new[] { Point3.Zero };
            matrix.TransformPoints(points);
            Assert.True(points[0].Equals(new Point3(2, 4, 6), Epsilon));

            // A quarter turn about X takes Y to Z, about Y takes Z to X, about Z takes X to Y.
            var turns = new[] { new Matrix4(), new Matrix4(), new Matrix4() };
            turns[0].Rotate(Math.PI / 2, 0, 0);
            turns[1].Rotate(0, Math.PI / 2, 0);
            turns[2].Rotate(0, 0, Math.PI / 2);
            var axes = new[] { new Point3(0, 1, 0), new Point3(0, 0, 1), new Point3(1, 0, 0) };
            for (int i = 0; i < 3; i++)
            {
                var point = new[] { axes[i] };
                turns[i].TransformPoints(point);
                Assert.True(point[0].Equals(axes[(i + 1) % 3], Epsilon), "turn " + i + ": " + point[0]);
            }
        }

        [Fact]
        public void DistancesBetweenPointsSegmentsAndPlanes()
        {
            Assert.Equal(13, new Point3(1, 2, 3).Distance(new Point3(4, 6, 15)), 12);

            // Beyond its end a segment is as far as its end point, unlike its line.
            var segment = new Segment2(new Point2(0, 0), new Point2(4, 0));
            Assert.Equal(5, segment.Distance(new Point2(7, 4)), 12);
            Assert.Equal(3, segment.Distance(new Point2(2, 3)), 12);

            var floor = new Plane3(new Point3(0, 0, -2), new Direction3(0, 0, 7));
            Assert.Equal(5, floor.AbsoluteDistance(new Point3(1, 1, -7)), 12);

            // Skew rays come closest between (0, 0, 0) and (0, 0, 1), away from both origins.
            var east = new Ray3(new Point3(-5, 0, 0), new Direction3(1, 0, 0));
            var north = new Ray3(new Point3(0, -5, 1), new Direction3(0, 1, 0));
            Assert.Equal(1, east.Distance(north), 12);

            // Segments that cross, however short, are at no distance.
            var across = new Segment3(new Point3(0, 0, 0), new Point3(0.02, 0, 0));
            Assert.Equal(0, across.Distance(new Segment3(new Point3(0.01, -0.01, 0), new Point3(0.01, 0.01, 0))), 12);
            Assert.Equal(0, segment.Distance(new Segment2(new Point2(2, -1), new Point2(2, 1))), 12);
        }

        [Fact]
        public void IntersectionsLieWithinTheShapes()
        {
            var a = new Segment2(new Point2(0, 0), new Point2(4, 4));
            Assert.True(a.Intersect(new Segment2(new Point2(0, 4), new Point2(4, 0))).Equals(new Point2(2, 2), Epsilon));
            // The lines cross at (5, 5), beyond both segments.
            Assert.True(Point2.IsNull(a.Intersect(new Segment2(new Point2(5, 0), new Point2(5, 4)))));
            Assert.True(Point2.IsNull(a.Intersect(new Segment2(new Point2(0, 1), new Point2(4, 5)))));

            var floor = new Plane3(new Point3(0, 0, -2), new Direction3(0, 0, 1));
            var well = new Line3(new Point3(1, 1, 0), new Point3(2, 2, 1));
            Assert.True(floor.Intersect(well).Equals(new Point3(-1, -1, -2), Epsilon));
            Assert.True(Point3.IsNull(floor.Intersect(new Line3(new Point3(0, 0, 0), new Point3(1, 0, 0)))));
            // A ray from above, aimed down at a slant, meets the floor too.
            Assert.True(floor.Intersect(new Ray3(new Point3(0, 0, 0), new Direction3(1, 1, -1))).Equals(new Point3(2, 2, -2), Epsilon));

            var box = new Box2(0, 0, 4, 4).Intersect(new Box2(2, 3, 6, 8));
            Assert.True(box.Min.Equals(new Point2(2, 3), Epsilon) && box.Max.Equals(new Point2(4, 4), Epsilon));

            // A box across the 180th meridian does not meet a box around the prime meridian.
            var pacific = new SphericalBox2(170, -10, -170, 10);
            var greenwich = new SphericalBox2(-10, -10, 10, 10);
            Assert.True(SphericalBox2.IsNull(pacific.Intersect(greenwich, 0)));
            Assert.True(SphericalBox2.IsNull(greenwich.Intersect(pacific, 0)));
        }

        [Fact]
        public void DirectionsKeepTheirVectorAndALineThroughOnePointIsDegenerate()
        {
            var direction = new Direction3(new Vector3(0, 3, 4));
            Assert.True(direction.NormalizedVector.Equals(new Vector3(0, 0.6, 0.8), Epsilon));
            Assert.True((-direction).Equals(new Direction3(0, -3, -4), Epsilon));
            Assert.True(Vector3.Dot(direction, new Direction3(1, 0, 0)) == 0);

            Assert.True(new Line2(new Point2(1, 1), new Point2(1, 1)).IsAlmostDegenerate(Epsilon));
            Assert.False(new Line2(new Point2(1, 1), new Point2(1, 2)).IsAlmostDegenerate(Epsilon));
            Assert.True(Direction2.IsNull(new Direction2(Vector2.Null)));
        }

        [Fact]
        public void PolarAndSphericalPointsConvertToCartesian()
        {
            PolarPoint polar = new Point2(-3, 3).ToPolarPoint();
            Assert.Equal(Math.Sqrt(18), polar.Rho, 12);
            Assert.Equal(3 * Math.PI / 4, polar.Theta.Radians, 12);
            Assert.True(new Point2(polar).Equals(new Point2(-3, 3), Epsilon));

            var point = new Point3(3, -4, 12);
            Assert.True(new SphericalPoint(point).ToPoint3().Equals(point, Epsilon));
        }

        [Fact]
        public void TypeConvertersReadTheirTextForms()
        {
            TypeConverter points = TypeDescriptor.GetConverter(typeof(Point2));
            var point = new Point2(1.5, -2);
            Assert.Equal(point, points.ConvertFrom(point.ToString()));
            Assert.True(Point2.IsNull((Point2)points.ConvertFrom("null")));

            TypeConverter sets = TypeDescriptor.GetConverter(typeof(Polyline3Set));
            Assert.Same(Polyline3Set.Empty, sets.ConvertFrom("Empty"));
            var refused = Assert.Throws<NotSupportedException>(() => sets.ConvertFrom("(1;2;3)"));
            Assert.StartsWith("Doesn't support string conversion", refused.Message);
        }
    }
}
