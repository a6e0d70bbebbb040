using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Renderer;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// Map helpers that need no map control: extents, fields, label renderers, layer XML and web
    /// credentials.
    /// </summary>
    public static partial class GeneralMapUtilities
    {
        #region extents

        public static bool IsValid(IPoint point)
        {
            return point != null && point.IsValid();
        }

        /// <summary>
        /// Makes a usable extent of one that is not valid: an extent with unset or infinite bounds
        /// becomes the whole world in WGS84, and a geographic extent is clipped to the world. A null
        /// extent stays null.
        /// </summary>
        public static IExtent AdjustExtent(IExtent extent)
        {
            if (extent == null)
            {
                return null;
            }
            ICoordinateSystem crs = extent.Crs ?? CoordinateSystem.GetWgs84();
            if (!IsFinite(extent.Minx) || !IsFinite(extent.Miny) || !IsFinite(extent.Maxx) || !IsFinite(extent.Maxy))
            {
                return new Extent(CoordinateSystem.GetWgs84(), -180, -90, 180, 90);
            }
            if (crs.IsGeodetic())
            {
                return new Extent(crs, Math.Max(-180, extent.Minx), Math.Max(-90, extent.Miny),
                    Math.Min(180, extent.Maxx), Math.Min(90, extent.Maxy));
            }
            return new Extent(crs, extent.Minx, extent.Miny, extent.Maxx, extent.Maxy);
        }

        private static bool IsFinite(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        #endregion

        #region fields and labels

        public static List<IField> GetFields(List<IField> fields, FieldType fieldType)
        {
            List<IField> result = new List<IField>();
            if (fields != null)
            {
                result.AddRange(fields.FindAll(f => f.Type == fieldType));
            }
            return result;
        }

        /// <summary>
        /// Points the label renderer at the named fields, in the order given. Lines get a line
        /// label renderer on the first field; points and polygons a point label renderer on one
        /// field, or a stacked one on several. A renderer of the right kind is kept, else a new one
        /// is made. Null when none of the names is a field.
        /// </summary>
        public static object ChangeRendererLabels(List<IField> fields, List<string> labeledFieldNames, object labelRenderer, ShapeType shapeType)
        {
            List<IField> labeled = new List<IField>();
            if (fields != null && labeledFieldNames != null)
            {
                foreach (string name in labeledFieldNames)
                {
                    IField field = fields.Find(f => f.Name == name);
                    if (field != null)
                    {
                        labeled.Add(field);
                    }
                }
            }
            if (labeled.Count == 0)
            {
                return null;
            }
            if (IsLine(shapeType))
            {
                LineLabelRenderer lineRenderer = labelRenderer as LineLabelRenderer ?? new LineLabelRenderer();
                lineRenderer.Field = labeled[0];
                return lineRenderer;
            }
            if (labeled.Count > 1)
            {
                PointStackedLabelRenderer stackedRenderer = labelRenderer as PointStackedLabelRenderer ?? new PointStackedLabelRenderer();
                stackedRenderer.Fields = labeled;
                return stackedRenderer;
            }
            PointLabelRenderer pointRenderer = labelRenderer as PointLabelRenderer ?? new PointLabelRenderer();
            pointRenderer.Field = labeled[0];
            return pointRenderer;
        }

        public static bool IsLine(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.LINE:
                case ShapeType.LINE2D:
                case ShapeType.LINE3D:
                case ShapeType.POLYLINE:
                case ShapeType.POLYLINE2D:
                case ShapeType.POLYLINE3D:
                case ShapeType.POLYLINEZ:
                case ShapeType.POLYLINEM:
                case ShapeType.MultiLine:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsPoint(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.POINT:
                case ShapeType.POINT2D:
                case ShapeType.POINT3D:
                case ShapeType.POINTZ:
                case ShapeType.POINTM:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsMultiPoint(ShapeType shapeType)
        {
            return shapeType == ShapeType.MULTIPOINT;
        }

        public static bool IsPolygon(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.POLYGON:
                case ShapeType.POLYGON2D:
                case ShapeType.POLYGON3D:
                case ShapeType.POLYGONZ:
                case ShapeType.POLYGONM:
                case ShapeType.POLYGONHULL:
                case ShapeType.MultiPolygon:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A default label renderer: the key field, else the first text field, else the first
        /// field that is not the shape. Null when there is none.
        /// </summary>
        public static object CreateDefaultLabelRenderer(List<IField> fields, IField keyField, ShapeType shapeType)
        {
            IField field = keyField;
            if (field == null && fields != null)
            {
                field = fields.Find(f => f.Type == FieldType.STRING) ?? fields.Find(f => f.Type != FieldType.SHAPE);
            }
            return field == null ? null : ChangeRendererLabels(new List<IField> { field }, new List<string> { field.Name }, null, shapeType);
        }

        /// <summary>
        /// A point label renderer on the given field.
        /// </summary>
        public static PointLabelRenderer CreateDefaultPointLabelRenderer(IField field)
        {
            return new PointLabelRenderer { Field = field };
        }

        /// <summary>
        /// A line label renderer on the given field.
        /// </summary>
        public static LineLabelRenderer CreateDefaultLineLabelRenderer(IField field)
        {
            return new LineLabelRenderer { Field = field };
        }

        #endregion

        #region opacity

        /// <summary>
        /// The opacity (0 to 1) of a transparency given in percent (0 to 100).
        /// </summary>
        public static double GetOpacity(double transparency)
        {
            return 1d - transparency / 100d;
        }

        /// <summary>
        /// The transparency in percent (0 to 100) of an opacity (0 to 1).
        /// </summary>
        public static double GetTransparency(double opacity)
        {
            return (1d - opacity) * 100d;
        }

        #endregion

        #region geometry

        /// <summary>
        /// The whole world in the coordinate system: longitude and latitude in WGS84, the square
        /// of the sphere's circumference in Web Mercator; null for any other system.
        /// </summary>
        public static Extent GetMaxExtent(CoordinateSystem crs)
        {
            if (crs == null)
            {
                return null;
            }
            if (IsWebMercator(crs.Code))
            {
                const double halfWorld = 20037508.342789244;
                return new Extent(crs, -halfWorld, -halfWorld, halfWorld, halfWorld);
            }
            if (crs.Code == CoordinateSystem.WGS84)
            {
                return new Extent(crs, -180, -90, 180, 90);
            }
            return null;
        }

        public static bool IsWebMercator(int code)
        {
            return code == CoordinateSystem.WEBMERCATOR || code == 102113 || code == 3857 || code == 900913;
        }

        public static double Distance(IPoint p1, IPoint p2)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The point of the segment from p1 to p2 closest to p.
        /// </summary>
        public static IPoint GetPointOnLine(IPoint p1, IPoint p2, IPoint p)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            double lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared == 0 ? 0 : ((p.X - p1.X) * dx + (p.Y - p1.Y) * dy) / lengthSquared;
            t = Math.Max(0, Math.Min(1, t));
            return new Point(p1.X + t * dx, p1.Y + t * dy, p1.Crs);
        }

        /// <summary>
        /// The distance from p to the segment from p1 to p2: the perpendicular distance when the
        /// foot of the perpendicular falls on the segment, else the distance to the nearer end.
        /// </summary>
        public static double PerpendicularDistance(IPoint p1, IPoint p2, IPoint p)
        {
            return Distance(p, GetPointOnLine(p1, p2, p));
        }

        /// <summary>
        /// The distance from the point to the shape: to the point itself, or to the nearest segment
        /// of a line or of a polygon's outline (0 inside a polygon).
        /// </summary>
        public static double DistanceFromPointToShape(IPoint point, IShape shape)
        {
            IPoint shapePoint = shape as IPoint;
            if (shapePoint != null)
            {
                return Distance(point, shapePoint);
            }
            List<IPoint> points = GetPointList(shape);
            if (points.Count == 0)
            {
                return double.PositiveInfinity;
            }
            if (shape is Polygon && PointInPolygon((Polygon)shape, point))
            {
                return 0;
            }
            double distance = Distance(point, points[0]);
            for (int i = 1; i < points.Count; ++i)
            {
                distance = Math.Min(distance, PerpendicularDistance(points[i - 1], points[i], point));
            }
            if (shape is Polygon && points.Count > 2)
            {
                distance = Math.Min(distance, PerpendicularDistance(points[points.Count - 1], points[0], point));
            }
            return distance;
        }

        /// <summary>
        /// The shape nearest to the point, with its index in the list; null for an empty list.
        /// </summary>
        public static IShape GetClosest(List<IShape> shapes, IPoint point, ref int index)
        {
            IShape closest = null;
            double best = double.PositiveInfinity;
            for (int i = 0; i < shapes.Count; ++i)
            {
                double distance = shapes[i] == null ? double.PositiveInfinity : DistanceFromPointToShape(point, shapes[i]);
                if (closest == null || distance < best)
                {
                    closest = shapes[i];
                    best = distance;
                    index = i;
                }
            }
            return closest;
        }

        /// <summary>
        /// Whether the point lies inside the polygon's outline (ray casting; its holes are not
        /// considered).
        /// </summary>
        public static bool PointInPolygon(Polygon polygon, IPoint point)
        {
            List<IPoint> ring = GetPointList(polygon);
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                if ((ring[i].Y > point.Y) != (ring[j].Y > point.Y) &&
                    point.X < (ring[j].X - ring[i].X) * (point.Y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// The area enclosed by the points, taken as a closed ring (shoelace formula), in square
        /// units of the coordinates.
        /// </summary>
        public static double PolygonArea(IPointCollection points)
        {
            List<IPoint> ring = GetPointList(points);
            double twiceArea = 0;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                twiceArea += ring[j].X * ring[i].Y - ring[i].X * ring[j].Y;
            }
            return Math.Abs(twiceArea) / 2;
        }

        /// <summary>
        /// The length in kilometres of the line through the points, given in WGS84 degrees, along
        /// great circles of the mean earth radius (haversine).
        /// </summary>
        public static double PolylineGeodeticLengthInKilometer(IPointCollection points)
        {
            const double earthRadiusKm = 6371.0088;
            List<IPoint> line = GetPointList(points);
            double length = 0;
            for (int i = 1; i < line.Count; ++i)
            {
                double lat1 = line[i - 1].Y * Math.PI / 180, lat2 = line[i].Y * Math.PI / 180;
                double dLat = lat2 - lat1, dLon = (line[i].X - line[i - 1].X) * Math.PI / 180;
                double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
                length += 2 * earthRadiusKm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
            }
            return length;
        }

        /// <summary>
        /// The centroid of a polygon's area, else the mean of the shape's points; a point is its
        /// own centroid.
        /// </summary>
        public static IPoint GetCentroid(IShape shape)
        {
            IPoint point = shape as IPoint;
            if (point != null)
            {
                return point;
            }
            List<IPoint> points = GetPointList(shape);
            if (points.Count == 0)
            {
                return null;
            }
            if (shape is Polygon)
            {
                double twiceArea = 0, cx = 0, cy = 0;
                for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
                {
                    double cross = points[j].X * points[i].Y - points[i].X * points[j].Y;
                    twiceArea += cross;
                    cx += (points[j].X + points[i].X) * cross;
                    cy += (points[j].Y + points[i].Y) * cross;
                }
                if (twiceArea != 0)
                {
                    return new Point(cx / (3 * twiceArea), cy / (3 * twiceArea), shape.Crs);
                }
            }
            double x = 0, y = 0;
            foreach (IPoint p in points)
            {
                x += p.X;
                y += p.Y;
            }
            return new Point(x / points.Count, y / points.Count, shape.Crs);
        }

        /// <summary>
        /// The line through the points simplified by Douglas-Peucker: points closer than the
        /// tolerance to the line kept between their neighbours are dropped. The ends always stay.
        /// </summary>
        public static List<Point> DouglasPeuckerReduction(List<Point> points, double tolerance)
        {
            if (points == null || points.Count < 3)
            {
                return points;
            }
            bool[] keep = new bool[points.Count];
            keep[0] = keep[points.Count - 1] = true;
            Stack<KeyValuePair<int, int>> ranges = new Stack<KeyValuePair<int, int>>();
            ranges.Push(new KeyValuePair<int, int>(0, points.Count - 1));
            while (ranges.Count > 0)
            {
                KeyValuePair<int, int> range = ranges.Pop();
                double farthest = 0;
                int index = -1;
                for (int i = range.Key + 1; i < range.Value; ++i)
                {
                    double distance = PerpendicularDistance(points[range.Key], points[range.Value], points[i]);
                    if (distance > farthest)
                    {
                        farthest = distance;
                        index = i;
                    }
                }
                if (index >= 0 && farthest > tolerance)
                {
                    keep[index] = true;
                    ranges.Push(new KeyValuePair<int, int>(range.Key, index));
                    ranges.Push(new KeyValuePair<int, int>(index, range.Value));
                }
            }
            List<Point> reduced = new List<Point>();
            for (int i = 0; i < points.Count; ++i)
            {
                if (keep[i])
                {
                    reduced.Add(points[i]);
                }
            }
            return reduced;
        }

        /// <summary>
        /// Moves the set's shapes so that the set's extent fills the given extent: each coordinate
        /// is scaled and shifted from the one extent onto the other.
        /// </summary>
        public static void GeoReference(ShapeRecordSet shapeRecordSet, IExtent extent)
        {
            IExtent from = shapeRecordSet.Extent;
            double width = from.Maxx - from.Minx, height = from.Maxy - from.Miny;
            double scaleX = width == 0 ? 1 : (extent.Maxx - extent.Minx) / width;
            double scaleY = height == 0 ? 1 : (extent.Maxy - extent.Miny) / height;
            shapeRecordSet.Reset();
            foreach (ShapeRecord record in shapeRecordSet)
            {
                IShape shape = record.GetValue(shapeRecordSet.ShapeField) as IShape;
                List<IPoint> points = shape is IPoint ? new List<IPoint> { (IPoint)shape } : GetPointList(shape);
                foreach (IPoint point in points)
                {
                    point.X = extent.Minx + (point.X - from.Minx) * scaleX;
                    point.Y = extent.Miny + (point.Y - from.Miny) * scaleY;
                }
            }
        }

        private static List<IPoint> GetPointList(object shape)
        {
            IPointCollection collection = shape as IPointCollection;
            if (collection == null)
            {
                if (shape is Polygon)
                    collection = ((Polygon)shape).GetPoints();
                else if (shape is PolyLine)
                    collection = ((PolyLine)shape).GetPoints();
            }
            List<IPoint> points = new List<IPoint>();
            if (collection != null)
            {
                // The collection is its own enumerator, so it is rewound before each pass.
                collection.Reset();
                foreach (object item in collection)
                {
                    IPoint point = item as IPoint;
                    if (point != null)
                        points.Add(point);
                }
            }
            return points;
        }

        #endregion

        #region layer xml

        /// <summary>
        /// Reads the attribute of a layer element; false, with a null value, when it is absent.
        /// </summary>
        public static bool GetXmlLayerKeyword(XmlNode node, string keyword, out string value)
        {
            value = null;
            XmlNode attribute = node == null || node.Attributes == null ? null : node.Attributes.GetNamedItem(keyword);
            if (attribute == null)
            {
                return false;
            }
            value = attribute.Value;
            return true;
        }

        /// <summary>
        /// The ref form: the value given stays when the attribute is absent. Its unused last
        /// parameter only tells it apart from the out form, since C# can't overload by ref alone.
        /// </summary>
        public static bool GetXmlLayerKeyword(XmlNode node, string keyword, ref string value, bool keepWhenAbsent = true)
        {
            string found;
            if (!GetXmlLayerKeyword(node, keyword, out found))
            {
                return false;
            }
            value = found;
            return true;
        }

        #endregion

        #region credentials

        /// <summary>
        /// Map services are called with the credentials of the user running the program.
        /// </summary>
        public static void SetCredentials(WebClient webClient)
        {
            webClient.Credentials = CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// A map service names no user of its own, so it is called with the credentials of the
        /// user running the program.
        /// </summary>
        public static ICredentials GetCredentials(MapServiceSet mapServiceSet)
        {
            return CredentialCache.DefaultCredentials;
        }

        public static void SetCredentials(WebClient webClient, MapServiceSet mapServiceSet)
        {
            webClient.Credentials = GetCredentials(mapServiceSet);
        }

        public static void SetCredentials(WebRequest request, MapServiceSet mapServiceSet)
        {
            request.Credentials = GetCredentials(mapServiceSet);
        }

        /// <summary>
        /// The named user's credentials, or the running user's when no user is named.
        /// </summary>
        public static void SetCredentials(WebRequest request, string user, string password)
        {
            request.Credentials = string.IsNullOrEmpty(user) ? CredentialCache.DefaultCredentials : new NetworkCredential(user, password);
        }

        #endregion
    }
}
