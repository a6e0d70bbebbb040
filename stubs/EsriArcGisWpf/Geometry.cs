// Stand-in for the ESRI ArcGIS API for WPF, which can't be had here: geometries and spatial
// references. They hold their coordinates and work out their extents; WebMercator converts
// between geographic and Web Mercator coordinates on the sphere.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ESRI.ArcGIS.Client.Geometry
{
    public class SpatialReference
    {
        public SpatialReference() { }

        public SpatialReference(int wkid) { WKID = wkid; }

        public int WKID { get; set; }

        public string WKT { get; set; }
    }

    public class Geometry
    {
        public SpatialReference SpatialReference { get; set; }

        public virtual Envelope Extent { get { return null; } }

        internal static Envelope Bounds(SpatialReference spatialReference, params MapPoint[] points)
        {
            if (points.Length == 0)
                return null;
            return new Envelope(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y)) { SpatialReference = spatialReference };
        }
    }

    public class MapPoint : Geometry
    {
        public MapPoint() { }

        public MapPoint(double x, double y) { X = x; Y = y; }

        public MapPoint(double x, double y, SpatialReference spatialReference) : this(x, y) { SpatialReference = spatialReference; }

        public double X { get; set; }

        public double Y { get; set; }

        public override Envelope Extent { get { return new Envelope(X, Y, X, Y) { SpatialReference = SpatialReference }; } }
    }

    public class Envelope : Geometry
    {
        public Envelope() { }

        public Envelope(MapPoint p1, MapPoint p2) : this(p1.X, p1.Y, p2.X, p2.Y) { SpatialReference = p1.SpatialReference; }

        public Envelope(double x1, double y1, double x2, double y2)
        {
            XMin = Math.Min(x1, x2);
            YMin = Math.Min(y1, y2);
            XMax = Math.Max(x1, x2);
            YMax = Math.Max(y1, y2);
        }

        public double XMin { get; set; }

        public double YMin { get; set; }

        public double XMax { get; set; }

        public double YMax { get; set; }

        public double Width { get { return XMax - XMin; } }

        public double Height { get { return YMax - YMin; } }

        public override Envelope Extent { get { return this; } }

        public MapPoint GetCenter()
        {
            return new MapPoint((XMin + XMax) / 2, (YMin + YMax) / 2, SpatialReference);
        }

        /// <summary>
        /// The envelope scaled about its center by the factor.
        /// </summary>
        public Envelope Expand(double factor)
        {
            MapPoint center = GetCenter();
            double halfWidth = Width * factor / 2, halfHeight = Height * factor / 2;
            return new Envelope(center.X - halfWidth, center.Y - halfHeight, center.X + halfWidth, center.Y + halfHeight) { SpatialReference = SpatialReference };
        }

        public Envelope Union(Envelope other)
        {
            if (other == null)
                return this;
            return new Envelope(Math.Min(XMin, other.XMin), Math.Min(YMin, other.YMin), Math.Max(XMax, other.XMax), Math.Max(YMax, other.YMax)) { SpatialReference = SpatialReference };
        }

        public bool Intersects(Envelope other)
        {
            return other != null && other.XMin <= XMax && other.XMax >= XMin && other.YMin <= YMax && other.YMax >= YMin;
        }

        /// <summary>
        /// The common part of the two envelopes; null when they don't meet.
        /// </summary>
        public Envelope Intersection(Envelope other)
        {
            if (!Intersects(other))
                return null;
            return new Envelope(Math.Max(XMin, other.XMin), Math.Max(YMin, other.YMin), Math.Min(XMax, other.XMax), Math.Min(YMax, other.YMax)) { SpatialReference = SpatialReference };
        }
    }

    public class PointCollection : ObservableCollection<MapPoint> { }

    public class Polyline : Geometry
    {
        private readonly ObservableCollection<PointCollection> _paths = new ObservableCollection<PointCollection>();

        public ObservableCollection<PointCollection> Paths { get { return _paths; } }

        public override Envelope Extent { get { return Bounds(SpatialReference, _paths.SelectMany(p => p).ToArray()); } }
    }

    public class Polygon : Geometry
    {
        private readonly ObservableCollection<PointCollection> _rings = new ObservableCollection<PointCollection>();

        public ObservableCollection<PointCollection> Rings { get { return _rings; } }

        public override Envelope Extent { get { return Bounds(SpatialReference, _rings.SelectMany(p => p).ToArray()); } }
    }

    public class MultiPoint : Geometry
    {
        private readonly PointCollection _points = new PointCollection();

        public PointCollection Points { get { return _points; } }

        public override Envelope Extent { get { return Bounds(SpatialReference, _points.ToArray()); } }
    }
}

namespace ESRI.ArcGIS.Client.Projection
{
    using ESRI.ArcGIS.Client.Geometry;

    /// <summary>
    /// Converts geometries between WGS 84 longitude/latitude (4326) and spherical Web Mercator
    /// (102100).
    /// </summary>
    public class WebMercator
    {
        private const double Radius = 6378137d;

        public Geometry FromGeographic(Geometry geometry)
        {
            return Convert(geometry, 102100, p => new MapPoint(Radius * p.X * Math.PI / 180,
                Radius * Math.Log(Math.Tan(Math.PI / 4 + p.Y * Math.PI / 360))));
        }

        public Geometry ToGeographic(Geometry geometry)
        {
            return Convert(geometry, 4326, p => new MapPoint(p.X / Radius * 180 / Math.PI,
                (2 * Math.Atan(Math.Exp(p.Y / Radius)) - Math.PI / 2) * 180 / Math.PI));
        }

        private static Geometry Convert(Geometry geometry, int wkid, Func<MapPoint, MapPoint> convert)
        {
            SpatialReference spatialReference = new SpatialReference(wkid);
            Func<MapPoint, MapPoint> point = p => { MapPoint c = convert(p); c.SpatialReference = spatialReference; return c; };
            Func<PointCollection, PointCollection> points = ps => { PointCollection c = new PointCollection(); foreach (MapPoint p in ps) c.Add(point(p)); return c; };
            if (geometry is MapPoint)
                return point((MapPoint)geometry);
            if (geometry is Envelope)
            {
                Envelope e = (Envelope)geometry;
                return new Envelope(point(new MapPoint(e.XMin, e.YMin)), point(new MapPoint(e.XMax, e.YMax)));
            }
            if (geometry is Polyline)
            {
                Polyline result = new Polyline { SpatialReference = spatialReference };
                foreach (PointCollection path in ((Polyline)geometry).Paths) result.Paths.Add(points(path));
                return result;
            }
            if (geometry is Polygon)
            {
                Polygon result = new Polygon { SpatialReference = spatialReference };
                foreach (PointCollection ring in ((Polygon)geometry).Rings) result.Rings.Add(points(ring));
                return result;
            }
            if (geometry is MultiPoint)
            {
                MultiPoint result = new MultiPoint { SpatialReference = spatialReference };
                foreach (MapPoint p in ((MultiPoint)geometry).Points) result.Points.Add(point(p));
                return result;
            }
            return geometry;
        }
    }
}
