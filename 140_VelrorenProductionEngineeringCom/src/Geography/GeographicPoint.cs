using System.Windows;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The role of a point on a geographic line or node.
    /// </summary>
    public enum GeographicPointType
    {
        Generic,
        Point,
        Start,
        Mid,
        End,
        Vertex,
        Linear,
        AwareStart,
        Wellhead
    }

    /// <summary>
    /// A point of the geographic network view: X is the longitude (or easting), Y the latitude
    /// (or northing) and Z the elevation, NaN where it is unknown.
    /// </summary>
    public partial class GeographicPoint
    {
        public GeographicPoint() : this(double.NaN, double.NaN, double.NaN)
        {
        }

        public GeographicPoint(double x, double y) : this(x, y, double.NaN)
        {
        }

        public GeographicPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public GeographicPoint(double x, double y, GeographicPointType type) : this(x, y)
        {
            GeographicType = type;
        }

        public GeographicPoint(Point point) : this(point.X, point.Y)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public GeographicPointType GeographicType { get; set; }

        public bool HasValidXYCoordinates => IsValid(X) && IsValid(Y);

        public bool HasValidZCoordinate => IsValid(Z);

        private static bool IsValid(double value) => !double.IsNaN(value) && !double.IsInfinity(value);
    }
}
