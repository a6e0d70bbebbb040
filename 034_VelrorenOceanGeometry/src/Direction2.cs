using System;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A direction, kept as the vector it was made from: a line through two points keeps their
    /// difference, so its parameter runs from 0 to 1 between them. Zero makes a line degenerate.
    /// </summary>
    [Serializable]
    public sealed class Direction2
    {
        public static readonly Direction2 Zero = new Direction2(Internal.Xy.Zero);
        public static readonly Direction2 Null = new Direction2(Internal.Xy.Null);
        private readonly Internal.Xy data_;

        public Direction2(double x, double y) : this(new Internal.Xy(x, y)) { }
        public Direction2(Vector2 vector) : this(vector.Data) { }
        public Direction2(Direction2 input) { data_ = input.data_; }
        internal Direction2(Internal.Xy data) { data_ = data; }

        public double X { get { return data_.X; } }
        public double Y { get { return data_.Y; } }
        internal Internal.Xy Data { get { return data_; } }
        /// <summary>
        /// Gets the unit vector of this direction; Zero stays zero.
        /// </summary>
        public Vector2 NormalizedVector { get { return new Vector2(data_).ToNormalized(); } }
        public static Direction2 operator -(Direction2 arg) { return new Direction2(-arg.data_); }
        public static implicit operator Vector2(Direction2 arg) { return new Vector2(arg.data_); }
        public static explicit operator Direction2(Vector2 arg) { return new Direction2(arg); }
        public override bool Equals(object obj) { var other = obj as Direction2; return null != other && data_ == other.data_; }
        public override int GetHashCode() { return data_.GetHashCode(); }
        public override string ToString() { return data_.ToString(); }
        /// <summary>
        /// Compares the components within epsilon; a null direction equals nothing.
        /// </summary>
        public bool Equals(Direction2 other, double epsilon)
        {
            if (null == other)
            {
                return false;
            }
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }
            return data_.Equals(other.data_, epsilon);
        }
        /// <summary>
        /// True when every component is zero within epsilon.
        /// </summary>
        public bool IsAlmostDegenerate(double epsilon) { return data_.IsAlmostDegenerate(epsilon); }
        /// <summary>
        /// True both for a null reference and for a direction that holds the Null sentinel.
        /// </summary>
        public static bool IsNull(Direction2 obj) { return (null == obj) || Internal.Xy.IsNull(obj.data_); }
    }
}
