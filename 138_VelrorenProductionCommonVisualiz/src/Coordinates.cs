using System;

namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// Base of the marker types that tag coordinates with the space they belong to.
    /// </summary>
    public abstract class CoordinatesType
    {
    }

    /// <summary>
    /// Model space: the coordinates of the model's coordinate system.
    /// </summary>
    public sealed class ModelCT : CoordinatesType
    {
    }

    /// <summary>
    /// Screen space, in pixels.
    /// </summary>
    public sealed class ScreenCT : CoordinatesType
    {
    }

    /// <summary>
    /// An immutable 2D point or vector in the space tagged by T; null stands for "no position".
    /// </summary>
    public sealed class Coordinates2D<T> : IEquatable<Coordinates2D<T>>
        where T : CoordinatesType
    {
        public readonly double X;
        public readonly double Y;

        public Coordinates2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Takes X and Y from the first two values, such as those of GetCoordinates().
        /// </summary>
        public Coordinates2D(CoordinatesVector coordinates)
            : this(coordinates[0], coordinates[1])
        {
        }

        public CoordinatesVector GetCoordinates()
        {
            return new CoordinatesVector(X, Y);
        }

        public bool Equals(Coordinates2D<T> other)
        {
            return !ReferenceEquals(other, null) && X.Equals(other.X) && Y.Equals(other.Y);
        }

        public override bool Equals(object obj)
        {
            return obj is Coordinates2D<T> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() * 397 ^ Y.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }

        public static bool operator ==(Coordinates2D<T> left, Coordinates2D<T> right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(Coordinates2D<T> left, Coordinates2D<T> right)
        {
            return !(left == right);
        }

        public static Coordinates2D<T> operator +(Coordinates2D<T> left, Coordinates2D<T> right)
        {
            return new Coordinates2D<T>(left.X + right.X, left.Y + right.Y);
        }

        public static Coordinates2D<T> operator -(Coordinates2D<T> left, Coordinates2D<T> right)
        {
            return new Coordinates2D<T>(left.X - right.X, left.Y - right.Y);
        }

        public static Coordinates2D<T> operator *(Coordinates2D<T> c, double factor)
        {
            return new Coordinates2D<T>(c.X * factor, c.Y * factor);
        }

        public static Coordinates2D<T> operator /(Coordinates2D<T> c, double divisor)
        {
            return new Coordinates2D<T>(c.X / divisor, c.Y / divisor);
        }
    }

    /// <summary>
    /// An immutable 3D point in the space tagged by T.
    /// </summary>
    public sealed class Coordinates3D<T> : IEquatable<Coordinates3D<T>>
        where T : CoordinatesType
    {
        public readonly double X;
        public readonly double Y;
        public readonly double Z;

        public Coordinates3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Coordinates3D(Coordinates2D<T> c, double z)
            : this(c.X, c.Y, z)
        {
        }

        /// <summary>
        /// Takes X, Y and Z from the first three values, such as those of GetCoordinates().
        /// </summary>
        public Coordinates3D(CoordinatesVector coordinates)
            : this(coordinates[0], coordinates[1], coordinates[2])
        {
        }

        public CoordinatesVector GetCoordinates()
        {
            return new CoordinatesVector(X, Y, Z);
        }

        public static Coordinates3D<T> operator +(Coordinates3D<T> left, Coordinates3D<T> right)
        {
            return new Coordinates3D<T>(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Coordinates3D<T> operator -(Coordinates3D<T> left, Coordinates3D<T> right)
        {
            return new Coordinates3D<T>(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static Coordinates3D<T> operator *(Coordinates3D<T> c, double factor)
        {
            return new Coordinates3D<T>(c.X * factor, c.Y * factor, c.Z * factor);
        }

        public static Coordinates3D<T> operator /(Coordinates3D<T> c, double divisor)
        {
            return new Coordinates3D<T>(c.X / divisor, c.Y / divisor, c.Z / divisor);
        }

        /// <summary>
        /// A 3D point serves where a 2D one is asked for: Z is dropped.
        /// </summary>
        public static implicit operator Coordinates2D<T>(Coordinates3D<T> c)
        {
            return ReferenceEquals(c, null) ? null : new Coordinates2D<T>(c.X, c.Y);
        }

        public bool Equals(Coordinates3D<T> other)
        {
            return !ReferenceEquals(other, null) && X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is Coordinates3D<T> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return (X.GetHashCode() * 397 ^ Y.GetHashCode()) * 397 ^ Z.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }

    /// <summary>
    /// The plain values of a coordinates object, with no space attached: what coordinate systems
    /// translate.
    /// </summary>
    public sealed class CoordinatesVector
    {
        private readonly double[] _values;

        public CoordinatesVector(params double[] values)
        {
            _values = values;
        }

        public int Count
        {
            get { return _values.Length; }
        }

        public double this[int index]
        {
            get { return _values[index]; }
        }

        public static CoordinatesVector operator *(double factor, CoordinatesVector vector)
        {
            var values = new double[vector.Count];
            for (var i = 0; i < values.Length; i++)
                values[i] = factor * vector[i];
            return new CoordinatesVector(values);
        }
    }
}
