/*
 * Point2Set wraps a sequence of Point2 values for enumeration. The public constructor copies the
 * input into a new list. CreateByReference keeps the caller's sequence itself.
 */
namespace Velroren.Ocean.Geometry {
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    [TypeConverter(typeof(Point2SetTypeConverter))]
    public class Point2Set : IPoint2Set, IEnumerable<Point2>, IEnumerable {
        public static readonly IPoint2Set Empty = new Point2Set(new Point2[0]);
        readonly IEnumerable<Point2> _points = Empty;
        /// <summary>
        /// A null sequence leaves the field at Empty. The copy flag chooses between a list snapshot
        /// and the given sequence.
        /// </summary>
        Point2Set(IEnumerable<Point2> points, bool copy) {
            if (points != null) {
                _points = copy ? new List<Point2>(points) : points;
            }
        }

        public Point2Set(IEnumerable<Point2> points) : this(points, true) { }

        public IEnumerator<Point2> GetEnumerator() {
            return _points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// No copy is taken, so enumeration reflects later changes to points.
        /// </summary>
        public static Point2Set CreateByReference(IEnumerable<Point2> points) {
            return new Point2Set(points, false);
        }
    }
}
