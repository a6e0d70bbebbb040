using System;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A direction, kept as the vector it was made from: a line through two points keeps their
    /// difference, so its parameter runs from 0 to 1 between them. Zero makes a line degenerate.
    /// </summary>
    [Serializable]
    public sealed class Direction3
    {
        public static readonly Direction3 Zero = new Direction3(Internal.Xyz.Zero);
        public static readonly Direction3 Null = new Direction3(Internal.Xyz.Null);
        private readonly Internal.Xyz data_;

        public Direction3(double x, double y, double z) : this(new Internal.Xyz(x, y, z)) { }
        public Direction3(Vector3 vector) : this(vector.Data) { }
        public Direction3(Direction3 input) { data_ = input.data_; }
        internal Direction3(Internal.Xyz data) { data_ = data; }

        public double X { get { return data_.X; } }
        public double Y { get { return data_.Y; } }
        public double Z { get { return data_.Z; } }
        internal Internal.Xyz Data { get { return data_; } }
        /// <summary>
        /// Gets the unit vector of this direction; Zero stays zero.
        /// </summary>
        public Vector3 NormalizedVector { get { return new Vector3(data_).ToNormalized(); } }
        public static Direction3 operator -(Direction3 arg) { return new Direction3(-arg.data_); }
        public static implicit operator Vector3(Direction3 arg) { return new Vector3(arg.data_); }
        public static explicit operator Direction3(Vector3 arg) { return new Direction3(arg); }
        public override bool Equals(object obj) { var other = obj as Direction3; return null != other && data_ == other.data_; }
        public override int GetHashCode() { return data_.GetHashCode(); }
        public override string ToString() { return data_.ToString(); }
        /// <summary>
        /// Compares the components within epsilon; a null direction equals nothing.
        /// </summary>
        public bool Equals(Direction3 other, double epsilon)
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
        public static bool IsNull(Direction3 obj) { return (null == obj) || Internal.Xyz.IsNull(obj.data_); }
    }
}
