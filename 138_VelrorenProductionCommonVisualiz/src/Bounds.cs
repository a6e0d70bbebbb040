using System;

namespace Velroren.Production.Common.Visualization.Primitives
{
    /// <summary>
    /// An axis-aligned box given by its lowest and highest corners.
    /// </summary>
    public interface IBounds<out T>
    {
        T Min { get; }

        T Max { get; }
    }

    public sealed class Bounds<T> : IBounds<T>
    {
        public Bounds(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public T Min { get; private set; }

        public T Max { get; private set; }
    }

    /// <summary>
    /// 2D tests on points and bounds; edges count as inside.
    /// </summary>
    public static class CoordinatesBounds
    {
        /// <summary>
        /// A point is valid when it is set (not null) and both values are finite numbers.
        /// </summary>
        public static bool IsValid2D<T>(this Coordinates2D<T> c) where T : CoordinatesType
        {
            return c != null && !double.IsNaN(c.X) && !double.IsNaN(c.Y) && !double.IsInfinity(c.X) && !double.IsInfinity(c.Y);
        }

        public static bool Contains2D<T>(this IBounds<Coordinates2D<T>> bounds, Coordinates2D<T> c) where T : CoordinatesType
        {
            return c.X >= bounds.Min.X && c.X <= bounds.Max.X && c.Y >= bounds.Min.Y && c.Y <= bounds.Max.Y;
        }

        public static bool Contains2D<T>(this IBounds<Coordinates2D<T>> bounds, IBounds<Coordinates2D<T>> inner) where T : CoordinatesType
        {
            return bounds.Contains2D(inner.Min) && bounds.Contains2D(inner.Max);
        }

        /// <summary>
        /// The overlap of two bounds; where they do not overlap, Min ends up beyond Max.
        /// </summary>
        public static IBounds<Coordinates2D<T>> GetIntersect2D<T>(this IBounds<Coordinates2D<T>> bounds, IBounds<Coordinates2D<T>> other) where T : CoordinatesType
        {
            return new Bounds<Coordinates2D<T>>(
                new Coordinates2D<T>(Math.Max(bounds.Min.X, other.Min.X), Math.Max(bounds.Min.Y, other.Min.Y)),
                new Coordinates2D<T>(Math.Min(bounds.Max.X, other.Max.X), Math.Min(bounds.Max.Y, other.Max.Y)));
        }

        public static bool Intersects2D<T>(this IBounds<Coordinates2D<T>> bounds, IBounds<Coordinates2D<T>> other) where T : CoordinatesType
        {
            return bounds.Min.X <= other.Max.X && other.Min.X <= bounds.Max.X && bounds.Min.Y <= other.Max.Y && other.Min.Y <= bounds.Max.Y;
        }
    }
}
