using Velroren.Production.Engineering.GISNetwork.Data;

namespace Velroren.Production.Engineering.GISNetwork.Shape
{
    /// <summary>
    /// A rectangle in a coordinate system, given by its minimum and maximum X and Y; its corners
    /// are points in the same system.
    /// </summary>
    public class Extent : IExtent
    {
        public Extent(ICoordinateSystem crs, double minx, double miny, double maxx, double maxy)
        {
            Crs = crs;
            Minx = minx;
            Miny = miny;
            Maxx = maxx;
            Maxy = maxy;
        }

        /// <summary>An extent in no named coordinate system.</summary>
        public Extent(double minx, double miny, double maxx, double maxy)
            : this(null, minx, miny, maxx, maxy)
        {
        }

        public ICoordinateSystem Crs { get; set; }

        public ShapeType ShapeType => ShapeType.EXTENT;

        public int ZLevel { get; set; }

        public double Minx { get; set; }

        public double Miny { get; set; }

        public double Maxx { get; set; }

        public double Maxy { get; set; }

        public IPoint LowerLeft
        {
            get => new Point(Minx, Miny, Crs);
            set { Minx = value.X; Miny = value.Y; }
        }

        public IPoint LowerRight
        {
            get => new Point(Maxx, Miny, Crs);
            set { Maxx = value.X; Miny = value.Y; }
        }

        public IPoint UpperLeft
        {
            get => new Point(Minx, Maxy, Crs);
            set { Minx = value.X; Maxy = value.Y; }
        }

        public IPoint UpperRight
        {
            get => new Point(Maxx, Maxy, Crs);
            set { Maxx = value.X; Maxy = value.Y; }
        }

        /// <summary>This extent cut to the limits of its coordinate system.</summary>
        public IExtent ValidExtent => Crs == null ? this : Utilities.GeneralMapUtilities.AdjustExtent(this);

        /// <summary>Valid when both corners are valid points and the minimums do not exceed the maximums.</summary>
        public bool IsValid()
        {
            return LowerLeft.IsValid() && UpperRight.IsValid() && Minx <= Maxx && Miny <= Maxy;
        }

        public object Clone()
        {
            return new Extent(Crs, Minx, Miny, Maxx, Maxy) { ZLevel = ZLevel };
        }
    }
}
