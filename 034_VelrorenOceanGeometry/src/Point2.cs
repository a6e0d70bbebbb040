/*
 * Point2 is an immutable 2D point that wraps an Internal.Xy value. Arithmetic with Vector2 uses
 * the Xy operators and wraps each result in a new instance. The equality operators and
 * Equals(object) compare the wrapped values exactly, while Equals with an epsilon compares each
 * coordinate through Algorithm.AlmostEqual. AreCollinear builds on that tolerant comparison and on
 * Line2.
 */
using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(Point2TypeConverter))]
    public sealed class Point2
    {
        public static readonly Point2 Zero = new Point2(Internal.Xy.Zero);
        public static readonly Point2 MinValue = new Point2(Internal.Xy.MinValue);
        public static readonly Point2 MaxValue = new Point2(Internal.Xy.MaxValue);
        /// <summary>
        /// Null wraps Xy.Null, which IsNull recognises as a null point even though the reference
        /// itself is not null.
        /// </summary>
        public static readonly Point2 Null = new Point2(Internal.Xy.Null);
        /// <summary>
        /// Every member reads this readonly field and none replaces it, so an instance never
        /// changes after construction.
        /// </summary>
        private readonly Internal.Xy data_;

        public Point2(double x, double y) : this(new Internal.Xy(x, y)) { }
        /// <summary>
        /// Reading input.data_ on a null input throws NullReferenceException rather than an
        /// argument exception.
        /// </summary>
        public Point2(Point2 input) : this(input.data_) { }
        public Point2(PolarPoint input)
        {
            ArgumentValidation.CheckForNullReference(input, "input");
            // A negative Rho places the point opposite Theta, through the origin. A Rho of zero
            // yields the origin without reading Theta.
            var abs = System.Math.Abs(input.Rho);
            var x = 0d;
            var y = 0d;
            // For example, a Rho of -2 with a Theta whose Cos is 1 and Sin is 0 gives (-2, 0).
            if (0.0 != abs)
            {
                x = input.Rho * input.Theta.Cos;
                y = input.Rho * input.Theta.Sin;
            }
            data_ = new Internal.Xy(x, y);
        }
        internal Point2(Internal.Xy data) { data_ = data; }

        public double X { get { return data_.X; } }
        public double Y { get { return data_.Y; } }
        internal Internal.Xy Data { get { return data_; } }
        /// <summary>
        /// Two null references are equal and a null lhs never equals a non-null rhs; otherwise
        /// Equals(object) decides.
        /// </summary>
        public static bool operator ==(Point2 lhs, Point2 rhs) { return (null == (object)lhs && null == (object)rhs) || (null != (object)lhs && object.Equals(lhs, rhs)); }
        public static bool operator !=(Point2 lhs, Point2 rhs) { return !(lhs == rhs); }
        /// <summary>
        /// A point plus a vector is a point, while point minus point below is the displacement
        /// Vector2; null operands throw when Data is read.
        /// </summary>
        public static Point2 operator +(Point2 lhs, Vector2 rhs) { return new Point2(lhs.Data + rhs.Data); }
        public static Point2 operator +(Vector2 lhs, Point2 rhs) { return new Point2(lhs.Data + rhs.Data); }
        public static Point2 operator -(Point2 lhs, Vector2 rhs) { return new Point2(lhs.Data - rhs.Data); }
        public static Vector2 operator -(Point2 lhs, Point2 rhs) { return new Vector2(lhs.Data - rhs.Data); }
        public static Point2 Add(Point2 lhs, Vector2 rhs) { return lhs + rhs; }
        public static Point2 Add(Vector2 lhs, Point2 rhs) { return lhs + rhs; }
        public static Point2 Subtract(Point2 lhs, Vector2 rhs) { return lhs - rhs; }
        public static Vector2 Subtract(Point2 lhs, Point2 rhs) { return lhs - rhs; }
        public static implicit operator double[](Point2 arg) { return (double[])arg.data_; }
        public static explicit operator Point2(double[] arg) { return new Point2((Internal.Xy)arg); }
        public static explicit operator Point2(PolarPoint arg) { return new Point2(arg); }
        /// <summary>
        /// Any object that is not a Point2, including null, yields false.
        /// </summary>
        public override bool Equals(object obj) { var result = false; var other = obj as Point2; if (null != other) { result = (data_ == other.data_); } return result; }
        public override int GetHashCode() { return data_.GetHashCode(); }
        public override string ToString() { return data_.ToString(); }
        public PolarPoint ToPolarPoint() { return new PolarPoint(this); }
        public bool Equals(Point2 other, double epsilon)
        {
            if (null == other)
            {
                // Here this is non-null and other is null, so object.Equals reference comparison
                // returns false.
                return base.Equals(other);
            }
            // This check follows the null check, so a null other with a NaN epsilon returns false
            // without throwing.
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }
            return Algorithm.AlmostEqual(X, other.X, epsilon) && Algorithm.AlmostEqual(Y, other.Y, epsilon);
        }
        public static bool IsNull(Point2 obj) { return (null == obj) || Internal.Xy.IsNull(obj.data_); }
        /// <summary>
        /// An epsilon of 0.0 keeps both comparisons exact.
        /// </summary>
        public static bool AreCollinear(Point2 left, Point2 middle, Point2 right) { return AreCollinear(left, middle, right, 0.0); }
        public static bool AreCollinear(Point2 left, Point2 middle, Point2 right, double epsilon)
        {
            if (IsNull(left))
            {
                throw new ArgumentNullException("left", "The left argument cannot be null.");
            }
            if (IsNull(middle))
            {
                throw new ArgumentNullException("middle", "The middle argument cannot be null.");
            }
            if (IsNull(right))
            {
                throw new ArgumentNullException("right", "The right argument cannot be null.");
            }
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }
            // When either neighbour coincides with middle within epsilon, only two distinct points
            // remain, and any two points lie on one line.
            if (left.Equals(middle, epsilon) || middle.Equals(right, epsilon))
            {
                return true;
            }
            // Both lines pass through middle, so the answer is Line2.Equals on them with the same
            // tolerance.
            var a = new Line2(left, middle);
            var b = new Line2(middle, right);
            return a.Equals(b, epsilon);
        }
    }
}
