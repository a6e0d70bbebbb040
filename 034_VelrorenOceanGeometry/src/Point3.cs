using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A point in 3D space.
    /// </summary>
    [Serializable]
    public sealed class Point3
    {
        public static readonly Point3 Zero = new Point3(Internal.Xyz.Zero);
        public static readonly Point3 MinValue = new Point3(Internal.Xyz.MinValue);
        public static readonly Point3 MaxValue = new Point3(Internal.Xyz.MaxValue);
        public static readonly Point3 Null = new Point3(Internal.Xyz.Null);
        private readonly Internal.Xyz data_;

        public Point3(double x, double y, double z) : this(new Internal.Xyz(x, y, z)) { }
        public Point3(Point3 input) : this(input.data_) { }
        /// <summary>
        /// Converts a spherical point: Theta turns from +X in the XY plane, Phi rises from that plane.
        /// </summary>
        public Point3(SphericalPoint input)
        {
            Core.ArgumentValidation.CheckForNullReference(input, "input");
            double horizontal = input.Rho * input.Phi.Cos;
            data_ = new Internal.Xyz(horizontal * input.Theta.Cos, horizontal * input.Theta.Sin, input.Rho * input.Phi.Sin);
        }
        internal Point3(Internal.Xyz data) { data_ = data; }

        public double X { get { return data_.X; } }
        public double Y { get { return data_.Y; } }
        public double Z { get { return data_.Z; } }
        internal Internal.Xyz Data { get { return data_; } }
        /// <summary>
        /// Two nulls compare equal; one null does not.
        /// </summary>
        public static bool operator ==(Point3 lhs, Point3 rhs) { return (null == (object)lhs && null == (object)rhs) || (null != (object)lhs && object.Equals(lhs, rhs)); }
        public static bool operator !=(Point3 lhs, Point3 rhs) { return !(lhs == rhs); }
        public static Point3 operator +(Point3 lhs, Vector3 rhs) { return new Point3(lhs.Data + rhs.Data); }
        public static Point3 operator +(Vector3 lhs, Point3 rhs) { return new Point3(lhs.Data + rhs.Data); }
        public static Point3 operator -(Point3 lhs, Vector3 rhs) { return new Point3(lhs.Data - rhs.Data); }
        public static Vector3 operator -(Point3 lhs, Point3 rhs) { return new Vector3(lhs.Data - rhs.Data); }
        public static implicit operator double[](Point3 arg) { return (double[])arg.data_; }
        public static explicit operator Point3(double[] arg) { return new Point3((Internal.Xyz)arg); }
        public override bool Equals(object obj) { var other = obj as Point3; return null != other && data_ == other.data_; }
        public override int GetHashCode() { return data_.GetHashCode(); }
        public override string ToString() { return data_.ToString(); }
        public bool Equals(Point3 other, double epsilon)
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
        /// True both for a null reference and for a point that holds the Null sentinel.
        /// </summary>
        public static bool IsNull(Point3 obj) { return (null == obj) || Internal.Xyz.IsNull(obj.data_); }
    }
}
