/*
 * Reprojects shapes from one coordinate system to another. Convert sends each shape to a converter
 * for its type, and every converter ends up in ConvertPoint. ConvertPoint turns each coordinate
 * system into a numeric code, asking the projection engine to read the WKT when the code is
 * negative, and writes that code back onto the caller's ICoordinateSystem so later calls skip the
 * lookup. If either code stays negative, points come back unchanged. One ProjectionEngine, made by
 * the constructor, does both the code lookup and the coordinate math.
 */
namespace Velroren.Production.Gis.CrsEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Velroren.Production.Gis.Data;
    using Velroren.Production.Gis.Shape;

    /// <summary>
    /// A def CRS shape converter.
    /// </summary>
    public class ShapeConverter
    {
        /// <summary>
        /// Assigned only by InitProjectionEngine and shared by the WKT lookup and the point
        /// transform.
        /// </summary>
        private ProjectionEngine _projectionEngine;


        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeConverter"/> class.
        /// </summary>
        public ShapeConverter()
        {
            InitProjectionEngine();
        }


        /// <summary>
        /// Converts the specified shapes.
        /// </summary>
        /// <param name="shapes">The shapes.</param>
        /// <param name="fromCrs">From CRS.</param>
        /// <param name="toCrs">To CRS.</param>
        /// <returns></returns>
        public List<Velroren.Production.Gis.Shape.IShape> Convert(List<Velroren.Production.Gis.Shape.IShape> shapes, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
        {
            var convertedShapes = new List<Shape.IShape>();

            // A null coordinate system gives back the caller's own list instance, not a copy and
            // not a new list.
            if (fromCrs == null || toCrs == null)
            {
                return shapes;
            }

            // Type checks run in order (point, polygon, polyline, extent), so the first match
            // wins, and a shape that is none of these four is left out of the result.
            foreach (var shape in shapes)
            {
                var point = shape as Shape.IPoint;

                if (point != null)
                {
                    var convertedPoint = ConvertPoint(point, fromCrs, toCrs);
                    convertedShapes.Add(convertedPoint);
                    continue;
                }

                var poly = shape as Shape.IPolygon;

                if (poly != null)
                {
                    var convertedPoly = ConvertPolygon(poly, fromCrs, toCrs);
                    convertedShapes.Add(convertedPoly);
                    continue;
                }

                var line = shape as Shape.IPolyLine;
                if (line != null)
                {
                    var convertedPolyline = ConvertPolyline(line, fromCrs, toCrs);
                    convertedShapes.Add(convertedPolyline);
                    continue;
                }

                var extent = shape as Shape.IExtent;
                if (extent != null)
                {
                    var convertedExtent = ConvertExtent(extent, fromCrs, toCrs);
                    convertedShapes.Add(convertedExtent);
                }
            }

            return convertedShapes;
        }


        /// <summary>
        /// Inits the projection engine.
        /// </summary>
        private void InitProjectionEngine()
        {
            if (_projectionEngine == null)
            {
                _projectionEngine = new ProjectionEngine();
            }
        }


        /// <summary>
        /// Converts the extent.
        /// </summary>
        /// <param name="extent">The extent.</param>
        /// <param name="fromCrs">From CRS.</param>
        /// <param name="toCrs">To CRS.</param>
        /// <returns></returns>
        public Shape.IExtent ConvertExtent(Shape.IExtent extent, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
        {
            Shape.IExtent convertedExtent;

            // Only the upper-left and lower-right corners are projected, and the new extent is
            // built from their X and Y values.
            Shape.IPoint convertedUpperLeft = ConvertPoint(extent.UpperLeft, fromCrs, toCrs);
            Shape.IPoint convertedLowerRight = ConvertPoint(extent.LowerRight, fromCrs, toCrs);

            convertedExtent = new Shape.Extent(convertedUpperLeft.X, convertedLowerRight.Y, convertedLowerRight.X, convertedUpperLeft.Y);
            // ConvertPoint may have resolved negative codes from WKT and stored them, so this test
            // sees the updated codes. Both must be non-negative to label the result with toCrs;
            // otherwise the points came back unprojected and keep fromCrs.
            convertedExtent.Crs = (fromCrs.Code >= 0 && toCrs.Code >= 0) ? toCrs : fromCrs;

            return convertedExtent;
        }


        /// <summary>
        /// Converts the polyline.
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        /// <param name="fromCrs">From CRS.</param>
        /// <param name="toCrs">To CRS.</param>
        /// <returns></returns>
        public Shape.IPolyLine ConvertPolyline(Shape.IPolyLine polyline, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
        {
            Shape.IPolyLine convertedPolyline = new Shape.PolyLine();

            Shape.IPointCollection points = polyline.GetPoints();
            points.Reset();

            // foreach casts each element to the concrete Shape.Point, so an element of another
            // IPoint type throws InvalidCastException.
            foreach (Shape.Point point in points)
            {
                var convertedPoint = ConvertPoint(point, fromCrs, toCrs);
                convertedPolyline.AddPoint(convertedPoint);
            }

            convertedPolyline.Crs = (fromCrs.Code >= 0 && toCrs.Code >= 0) ? toCrs : fromCrs;

            return convertedPolyline;
        }

        /// <summary>
        /// Converts the polygon.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        /// <param name="fromCrs">From CRS.</param>
        /// <param name="toCrs">To CRS.</param>
        /// <returns></returns>
        public Shape.IPolygon ConvertPolygon(Shape.IPolygon polygon, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
        {
            Shape.IPolygon convertedPoly = new Shape.Polygon();

            Shape.IPointCollection points = polygon.GetPoints();
            points.Reset();

            foreach (Shape.Point point in points)
            {
                var convertedPoint = ConvertPoint(point, fromCrs, toCrs);
                convertedPoly.AddPoint(convertedPoint);
            }

            convertedPoly.Crs = (fromCrs.Code >= 0 && toCrs.Code >= 0) ? toCrs : fromCrs;

            return convertedPoly;
        }


        /// <summary>
        /// Converts the point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="fromCrs">From CRS.</param>
        /// <param name="toCrs">To CRS.</param>
        /// <returns></returns>
        public Shape.IPoint ConvertPoint(Shape.IPoint point, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
        {
            int fromCrsCode = fromCrs.Code;
            int toCrsCode = toCrs.Code;

            // This mutates the caller's fromCrs: a code resolved from WKT (or a negative lookup
            // result) is stored on the object.
            if (fromCrsCode < 0 && fromCrs.Wkt != null)
            {
                fromCrsCode = GetCodeFromWkt(fromCrs.Wkt);
                fromCrs.Code = fromCrsCode;
            }

            // An unresolved source returns the same point instance, with its own Crs, before toCrs
            // is ever looked up.
            if (fromCrsCode < 0)
            {
                return point;
            }

            if (toCrsCode < 0 && toCrs.Wkt != null)
            {
                toCrsCode = GetCodeFromWkt(toCrs.Wkt);
                toCrs.Code = toCrsCode;
            }

            if (toCrsCode < 0)
            {
                return point;
            }

            // The engine works on an [n,2] array, X in column 0 and Y in column 1, and the results
            // are read back from that same array after the call.
            var projectedPoint = new double[1, 2];
            projectedPoint[0, 0] = point.X;
            projectedPoint[0, 1] = point.Y;
            _projectionEngine.Convert(fromCrsCode, toCrsCode, projectedPoint);

            Shape.IPoint newPoint = new Shape.Point();
            newPoint.X = projectedPoint[0, 0];
            newPoint.Y = projectedPoint[0, 1];
            // Z is carried over unchanged and is not transformed.
            newPoint.Z = point.Z;			
            newPoint.Crs = toCrs;

            return newPoint;
        }


        /// <summary>
        /// Gets the code from WKT.
        /// </summary>
        /// <param name="wkt">The WKT.</param>
        /// <returns></returns>
        private int GetCodeFromWkt(string wkt)
        {
            int crsId = _projectionEngine.GetCodeFromWkt(wkt);

            // When the engine finds no code and the WKT begins with "GEOGCS", the code falls back
            // to EPSG 4326 (WGS 84). For example, an unrecognised "GEOGCS[...]" string gives 4326,
            // while an unrecognised "PROJCS[...]" stays negative and its points are left
            // unprojected. The check is case-sensitive and does not allow leading whitespace.
            if (crsId < 0)
            {
                if (wkt.StartsWith("GEOGCS"))
                {
                    crsId = 4326;
                }
            }

            return crsId;
        }
    }
}
