/*
 * Converts geometries between the application's own shapes (Point, PolyLine, Polygon, Extent) and
 * the ArcGIS client geometry types, and reprojects them between coordinate systems along the way.
 * The builders read MapGlobalSingleton.Instance.ConvertDelegate on each call. When a delegate is
 * set, reprojection goes through that application callback. Otherwise it goes through
 * LocalConvert, which handles only WGS84, Web Mercator and the screen non-spatial code, using the
 * shared WebMercator instance. SpatialReference and CoordinateSystem map between the two worlds,
 * and SpatialReference caches its result in the system's Custom property; where a source system is
 * missing, SpatialReference, CheckConvert and the callback helpers fall back to WGS84. Further
 * helpers build square pick boundaries around a point, shift geometries in place and test envelope
 * containment.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;
using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;
using ESRI.ArcGIS.Client.Projection;

namespace Velroren.Production.Gis.ArcGisWpf.Shape
{
    using Data = Velroren.Production.Gis.Data;

    /// <summary>
    /// Class to manage conversion to/from ESRI.ArcGIS.Client.Geometry
    /// </summary>
    public class GeometryFactory
    {
        // Well known spatial reference codes
        private const int Wgs84Code = 4326;
        private const int WebMercatorCode = 102100;
        /// <summary>
        /// Code for a screen-based, non-spatial system. LocalConvert does not project an envelope
        /// coming from it; it replaces the envelope with the whole WGS84 or Web Mercator world
        /// extent.
        /// </summary>
        private const int ScreenNonSpatialCode = -99;

        #region Old Envelope

        /// <summary>
        /// Private class to generate the envelope in Mercator if needed for ArcGis to work properly
        /// </summary>
        /// <param name="extent">Input extent</param>
        /// <param name="mapCoordinateSystem">Map coordinate system</param>
        /// <returns>Converted extents</returns>
        internal static ESRI.ArcGIS.Client.Geometry.Envelope OldEnvelope(Velroren.Production.Gis.Shape.IExtent extent, Velroren.Production.Gis.Data.CoordinateSystem mapCoordinateSystem)
        {
            // Starts as null and stays null when the extent or any of its four corners is missing.
            ESRI.ArcGIS.Client.Geometry.Envelope oldEnvelope = null;

            if (extent != null && extent.LowerLeft != null && extent.LowerRight != null && extent.UpperLeft != null && extent.UpperRight != null)
            {
                // Cannot export invalid extents
                if (!extent.IsValid())
                {
                    return null;
                }

                // The result is discarded here. When mapCoordinateSystem is not null, the call
                // stores the reference in its Custom property, and the later tagging call reads it
                // back from there.
                SpatialReference(mapCoordinateSystem);

                // Generate envelop in Mercator (Web standard)
                Point testPoint = new Point(extent.Minx, extent.Miny, 0, extent.Crs);
                // Each corner goes through Point, so min and max are reprojected separately into
                // the map system, by the application callback when one is registered or by
                // LocalConvert otherwise. The envelope is then spanned by the two converted
                // corners; the Envelope builders instead build the box first and convert it as a
                // whole.
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint1 = Point(testPoint, mapCoordinateSystem);
                testPoint = new Point(extent.Maxx, extent.Maxy, 0, extent.Crs);
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint2 = Point(testPoint, mapCoordinateSystem);
                oldEnvelope = new ESRI.ArcGIS.Client.Geometry.Envelope(mapPoint1, mapPoint2);
                oldEnvelope.SpatialReference = SpatialReference(mapCoordinateSystem);
            }

            return oldEnvelope;
        }

        /// <summary>
        /// Class to create an envelope in WGS84 from internal extent definition. 
        /// ArcGIS will Project property the envelope to Web Mercator when this one is used in a SpatialReference of 102100.
        /// This means the envelope might slightly differ than the initial one, when the SpatialReference of the map is in web mercator.
        /// Use Old Envelope if you need the exact same extent
        /// </summary>
        /// <param name="extent">Input extent</param>
        /// <returns>Converted extents</returns>
        public static ESRI.ArcGIS.Client.Geometry.Envelope Envelope(Velroren.Production.Gis.Shape.IExtent extent)
        {
            // With no map system there is never a conversion. The envelope keeps the spatial
            // reference built from extent.Crs, which is WGS84 only when that Crs is null.
            return Envelope(extent, null);
        }

        /// <summary>
        /// Class to create an envelope in Map Coordinate System from internal extent definition. 
        /// ArcGIS will Project property the envelope to Web Mercator when this one is used in a SpatialReference of 102100.
        /// This means the envelope might slightly differ than the initial one, when the SpatialReference of the map is in web mercator.
        /// Use Old Envelope if you need the exact same extent
        /// </summary>
        /// <param name="extent">Input extent</param>
        /// <param name="mapCoordinateSystem">Map coordinate system</param>
        /// <returns>Converted extents</returns>
        public static ESRI.ArcGIS.Client.Geometry.Envelope Envelope(Velroren.Production.Gis.Shape.IExtent extent, Velroren.Production.Gis.Data.CoordinateSystem mapCoordinateSystem)
        {
            // validate is false here, so an extent that fails IsValid still yields an envelope;
            // only a missing extent or corner gives null.
            return Envelope(extent, mapCoordinateSystem, false);
        }

        /// <summary>
        /// Class to create an envelope in Map Coordinate System from internal extent definition. 
        /// ArcGIS will Project property the envelope to Web Mercator when this one is used in a SpatialReference of 102100.
        /// This means the envelope might slightly differ than the initial one, when the SpatialReference of the map is in web mercator.
        /// Use Old Envelope if you need the exact same extent
        /// </summary>
        /// <param name="extent">Input extent</param>
        /// <param name="mapCoordinateSystem">Map coordinate system</param>
        /// <param name="validate">Check the point on the input crs and return null if the envelope is not valid</param>
        /// <returns>Converted extents</returns>
        public static ESRI.ArcGIS.Client.Geometry.Envelope Envelope(Velroren.Production.Gis.Shape.IExtent extent, Velroren.Production.Gis.Data.CoordinateSystem mapCoordinateSystem, bool validate)
        {
            // Any missing corner makes the result null before validation or conversion are tried.
            if (extent == null || extent.LowerLeft == null || extent.LowerRight == null || extent.UpperLeft == null || extent.UpperRight == null)
            {
                return null;
            }

            // Cannot export invalid extents
            if (validate && !extent.IsValid())
            {
                return null;
            }

            // The registered callback is read on every call, so which conversion path runs depends
            // on what the singleton holds at that moment.
            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference;
            ICoordinateSystem fromCrs = extent.Crs;
            // The envelope is first built in the extent's own system. A null Crs gives WGS84, and
            // a non-null Crs gets the reference cached in its Custom property.
            spatialReference = SpatialReference(fromCrs);

            ESRI.ArcGIS.Client.Geometry.MapPoint minPoint = new ESRI.ArcGIS.Client.Geometry.MapPoint(extent.Minx, extent.Miny);
            minPoint.SpatialReference = spatialReference;
            ESRI.ArcGIS.Client.Geometry.MapPoint maxPoint = new ESRI.ArcGIS.Client.Geometry.MapPoint(extent.Maxx, extent.Maxy);
            maxPoint.SpatialReference = spatialReference;

            ESRI.ArcGIS.Client.Geometry.Envelope esriEnvelope = new ESRI.ArcGIS.Client.Geometry.Envelope(minPoint, maxPoint);
            esriEnvelope.SpatialReference = spatialReference;

            // No map system, or one that AreEqual judges the same as the source, leaves the
            // envelope as built. Example: an extent in 4326 shown on a 4326 map is returned
            // without any projection step.
            bool hasToConvert = (mapCoordinateSystem != null && !Data.CoordinateSystem.AreEqual(fromCrs, mapCoordinateSystem));

            if (hasToConvert)
            {
                if (convertCallBack == null)
                {
                    // LocalConvert projects only WGS84 to or from Web Mercator and handles the
                    // screen code. Any other pair of codes comes back unchanged, still tagged with
                    // the source reference.
                    ESRI.ArcGIS.Client.Geometry.Geometry geometry = LocalConvert(esriEnvelope, fromCrs, mapCoordinateSystem);
                    esriEnvelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;
                }
                else
                {
                    // The callback path turns the envelope into an Extent, converts it, and
                    // rebuilds an envelope tagged with the Crs the callback put on the result.
                    esriEnvelope = ApplicationConvertEnvelope(convertCallBack, esriEnvelope, mapCoordinateSystem);
                }
            }

            return esriEnvelope;
        }

        /// <summary>
        /// Class to create an envelope in Map Coordinate System from internal extent definition. 
        /// ArcGIS will Project property the envelope to Web Mercator when this one is used in a SpatialReference of 102100.
        /// This means the envelope might slightly differ than the initial one, when the SpatialReference of the map is in web mercator.
        /// Use Old Envelope if you need the exact same extent
        /// </summary>
        /// <param name="envelope">Input envelope</param>
        /// <param name="mapCoordinateSystem">Map coordinate system</param>
        /// <returns>Converted envelopes</returns>
        public static ESRI.ArcGIS.Client.Geometry.Envelope Envelope(ESRI.ArcGIS.Client.Geometry.Envelope envelope, Velroren.Production.Gis.Data.CoordinateSystem mapCoordinateSystem)
        {
            // Null in, null out. A non-null envelope must carry a SpatialReference, because its
            // WKID alone defines the source system.
            if (envelope == null)
            {
                return null;
            }

            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = envelope.SpatialReference;
            // Only the WKID is carried into the source system, so any well-known text on the
            // reference plays no part in the equality test below.
            CoordinateSystem crs = new CoordinateSystem(spatialReference.WKID);

            bool hasToConvert = (mapCoordinateSystem != null && !Data.CoordinateSystem.AreEqual(crs, mapCoordinateSystem));

            if (hasToConvert)
            {
                
                // Same two paths as the extent overload: local projection when no callback is
                // registered, the application callback otherwise.
                if (convertCallBack == null)
                {
                    ESRI.ArcGIS.Client.Geometry.Geometry geometry = LocalConvert(envelope, crs, mapCoordinateSystem);
                    envelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;
                }
                else
                {
                    envelope = ApplicationConvertEnvelope(convertCallBack, envelope, mapCoordinateSystem);
                }
            }

            return envelope;
        }

        /// <summary>
        /// Implement the conversion for ArcGis components (Geometry) from generic input object
        /// </summary>
        /// <param name="obj">Input arcgis component</param>
        /// <param name="mapCoordinateSystem">Map coordinate system</param>
        /// <returns>A new converted ArcGis component</returns>
        public static ESRI.ArcGIS.Client.Geometry.Geometry Create(object obj, Velroren.Production.Gis.Data.CoordinateSystem mapCoordinateSystem)
        {
            // Unsupported input types, including null, fall through every test and return null.
            ESRI.ArcGIS.Client.Geometry.Geometry geometry = null;

            Velroren.Production.Gis.Shape.Point point = obj as Velroren.Production.Gis.Shape.Point;
            Velroren.Production.Gis.Shape.PolyLine polyline = obj as Velroren.Production.Gis.Shape.PolyLine;
            Velroren.Production.Gis.Shape.Extent extent = obj as Velroren.Production.Gis.Shape.Extent;
            Velroren.Production.Gis.Shape.Polygon polygon = obj as Velroren.Production.Gis.Shape.Polygon;

            // Tests run in the order point, polyline, polygon, extent, and the first matching cast
            // wins.
            if (point != null)
            {
                geometry = Point(point, mapCoordinateSystem);
            }
            else if (polyline != null)
            {
                geometry = Polyline(polyline, mapCoordinateSystem);
            }
            else if (polygon != null)
            {
                geometry = Polygon(polygon, mapCoordinateSystem);
            }
            else if (extent != null)
            {
                // The IExtent cast selects the overload that builds the envelope from the extent's
                // corners with validation off.
                geometry = Envelope((Velroren.Production.Gis.Shape.IExtent)extent, mapCoordinateSystem);
            }

            return geometry;
        }

        /// <summary>
        /// Implement the conversion from Extent/Polyline/Polygon/Point of ArcGIS to IShape
        /// </summary>
        /// <param name="geometry">ArcGis Geometry</param>
        /// <returns>IShape object</returns>
        public static IShape CreateInternal(ESRI.ArcGIS.Client.Geometry.Geometry geometry)
        {
            // Holds the result for any of the four geometry kinds. Other ArcGIS geometries, such
            // as MultiPoint, give null.
            IShape point = null;

            MapPoint mapPoint = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
            ESRI.ArcGIS.Client.Geometry.Polyline polyline = geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
            ESRI.ArcGIS.Client.Geometry.Envelope envelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;
            ESRI.ArcGIS.Client.Geometry.Polygon polygon = geometry as ESRI.ArcGIS.Client.Geometry.Polygon;

            if (mapPoint != null)
            {
                point = InternalPoint(mapPoint);
            }
            else if (polyline != null)
            {
                // vertices is false, so every point of the polyline is typed as a plain Point
                // rather than Begin, Vertex or End.
                point = InternalPolyline(polyline, false);
            }
            else if (polygon != null)
            {
                point = InternalPolygon(polygon);
            }
            else if (envelope != null)
            {
                point = GeometryFactory.Extent(envelope);
            }

            return point;
        }

        #endregion

        #region Point

        // The Esri.ArcGIS.Client.Geometry.Point uses the map spatial reference to performed
        // the geometry operations, thus  an internal conversion occurs which may cause
        // some tolerances errors. This method try to convert from the specified spatial reference
        // to the map one, so no internal conversion occurs when the Point is used by the geometry engine
        internal static ESRI.ArcGIS.Client.Geometry.MapPoint Point(Velroren.Production.Gis.Shape.IPoint point)
        {
            // No map system is passed, so the point keeps the reference derived from its own Crs
            // and is never projected.
            return GeometryFactory.Point(point, null);
        }

        internal static ESRI.ArcGIS.Client.Geometry.MultiPoint MultiPoint(List<Velroren.Production.Gis.Shape.Point> pointList, CoordinateSystem mapCoordinateSystem)
        {
            // The first point's Crs defines the source system for the whole list. The list must
            // therefore hold at least one point, and all of its points are taken to share that
            // system.
            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ICoordinateSystem fromCrs = pointList[0].Crs;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(fromCrs);

            bool hasToConvert = (mapCoordinateSystem != null && !Data.CoordinateSystem.AreEqual(fromCrs, mapCoordinateSystem));

            ESRI.ArcGIS.Client.Geometry.MultiPoint mPoint = new ESRI.ArcGIS.Client.Geometry.MultiPoint();
            foreach (Point point in pointList)
            {
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = new ESRI.ArcGIS.Client.Geometry.MapPoint();
                mapPoint.X = point.X;
                mapPoint.Y = point.Y;
                mapPoint.SpatialReference = spatialReference;

                // For each point, the local path projects the prepared MapPoint. The callback path
                // instead sends the original point, so that point's own Crs is used, or WGS84 when
                // it has none.
                if (hasToConvert)
                {
                    if (convertCallBack == null)
                    {
                        ESRI.ArcGIS.Client.Geometry.Geometry geometry = LocalConvert(mapPoint, fromCrs, mapCoordinateSystem);
                        mapPoint = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
                    }
                    else
                    {
                        mapPoint = ApplicationConvertPoint(convertCallBack, point, mapCoordinateSystem);
                    }
                }

                // Each point is added after its own conversion, so the output keeps the input
                // order.
                mPoint.Points.Add(mapPoint);
            }

            // The collection is tagged with the map reference when the points were converted,
            // otherwise with the source reference.
            mPoint.SpatialReference = hasToConvert ? SpatialReference(mapCoordinateSystem) : spatialReference;

            return mPoint;
        }

        /// <summary>
        /// Converts one point to an ArcGIS MapPoint and reprojects it to mapCoordinateSystem when
        /// that is given and differs from the point's Crs. The cast to IShape requires the point to
        /// implement that interface.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.MapPoint Point(Velroren.Production.Gis.Shape.IPoint point, Velroren.Production.Gis.Data.CoordinateSystem mapCoordinateSystem)
        {
            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ICoordinateSystem fromCrs = ((IShape)point).Crs;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = GeometryFactory.SpatialReference(fromCrs);

            // The ESRI.ArcGIS.Client.Geometry.MapPoint uses the map spatial reference to performed
            // the geometry operations, thus  an internal conversion occurs which may cause
            // some tolerances errors. This method try to convert from the specified spatial reference
            // the map one, so no internal conversion occurs when the MapPoint is used by the geometry engine
            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = new ESRI.ArcGIS.Client.Geometry.MapPoint();
            mapPoint.X = point.X;
            mapPoint.Y = point.Y;
            mapPoint.SpatialReference = spatialReference;

            // Example: a 4326 point on a 102100 map with no callback goes through LocalConvert,
            // which moves latitudes at or beyond ±90 to ±89.999 before projecting. When the two
            // codes are the same, nothing is projected and the point keeps the source reference.
            bool hasToConvert = (mapCoordinateSystem != null && !Data.CoordinateSystem.AreEqual(fromCrs, mapCoordinateSystem));

            if (hasToConvert)
            {
                if (convertCallBack == null)
                {
                    ESRI.ArcGIS.Client.Geometry.Geometry geometry = LocalConvert(mapPoint, fromCrs, mapCoordinateSystem);
                    mapPoint = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
                }
                else
                {
                    mapPoint = ApplicationConvertPoint(convertCallBack, point, mapCoordinateSystem);
                }
            }

            return mapPoint;
        }

        #endregion

        #region Geometry
        /// <summary>
        /// Reprojects an ArcGIS geometry to the system of spatialReference. It converts the
        /// geometry to the internal shape and then rebuilds it with the matching builder and
        /// destCrs. A null geometry gives null, and so does any unsupported kind.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.Geometry Geometry(ESRI.ArcGIS.Client.Geometry.Geometry geometry, ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference)
        {
            if (geometry == null)
            {
                return null;
            }
                      
            ESRI.ArcGIS.Client.Geometry.Geometry shape = null;
            Velroren.Production.Gis.Data.CoordinateSystem sourceCrs = GeometryFactory.CoordinateSystem(geometry.SpatialReference);
            // Only the WKID of the target reference is used; a null reference means WGS84.
            Velroren.Production.Gis.Data.CoordinateSystem destCrs = GeometryFactory.CoordinateSystem(spatialReference);
         
            if (geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
            {
                ESRI.ArcGIS.Client.Geometry.MapPoint point = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
                Velroren.Production.Gis.Shape.Point internalPoint = GeometryFactory.InternalPoint(point);
                return GeometryFactory.Point(internalPoint, destCrs);
            }
            else if (geometry is ESRI.ArcGIS.Client.Geometry.Polyline)
            {
                ESRI.ArcGIS.Client.Geometry.Polyline esriPolyline = geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
                // All paths are flattened into one internal polyline, so the rebuilt polyline has
                // a single path holding every point.
                Velroren.Production.Gis.Shape.PolyLine intPolyline = GeometryFactory.InternalPolyline(esriPolyline, false);
                return Polyline(intPolyline, destCrs);
            }
            else if (geometry is ESRI.ArcGIS.Client.Geometry.Polygon)
            {
                ESRI.ArcGIS.Client.Geometry.Polygon esriPolygon = geometry as ESRI.ArcGIS.Client.Geometry.Polygon;
                // Rings are flattened the same way, so the rebuilt polygon has a single ring.
                Velroren.Production.Gis.Shape.Polygon internalPolygon = GeometryFactory.InternalPolygon(esriPolygon);
                return Polygon(internalPolygon, destCrs);
            }
            else if (geometry is ESRI.ArcGIS.Client.Geometry.Envelope)
            {
                ESRI.ArcGIS.Client.Geometry.Envelope envelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;
                Velroren.Production.Gis.Shape.IExtent internalExtent = GeometryFactory.Extent(envelope);
                // The envelope is rebuilt from its internal extent with validation off.
                return GeometryFactory.Envelope(internalExtent, destCrs);
            }

            return shape;
        }
        #endregion

        #region ShapeType

        /// <summary>
        /// Maps the four supported ArcGIS geometry kinds to ShapeType. Null and any other kind give
        /// ShapeType.None.
        /// </summary>
        internal static ShapeType ShapeType(ESRI.ArcGIS.Client.Geometry.Geometry geometry)
        {
            ShapeType shapeType = Data.ShapeType.None;

            if (geometry != null)
            {
                if (geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                {
                    shapeType = Data.ShapeType.Point;
                } 
                else if (geometry is ESRI.ArcGIS.Client.Geometry.Polyline)
                {
                    shapeType = Data.ShapeType.Polyline;
                }
                else if (geometry is ESRI.ArcGIS.Client.Geometry.Polygon)
                {
                    shapeType = Data.ShapeType.Polygon;
                }
                else if (geometry is ESRI.ArcGIS.Client.Geometry.Envelope)
                {
                    shapeType = Data.ShapeType.Extent;
                }
            }

            return shapeType;
        }

        #endregion

        #region ConversionPoint

        /// <summary>
        /// Method to convert the supported shapes from one coordinate system to another one
        /// </summary>
        /// <param name="shape">Shape to convert</param>
        /// <param name="crs">Destination coordinate system</param>
        /// <returns>New converted shape</returns>
        public static IShape ConvertShape(IShape shape, CoordinateSystem crs)
        {
            // Dispatches on the first interface the shape implements, in the order point,
            // polyline, polygon, extent. Anything else, including null, gives null.
            if (shape is IPoint)
            {
                return ConvertPoint(shape as IPoint, crs);
            }
            else if (shape is IPolyLine)
            {
                return ConvertPolyline(shape as IPolyLine, crs);
            }
            else if (shape is IPolygon)
            {
                return ConvertPolygon(shape as IPolygon, crs);
            }
            else if (shape is IExtent)
            {
                return ConvertExtent(shape as IExtent, crs);
            }

            return null;
        }

        /// <summary>
        /// Method to convert a list of supported shapes from one crs to another one.
        /// </summary>
        public static List<IShape> ConvertShapes(List<IShape> shapes, ICoordinateSystem fromCrs, ICoordinateSystem toCrs)
        {
            List<IShape> returnList = new List<IShape>();
            foreach (IShape shape in shapes)
            {
                // Each shape is converted from its own Crs. The target is rebuilt from toCrs.Code
                // alone. A null entry stays null in the same position.
                IShape convertedShape = ConvertShape(shape, new CoordinateSystem(toCrs.Code));
                returnList.Add(convertedShape);
            }
            return returnList;
        }

        /// <summary>
        /// Reprojects an extent by converting only its min and max corners through ConvertPoint and
        /// spanning a new Extent between them, tagged with crs. Example: a 4326 extent from (-10,
        /// 40) to (10, 50) sent to 102100 becomes the box between the two projected corners.
        /// </summary>
        internal static IShape ConvertExtent(IExtent extent, CoordinateSystem crs)
        {
            // Any missing corner gives null, as in the envelope builders.
            if (extent == null || extent.LowerLeft == null || extent.LowerRight == null || extent.UpperLeft == null || extent.UpperRight == null)
            {
                return null;
            }

            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ICoordinateSystem fromCrs = extent.Crs;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference;
            spatialReference = SpatialReference(fromCrs);

            Point minPoint = new Point(extent.Minx, extent.Miny);
            minPoint.Crs = extent.Crs;
            IPoint point1 = (ConvertPoint(minPoint, crs)) as IPoint;
            Point maxPoint = new Point(extent.Maxx, extent.Maxy);
            maxPoint.Crs = extent.Crs;
            IPoint point2 = (ConvertPoint(maxPoint, crs)) as IPoint;
            Velroren.Production.Gis.Shape.IShape newShape = new Velroren.Production.Gis.Shape.Extent(point1.X, point1.Y, point2.X, point2.Y) { Crs = crs };
            
            return newShape;
        }

        /// <summary>
        /// Returns a clone of the polygon whose points are replaced by converted copies in the same
        /// order and whose Crs is set to crs. Points are read as Point, so the collection must hold
        /// Point instances.
        /// </summary>
        internal static IShape ConvertPolygon(IPolygon polygon, CoordinateSystem crs)
        {
            IPolygon polygon1 = polygon.Clone() as IPolygon;
            IPointCollection points1 = polygon.GetPoints();
            IPointCollection points2 = new Velroren.Production.Gis.Shape.PointCollection();
            points1.Reset();

            foreach (Point point1 in points1)
            {
                IPoint point2 = ConvertPoint(point1, crs) as IPoint;
                points2.AddPoint(point2);
            }

            // All converted points are gathered before the clone's points are cleared, so the
            // clone is refilled only after every conversion has returned.
            polygon1.ClearPoints();
            points2.Reset();
            
            foreach (Point point in points2)
            {
                polygon1.AddPoint(point as IPoint);
            }

            polygon1.Crs = crs;
            return polygon1;
        }

        /// <summary>
        /// Same steps as ConvertPolygon, applied to a polyline: clone it, convert each point in
        /// order, clear the clone, refill it, then set Crs.
        /// </summary>
        internal static IShape ConvertPolyline(IPolyLine polyline, CoordinateSystem crs)
        {
            IPolyLine polyline1 = polyline.Clone() as IPolyLine;
            IPointCollection points1 = polyline.GetPoints();
            IPointCollection points2 = new Velroren.Production.Gis.Shape.PointCollection();
            points1.Reset();

            foreach (Point point1 in points1)
            {
                IPoint point2 = ConvertPoint(point1, crs) as IPoint;
                points2.AddPoint(point2);
            }

            polyline1.ClearPoints();
            points2.Reset();

            foreach (Point point in points2)
            {
                polyline1.AddPoint(point as IPoint);
            }

            polyline1.Crs = crs;
            return polyline1;
        }

        /// <summary>
        /// Returns a clone of the point with X, Y and Crs replaced. With a null crs, or one equal
        /// to the source, X and Y are copied unchanged and only Crs is overwritten (set to null
        /// when crs is null).
        /// </summary>
        internal static IShape ConvertPoint(IPoint point, CoordinateSystem crs)
        {
            IPoint point1 = point.Clone() as IPoint;

            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ICoordinateSystem fromCrs = ((IShape)point).Crs;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = GeometryFactory.SpatialReference(fromCrs);

            // The ESRI.ArcGIS.Client.Geometry.MapPoint uses the map spatial reference to performed
            // the geometry operations, thus  an internal conversion occurs which may cause
            // some tolerances errors. This method try to convert from the specified spatial reference
            // the map one, so no internal conversion occurs when the MapPoint is used by the geometry engine
            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = new ESRI.ArcGIS.Client.Geometry.MapPoint();
            mapPoint.X = point.X;
            mapPoint.Y = point.Y;
            mapPoint.SpatialReference = spatialReference;

            bool hasToConvert = (crs != null && !Data.CoordinateSystem.AreEqual(fromCrs, crs));

            if (hasToConvert)
            {
                if (convertCallBack == null)
                {
                    ESRI.ArcGIS.Client.Geometry.Geometry geometry = LocalConvert(mapPoint, fromCrs, crs);
                    mapPoint = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
                }
                else
                {
                    // The callback receives the original point, so its own Crs is the source, or
                    // WGS84 when that is null.
                    mapPoint = ApplicationConvertPoint(convertCallBack, point, crs);
                }
            }

            point1.X = mapPoint.X;
            point1.Y = mapPoint.Y;
            point1.Crs = crs;

            return point1;
        }

        /// <summary>
        /// Sends a one-element list to the application callback and reads the first returned shape
        /// as a point. The callback must return at least one IPoint, and the result is tagged with
        /// the map system's reference.
        /// </summary>
        private static ESRI.ArcGIS.Client.Geometry.MapPoint ApplicationConvertPoint(ConvertDataCallBack convertCallBack, Velroren.Production.Gis.Shape.IPoint point, CoordinateSystem mapCoordinateSystem)
        {
            ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = new ESRI.ArcGIS.Client.Geometry.MapPoint();
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            shapes.Add(point);

            ICoordinateSystem fromCrs = point.Crs;
            if (fromCrs == null)
            {
                // A point without a Crs is treated as WGS84, the same default that
                // SpatialReference and CheckConvert use.
                fromCrs = new CoordinateSystem(Wgs84Code);
            }

            List<Velroren.Production.Gis.Shape.IShape> convertedShapes = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            Velroren.Production.Gis.Shape.IPoint convertedPoint = convertedShapes[0] as Velroren.Production.Gis.Shape.IPoint;
            mapPoint.X = convertedPoint.X;
            mapPoint.Y = convertedPoint.Y;
            mapPoint.SpatialReference = spatialReference;

            return mapPoint;
        }

        /// <summary>
        /// Batch form for internal points: a single callback call covers the whole list, with the
        /// first point's Crs as the source for all of them. The list must be non-empty and hold
        /// Point instances. Results that are not IPoint become null entries.
        /// </summary>
        private static List<Velroren.Production.Gis.Shape.IPoint> ApplicationConvertPoints(ConvertDataCallBack convertCallBack, List<Velroren.Production.Gis.Shape.IPoint> points, CoordinateSystem mapCoordinateSystem)
        {
            List<Velroren.Production.Gis.Shape.IPoint> convertedPoints = new List<Velroren.Production.Gis.Shape.IPoint>();
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            foreach (Velroren.Production.Gis.Shape.Point point1 in points)
            {
                shapes.Add(point1);
            }
            ICoordinateSystem fromCrs = points[0].Crs;

            if (fromCrs == null)
            {
                fromCrs = new CoordinateSystem(Wgs84Code);
            }

            List<Velroren.Production.Gis.Shape.IShape> result = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            foreach (Velroren.Production.Gis.Shape.IShape shape in result)
            {
                Velroren.Production.Gis.Shape.IPoint convertedPoint = shape as Velroren.Production.Gis.Shape.IPoint;
                convertedPoints.Add(convertedPoint);
            }

            return convertedPoints;
        }

        /// <summary>
        /// Batch form for MapPoints. Each point is turned into an internal point, and the first
        /// point's reference gives the source system. Every returned Point is then wrapped back
        /// into a MapPoint in its own Crs.
        /// </summary>
        private static List<ESRI.ArcGIS.Client.Geometry.MapPoint> ApplicationConvertPoints(ConvertDataCallBack convertCallBack, List<ESRI.ArcGIS.Client.Geometry.MapPoint> mapPoints, CoordinateSystem mapCoordinateSystem)
        {
            List<ESRI.ArcGIS.Client.Geometry.MapPoint> convertedPoints = new List<ESRI.ArcGIS.Client.Geometry.MapPoint>();
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint in mapPoints)
            {
                Velroren.Production.Gis.Shape.IPoint point = InternalPoint(mapPoint);
                shapes.Add(point);
            }

            ICoordinateSystem fromCrs = CoordinateSystem(mapPoints[0].SpatialReference);

            if (fromCrs == null)
            {
                fromCrs = new CoordinateSystem(Wgs84Code);
            }

            List<Velroren.Production.Gis.Shape.IShape> result = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            foreach (Velroren.Production.Gis.Shape.IShape shape in result)
            {
                Velroren.Production.Gis.Shape.Point point = shape as Velroren.Production.Gis.Shape.Point;
                // Passing the point's own Crs as the map system makes Point skip projection, so
                // this only rewraps the callback's coordinates. A returned shape that is not a
                // Point leaves point null, and this line then throws.
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = Point(point, point.Crs as CoordinateSystem);
                convertedPoints.Add(mapPoint);
            }
            
            return convertedPoints;
        }

         #endregion

        #region Internal
        /// <summary>
        /// Null gives null. A MapPoint without a spatial reference becomes a WGS84 point through
        /// CoordinateSystem.
        /// </summary>
        internal static Point InternalPoint(MapPoint mapPoint)
        {
            if (mapPoint != null)
            {
                return new Point(mapPoint.X, mapPoint.Y, CoordinateSystem(mapPoint.SpatialReference));
            }

            return null;
        }

        // Create the internal line from an ESRI.ArcGIS.Client.Geometry.Polyline
        // Vertices A=Begin, I=standard, V=vertex , B=end, P=point ...
        internal static PolyLine InternalPolyline(ESRI.ArcGIS.Client.Geometry.Polyline polyline, bool vertices)
        {
            return InternalPolyline(polyline, vertices, 0.0);
        }

        /// <summary>
        /// Flattens every path into one PolyLine. The input points are changed in place: any point
        /// without a spatial reference is given the polyline's. Every point gets Z set to
        /// initialElevation.
        /// </summary>
        internal static PolyLine InternalPolyline(ESRI.ArcGIS.Client.Geometry.Polyline polyline, bool vertices, double initialElevation)
        {
            PolyLine internalPolyline = new PolyLine();

            foreach (ESRI.ArcGIS.Client.Geometry.PointCollection collection in polyline.Paths)
            {
                int pointIndex = 0;
                foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint in collection)
                {
                    if (mapPoint.SpatialReference == null)
                    {
                        mapPoint.SpatialReference = polyline.SpatialReference;
                    }
                    Point point = InternalPoint(mapPoint);
                    PointType pointType = PointType.Point;

                    if (vertices)
                    {
                        // The index restarts at zero for each path, so each path gets its own
                        // Begin and End. Example: four points give Begin, Vertex, Vertex, End. A
                        // one-point path gets Begin only, because index zero is tested first. A
                        // two-point path gets Begin and End.
                        if (pointIndex == 0)
                        {
                            pointType = PointType.Begin;
                        }
                        else if (pointIndex == (collection.Count - 1))
                        {
                            pointType = PointType.End;
                        }
                        else
                        {
                            pointType = PointType.Vertex;
                        }
                    }

                    point.Type = pointType;
                    point.Z = initialElevation;
                    internalPolyline.AddPoint(point);
                    pointIndex++;
                }
            }

            // The Crs comes from the polyline's own reference, and is WGS84 when the polyline has
            // none.
            internalPolyline.Crs = CoordinateSystem(polyline.SpatialReference);
            return internalPolyline;
        }

        /// <summary>
        /// Flattens all rings into one internal polygon in ring order, so ring boundaries are not
        /// kept. Points lacking a spatial reference are given the polygon's, which changes the
        /// input in place.
        /// </summary>
        internal static Velroren.Production.Gis.Shape.Polygon InternalPolygon(ESRI.ArcGIS.Client.Geometry.Polygon polygon)
        {
            Velroren.Production.Gis.Shape.Polygon internalPolygon = new Velroren.Production.Gis.Shape.Polygon();

            foreach (ESRI.ArcGIS.Client.Geometry.PointCollection collection in polygon.Rings)
            {
                foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint in collection)
                {
                    if (mapPoint.SpatialReference == null)
                    {
                        mapPoint.SpatialReference = polygon.SpatialReference;
                    }
                    internalPolygon.AddPoint(InternalPoint(mapPoint));
                }
            }
            internalPolygon.Crs = CoordinateSystem(polygon.SpatialReference);
            return internalPolygon;
        }

        #endregion

        #region LocalConvert

        /// <summary>
        /// Dispatches each of the four kinds to its callback helper; any other geometry is returned
        /// unchanged.
        /// </summary>
        private static ESRI.ArcGIS.Client.Geometry.Geometry ApplicationConvertGeometry(ConvertDataCallBack convertCallBack, ESRI.ArcGIS.Client.Geometry.Geometry geometry, CoordinateSystem mapCoordinateSystem)
        {
            ESRI.ArcGIS.Client.Geometry.Geometry convertedGeometry = geometry;
            if (geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
            {
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = ApplicationConvertPoint(convertCallBack, geometry as ESRI.ArcGIS.Client.Geometry.MapPoint, mapCoordinateSystem);
                convertedGeometry = mapPoint;
            }
            else if (geometry is ESRI.ArcGIS.Client.Geometry.Polyline)
            {
                ESRI.ArcGIS.Client.Geometry.Polyline mapPolygon = ApplicationConvertPolyline(convertCallBack, geometry as ESRI.ArcGIS.Client.Geometry.Polyline, mapCoordinateSystem);
                convertedGeometry = mapPolygon;
            }
            else if (geometry is ESRI.ArcGIS.Client.Geometry.Polygon)
            {
                ESRI.ArcGIS.Client.Geometry.Polygon mapPolygon = ApplicationConvertPolygon(convertCallBack, geometry as ESRI.ArcGIS.Client.Geometry.Polygon, mapCoordinateSystem);
                convertedGeometry = mapPolygon;
            }
            else if (geometry is ESRI.ArcGIS.Client.Geometry.Envelope)
            {
                ESRI.ArcGIS.Client.Geometry.Envelope envelope = ApplicationConvertEnvelope(convertCallBack, geometry as ESRI.ArcGIS.Client.Geometry.Envelope, mapCoordinateSystem);
                convertedGeometry = envelope;
            }

            return convertedGeometry;
        }

        /// <summary>
        /// Rewraps the MapPoint as an internal point carrying its reference's WKID (WGS84 when it
        /// has none) and converts that point.
        /// </summary>
        private static ESRI.ArcGIS.Client.Geometry.MapPoint ApplicationConvertPoint(ConvertDataCallBack convertCallBack, ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint, CoordinateSystem mapCoordinateSystem)
        {
            Point point = new Point(mapPoint.X, mapPoint.Y, (CoordinateSystem)CoordinateSystem(mapPoint.SpatialReference));
            return ApplicationConvertPoint(convertCallBack, point, mapCoordinateSystem);
        }

        /// <summary>
        /// Converts an internal extent with a single callback call and returns the first result as
        /// an IExtent, or null when it is not one. A null Crs is sent as WGS84.
        /// </summary>
        private static Velroren.Production.Gis.Shape.IExtent ApplicationConvertExtent(ConvertDataCallBack convertCallBack, Velroren.Production.Gis.Shape.IExtent extent, CoordinateSystem mapCoordinateSystem)
        {
            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            shapes.Add(extent);

            ICoordinateSystem fromCrs = extent.Crs;

            if (fromCrs == null)
            {
                fromCrs = new CoordinateSystem(Wgs84Code);
            }

            List<Velroren.Production.Gis.Shape.IShape> convertedShapes = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            Velroren.Production.Gis.Shape.IExtent convertedEnv = convertedShapes[0] as Velroren.Production.Gis.Shape.IExtent;

            return convertedEnv;
        }

        private static ESRI.ArcGIS.Client.Geometry.Envelope ApplicationConvertEnvelope(ConvertDataCallBack convertCallBack, ESRI.ArcGIS.Client.Geometry.Envelope envelope, CoordinateSystem mapCoordinateSystem)
        {
            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            // The envelope becomes an internal extent carrying its WKID-based system, so the
            // callback takes the source system from the envelope itself.
            Velroren.Production.Gis.Shape.IExtent extent = Extent(envelope);
            shapes.Add(extent);

            ICoordinateSystem fromCrs = extent.Crs;

            if (fromCrs == null)
            {
                fromCrs = new CoordinateSystem(Wgs84Code);
            }

            List<Velroren.Production.Gis.Shape.IShape> convertedShapes = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            Velroren.Production.Gis.Shape.IExtent convertedEnv = convertedShapes[0] as Velroren.Production.Gis.Shape.IExtent;
            // Envelope with no map system just copies the converted extent's corners, tagged with
            // the Crs the callback set on it. A missing result or corner gives null.
            ESRI.ArcGIS.Client.Geometry.Envelope esriEnvelope = Envelope(convertedEnv);

            return esriEnvelope;
        }

        private static ESRI.ArcGIS.Client.Geometry.Polygon ApplicationConvertPolygon(ConvertDataCallBack convertCallBack, ESRI.ArcGIS.Client.Geometry.Polygon polygon, CoordinateSystem mapCoordinateSystem)
        {
            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            // Rings are flattened into one internal polygon before the callback runs, so the
            // rebuilt polygon has a single ring.
            Velroren.Production.Gis.Shape.IPolygon intPolygon = InternalPolygon(polygon);
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            shapes.Add(intPolygon);

            ICoordinateSystem fromCrs = intPolygon.Crs;

            if (fromCrs == null)
            {
                fromCrs = new CoordinateSystem(Wgs84Code);
            }
           
            List<Velroren.Production.Gis.Shape.IShape> convertedShapes = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            Velroren.Production.Gis.Shape.Polygon convPolygon = convertedShapes[0] as Velroren.Production.Gis.Shape.Polygon;
            // Polygon called with no map system does not project again; it only copies the
            // converted points into a new ring.
            ESRI.ArcGIS.Client.Geometry.Polygon esriPolygon = GeometryFactory.Polygon(convPolygon);

            return esriPolygon;
        }

        private static ESRI.ArcGIS.Client.Geometry.Polyline ApplicationConvertPolyline(ConvertDataCallBack convertCallBack, ESRI.ArcGIS.Client.Geometry.Polyline polyline, CoordinateSystem mapCoordinateSystem)
        {
            List<Velroren.Production.Gis.Shape.IShape> shapes = new List<IShape>();
            // vertices is false because point types play no part in the conversion.
            Velroren.Production.Gis.Shape.IPolyLine intPolyline = InternalPolyline(polyline, false);
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(mapCoordinateSystem);

            shapes.Add(intPolyline);

            ICoordinateSystem fromCrs = intPolyline.Crs;

            if (fromCrs == null)
            {
                fromCrs = new CoordinateSystem(Wgs84Code);
            }

            List<Velroren.Production.Gis.Shape.IShape> convertedShapes = convertCallBack(shapes, fromCrs, mapCoordinateSystem);
            Velroren.Production.Gis.Shape.PolyLine convPolyline = convertedShapes[0] as Velroren.Production.Gis.Shape.PolyLine;
            // As with polygons, the rebuild uses no map system, so the points are copied into one
            // path without further projection.
            ESRI.ArcGIS.Client.Geometry.Polyline esriPolyline = Polyline(convPolyline);

            return esriPolyline;
        }

        /// <summary>
        /// Projects only between WGS84 (4326) and Web Mercator (102100), and replaces screen-code
        /// envelopes with a world extent. Any other pair of codes, or equal codes, returns the
        /// input untouched. CheckConvert makes null systems count as WGS84.
        /// </summary>
        private static ESRI.ArcGIS.Client.Geometry.Geometry LocalConvert(ESRI.ArcGIS.Client.Geometry.Geometry geometry, ICoordinateSystem geometryCrs, CoordinateSystem mapCoordinateSystem)
        {
            ICoordinateSystem inputCrs = geometryCrs;
            ICoordinateSystem outputCrs = mapCoordinateSystem;

            ICoordinateSystem inputCrs1;
            ICoordinateSystem outputCrs1;
            
            if (CheckConvert(inputCrs, outputCrs, out inputCrs1, out outputCrs1))
            {
                if (inputCrs1.Code == Wgs84Code)
                {
                    if (outputCrs1.Code == WebMercatorCode)
                    {
                        try
                        {
                            // Validate geometry and do conversion
                            geometry = ValidGeometryFromWgs84ToWebMercator(geometry);
                            // FromGeographic runs on the shared WebMercator instance. Example: a
                            // point at latitude 95 has already been set to 89.999, so the
                            // projection never sees the pole itself.
                            geometry = _wm.FromGeographic(geometry);
                        }
                        catch (Exception)
                        {
                            // If projection throws, a point is pushed to the corner of the
                            // fallback extent that matches the signs of its coordinates, and any
                            // other geometry becomes that whole extent. Example: a point at (-20,
                            // 30) maps to (XMin, YMax). A coordinate of exactly zero counts as
                            // negative and goes to the minimum side.
                            ESRI.ArcGIS.Client.Geometry.Envelope envelope = WebMercatorExtent();
                            if (geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                            {
                                ESRI.ArcGIS.Client.Geometry.MapPoint point = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
                                double x = (point.X > 0) ? envelope.XMax : envelope.XMin;
                                double y = (point.Y > 0) ? envelope.YMax : envelope.YMin;
                                geometry = new ESRI.ArcGIS.Client.Geometry.MapPoint(x, y, new ESRI.ArcGIS.Client.Geometry.SpatialReference(WebMercatorCode));
                            }
                            else
                            {
                                geometry = envelope;
                            }
                        }
                        
                    }
                }
                else if (inputCrs1.Code == WebMercatorCode)
                {
                    if (outputCrs1.Code == Wgs84Code)
                    {
                        try
                        {
                            geometry = _wm.ToGeographic(geometry);
                        }
                        catch
                        {
                            // The inverse fallback uses the WGS84 world box the same way. Example:
                            // a point at (1000, -1000) becomes (180, -90).
                            ESRI.ArcGIS.Client.Geometry.Envelope envelope = Wgs84Extent();
                            if (geometry is ESRI.ArcGIS.Client.Geometry.MapPoint)
                            {
                                ESRI.ArcGIS.Client.Geometry.MapPoint point = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
                                double x = (point.X > 0) ? envelope.XMax : envelope.XMin;
                                double y = (point.Y > 0) ? envelope.YMax : envelope.YMin;
                                geometry = new ESRI.ArcGIS.Client.Geometry.MapPoint(x, y, new ESRI.ArcGIS.Client.Geometry.SpatialReference(Wgs84Code));
                            }
                            else
                            {
                                geometry = envelope;
                            }
                        }
                    }
                }
                // Handle the Screen Non Spatial CRS, then the converted geometry will always be wgs84 in webmercator or inverse
                // but will have the extent of the proper system. Do not handle point here, this is an envelope that goes outside 180 wgs84 or its equivalent in web mercator.
                else if (inputCrs1.Code == ScreenNonSpatialCode)
                {
                    if (outputCrs1.Code == Wgs84Code)
                    {
                        // Points and other shapes from the screen code are returned unchanged;
                        // only envelopes are replaced.
                        if (geometry is ESRI.ArcGIS.Client.Geometry.Envelope)
                        {
                            geometry = Wgs84Extent();
                        }
                    }
                    else if (outputCrs1.Code == WebMercatorCode)
                    {
                        if (geometry is ESRI.ArcGIS.Client.Geometry.Envelope)
                        {
                            geometry = WebMercatorExtent();
                        }
                    }
                }

            }

            return geometry;
        }

        // Used for conversion on the map
        internal static ESRI.ArcGIS.Client.Geometry.Envelope Wgs84Extent()
        {
            // Whole-world longitude and latitude box. LocalConvert uses it as the fallback and as
            // the replacement for screen-code envelopes. A new instance is built on each call, so
            // no caller shares it.
            ESRI.ArcGIS.Client.Geometry.Envelope wgs84Envelope = new ESRI.ArcGIS.Client.Geometry.Envelope(-180, -90, 180, 90);
            wgs84Envelope.SpatialReference = new ESRI.ArcGIS.Client.Geometry.SpatialReference(Wgs84Code);
            return wgs84Envelope;
        }

        internal static ESRI.ArcGIS.Client.Geometry.Envelope Wgs84SafeExtent()
        {
            // Box inset to ±170 longitude and ±80 latitude, tagged WGS84. A new instance is built
            // on each call.
            ESRI.ArcGIS.Client.Geometry.Envelope wgs84SafeEnvelope = new ESRI.ArcGIS.Client.Geometry.Envelope(-170, -80, 170, 80);
            wgs84SafeEnvelope.SpatialReference = new ESRI.ArcGIS.Client.Geometry.SpatialReference(Wgs84Code);
            return wgs84SafeEnvelope;
        }

        // Used for conversion on the map
        internal static ESRI.ArcGIS.Client.Geometry.Envelope WebMercatorExtent()
        {
            // This extent is not the valid web mercator envelope, but there's at least to know what it is in case
            // the CRS is not valid. A point will be brought in the closest corner. For an envelope, there's now a choice, and this
            // one is not very safe. Anyway the initial extent will be transformed in wgs84 for the rest of the action.
            ESRI.ArcGIS.Client.Geometry.Envelope webMercatorEnvelope = new ESRI.ArcGIS.Client.Geometry.Envelope(-2.99388552387378E7, -1.9333064690113E7, 2.99388552387378E7, 1.9333064690113E7);
            // Tagged 102100, so the fallback geometry is in the target system of the projection
            // that failed.
            webMercatorEnvelope.SpatialReference = new ESRI.ArcGIS.Client.Geometry.SpatialReference(WebMercatorCode);
            return webMercatorEnvelope;
        }

        // WGS84/Web mercator only, the conversion done by the projection class is not valid for polar extent
        // The Y component are clamped at -90 and +90 degrees
        private static ESRI.ArcGIS.Client.Geometry.Geometry ValidGeometryFromWgs84ToWebMercator(ESRI.ArcGIS.Client.Geometry.Geometry geometry)
        {
            // A point is clamped in place and returned. For an envelope, only the Y of its two
            // corners is clamped, and the values are written back into the same envelope. Other
            // kinds pass through untouched. Example: an envelope from (-10, -95) to (10, 95)
            // becomes (-10, -89.999) to (10, 89.999).
            MapPoint point = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
            ESRI.ArcGIS.Client.Geometry.Envelope envelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;

            if (point != null)
            {
                ValidatePointFromWgs84ToWebMercator(point);
                return point;
            }
            else if (envelope != null)
            {
                MapPoint bottomLeft = new MapPoint(envelope.XMin, envelope.YMin);
                ValidatePointFromWgs84ToWebMercator(bottomLeft);

                envelope.XMin = bottomLeft.X;
                envelope.YMin = bottomLeft.Y;

                MapPoint topRight = new MapPoint(envelope.XMax, envelope.YMax);
                ValidatePointFromWgs84ToWebMercator(topRight);

                envelope.XMax = topRight.X;
                envelope.YMax = topRight.Y;

                return envelope;
            }

            return geometry;
        }

        private static void ValidatePointFromWgs84ToWebMercator(ESRI.ArcGIS.Client.Geometry.MapPoint point)
        {
            // The bounds are inclusive: -90 and 90 themselves move to ±89.999. X is never changed.
            if (point.Y <= -90)
            {
                point.Y = -89.999;
            }
            else if (point.Y >= 90)
            {
                point.Y = 89.999;
            }
        }

        /// <summary>
        /// Substitutes WGS84 for either missing system and reports a conversion only when the codes
        /// differ. The substituted systems come back through the out parameters. Example: null to
        /// 102100 gives true with fromCrs 4326; null to null gives false.
        /// </summary>
        private static bool CheckConvert(ICoordinateSystem inputCrs, ICoordinateSystem outputCrs, out ICoordinateSystem fromCrs, out ICoordinateSystem toCrs)
        {
            fromCrs = inputCrs;
            toCrs = outputCrs;

            bool needConvert = false;
            CoordinateSystem crs = new CoordinateSystem(Wgs84Code);

            if (fromCrs == null)
            {
                fromCrs = crs;
            }

            if (toCrs == null)
            {
                toCrs = crs;
            }

            // don't need to do 
            // if both inputs and outputs are the same system/framework
            needConvert = fromCrs.Code != toCrs.Code;

            return needConvert;
        }
        #endregion

        #region Polyline
        internal static ESRI.ArcGIS.Client.Geometry.Polyline Polyline(PolyLine polyline)
        {
            return Polyline(polyline, null);
        }

        /// <summary>
        /// Builds a single-path polyline from every point, each converted to mapCoordinateSystem
        /// through Point. The polyline is tagged with that system's reference. A null system gives
        /// the WGS84 reference from SpatialReference, while the points keep their own references.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.Polyline Polyline(PolyLine polyline, CoordinateSystem mapCoordinateSystem)
        {
            ESRI.ArcGIS.Client.Geometry.Polyline esriPolyline = new ESRI.ArcGIS.Client.Geometry.Polyline();

            // generate the set of coordinates to make the polyline
            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ICoordinateSystem fromCrs = polyline.Crs;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(fromCrs);

            IPointCollection points = polyline.GetPoints();
            ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
            points.Reset();
            foreach (Point point in points)
            {
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = Point(point, mapCoordinateSystem);
                pointCollection.Add(mapPoint);
            }

            esriPolyline.Paths.Add(pointCollection);
            esriPolyline.SpatialReference = SpatialReference(mapCoordinateSystem);

            return esriPolyline;
        }

        // Used to generate as polyline to connect the points that are not in the order they appear on the screen
        internal static ESRI.ArcGIS.Client.Geometry.Polyline PolylineNoDuplicate(ESRI.ArcGIS.Client.Geometry.Polyline polyline)
        {
            // Drops only consecutive points with exactly equal X and Y, path by path. The kept
            // MapPoint objects are the same instances as in the input. Example: A, A, B, A becomes
            // A, B, A.
            ESRI.ArcGIS.Client.Geometry.Polyline newPolyline = new ESRI.ArcGIS.Client.Geometry.Polyline();
            foreach (ESRI.ArcGIS.Client.Geometry.PointCollection collection in polyline.Paths)
            {
                ESRI.ArcGIS.Client.Geometry.PointCollection newCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                ESRI.ArcGIS.Client.Geometry.MapPoint lastMapPoint = null;
                foreach (ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint in collection)
                {
                    bool addPoint = true;

                    // check to see if the last point is different with the current one
                    if (lastMapPoint == null)
                    {
                        lastMapPoint = mapPoint;
                    }
                    else if (lastMapPoint.X == mapPoint.X && lastMapPoint.Y == mapPoint.Y)
                    {
                        addPoint = false;
                    }
                    else
                    {
                        lastMapPoint = mapPoint;
                    }

                    if (addPoint)
                    {
                        newCollection.Add(mapPoint);
                    }
                }

                newPolyline.Paths.Add(newCollection);
            }
            newPolyline.SpatialReference = polyline.SpatialReference;

            return newPolyline;
        }

        // Used to create a polyline from a Pline
        internal static ESRI.ArcGIS.Client.Geometry.Polyline PolylineVertices(PolyLine polyline, CoordinateSystem mapCoordinateSystem, out List<Velroren.Production.Gis.Shape.Point> vertices, out bool hasStandardPoint, out bool hasVertex)
        {
            // Points typed Begin, End, Vertex and Point go into the path. Standard points are left
            // out of the path but set hasStandardPoint. Every input point, whatever its type, is
            // returned unconverted and in order in vertices. Example: Begin, Standard, Vertex, End
            // gives a three-point path, hasStandardPoint and hasVertex both true, and four
            // vertices.
            hasStandardPoint = false;
            hasVertex = false;

            ConvertDataCallBack convertCallBack = MapGlobalSingleton.Instance.ConvertDelegate;
            ICoordinateSystem fromCrs = polyline.Crs;
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = SpatialReference(fromCrs);

            vertices = new List<Velroren.Production.Gis.Shape.Point>();
            ESRI.ArcGIS.Client.Geometry.Polyline esriPolyline = new ESRI.ArcGIS.Client.Geometry.Polyline();

            IPointCollection points = polyline.GetPoints();
            ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
            points.Reset();
            foreach (Point point in points)
            {
                // Conversion runs for every point, including those that are then left out of the
                // path.
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = Point(point, mapCoordinateSystem);
                if (point.Type == PointType.Begin || point.Type == PointType.End || point.Type == PointType.Vertex ||point.Type == Data.PointType.Point)
                {
                    pointCollection.Add(mapPoint);
                    if (point.Type == PointType.Vertex)
                    {
                        hasVertex = true;
                    }
                }
                else if (point.Type == Data.PointType.Standard)
                {
                    hasStandardPoint = true;
                }

                vertices.Add(point);
            }

            esriPolyline.Paths.Add(pointCollection);
            esriPolyline.SpatialReference = SpatialReference(mapCoordinateSystem);

            return esriPolyline;
        }

        /// <summary>
        /// Each input polyline becomes its own path, in input order. An empty list gives a polyline
        /// with no paths, still tagged with the map reference.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.Polyline Polyline(List<PolyLine> polylines, CoordinateSystem mapCoordinateSystem)
        {
            ESRI.ArcGIS.Client.Geometry.Polyline esriPolyline = new ESRI.ArcGIS.Client.Geometry.Polyline();

            // generate the set of coordinates to make the polyline
            foreach (PolyLine polyline in polylines)
            {
                IPointCollection points = polyline.GetPoints();
                ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                points.Reset();
                foreach (Point point in points)
                {
                    ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = Point(point, mapCoordinateSystem);
                    pointCollection.Add(mapPoint);
                }

                esriPolyline.Paths.Add(pointCollection);
            }
            esriPolyline.SpatialReference = SpatialReference(mapCoordinateSystem);

            return esriPolyline;
        }
        #endregion

        #region Polygon
        internal static ESRI.ArcGIS.Client.Geometry.Polygon Polygon(Velroren.Production.Gis.Shape.Polygon polygon)
        {
            return Polygon(polygon, null);
        }

        /// <summary>
        /// Builds a single ring from all points in order. No closing point is added, so whether the
        /// ring is closed depends on the input points.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.Polygon Polygon(Velroren.Production.Gis.Shape.Polygon polygon, CoordinateSystem mapCoordinateSystem)
        {
            ESRI.ArcGIS.Client.Geometry.Polygon esriPolygon = new ESRI.ArcGIS.Client.Geometry.Polygon();

            // generate the set of coordinates to make the polygon
            IPointCollection points = polygon.GetPoints();
            ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
            points.Reset();
            foreach (Point point in points)
            {
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = Point(point, mapCoordinateSystem);
                pointCollection.Add(mapPoint);
            }
            
            esriPolygon.SpatialReference = SpatialReference(mapCoordinateSystem);
            esriPolygon.Rings.Add(pointCollection);

            return esriPolygon;
        }

        /// <summary>
        /// Each polygon becomes one ring, in input order, and all rings share the map system's
        /// reference.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.Polygon Polygon(List<Velroren.Production.Gis.Shape.Polygon> polygons, CoordinateSystem mapCoordinateSystem)
        {
            ESRI.ArcGIS.Client.Geometry.Polygon esriPolygon = new ESRI.ArcGIS.Client.Geometry.Polygon();

            // generate the set of coordinates to make the polygon
            foreach (Velroren.Production.Gis.Shape.Polygon polygon in polygons)
            {
                IPointCollection points = polygon.GetPoints();
                ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                points.Reset();
                foreach (Point point in points)
                {
                    ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = Point(point, mapCoordinateSystem);
                    pointCollection.Add(mapPoint);
                }

                esriPolygon.Rings.Add(pointCollection);
            }
            esriPolygon.SpatialReference = SpatialReference(mapCoordinateSystem);
            
            return esriPolygon;
        }
        #endregion

        /// <summary>
        /// A reference already cached in crs.Custom takes precedence over Code and Wkt, so changing
        /// those later has no effect on this result. A Custom value that is not a SpatialReference
        /// gives null.
        /// </summary>
        public static ESRI.ArcGIS.Client.Geometry.SpatialReference SpatialReference(ICoordinateSystem crs)
        {
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = new ESRI.ArcGIS.Client.Geometry.SpatialReference();
            if(crs != null && crs.Custom != null)
            {
                spatialReference = crs.Custom as ESRI.ArcGIS.Client.Geometry.SpatialReference;
                return spatialReference;
            }

            int code = -1;
            string wkt = null;

            if (crs == null)
            {
                code = Wgs84Code;
            }
            else
            {
                code = crs.Code;
                wkt = crs.Wkt;
            }

            // Positive codes and the screen code are resolved by MapUtilities. A non-positive code
            // with well-known text falls back to WGS84. Otherwise the empty reference created
            // above is returned. Example: Code 0 with Wkt set gives the 4326 reference.
            if (code > 0 || code == Data.CoordinateSystem.SCREENCODE)
            {
                spatialReference = MapUtilities.GetSpatialReferenceFromCode(code);
            }
            else if (wkt != null)
            {
                code = Wgs84Code;
                spatialReference = MapUtilities.GetSpatialReferenceFromCode(code);
            }

            if (crs != null)
            {
                // The result is cached on the system even when it is the empty default, so later
                // calls return it directly.
                crs.Custom = spatialReference;
            }

            return spatialReference;
        }

        /// <summary>
        /// Builds a system from the reference's WKID, with Id set to the code as text; for example,
        /// WKID 102100 gives Id "102100". A null reference gives the WGS84 system from GetWgs84.
        /// </summary>
        internal static CoordinateSystem CoordinateSystem(ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference)
        {
            CoordinateSystem crs = null;

            // If null, create default wgs84
            if (spatialReference != null)
            {
                int code = spatialReference.WKID;
                crs = new CoordinateSystem(code);
                crs.Id = Convert.ToString(code);
            }
            else
            {
                crs = Data.CoordinateSystem.GetWgs84();
            }

            return crs;
        }

        /// <summary>
        /// Copies the envelope's bounds and its WKID-based system into a new Extent; null gives
        /// null.
        /// </summary>
        internal static IExtent Extent(ESRI.ArcGIS.Client.Geometry.Envelope envelope)
        {
            if (envelope == null)
            {
                return null;
            }

            Velroren.Production.Gis.Shape.Extent newEnv = new Velroren.Production.Gis.Shape.Extent();
            ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = envelope.SpatialReference;
            CoordinateSystem crs = CoordinateSystem(spatialReference);

            double minx = envelope.XMin;
            double miny = envelope.YMin;
            double maxx = envelope.XMax;
            double maxy = envelope.YMax;
            Velroren.Production.Gis.Shape.Extent newExt = new Velroren.Production.Gis.Shape.Extent(crs, minx, miny, maxx, maxy);

            return newExt;
        }

        /// <summary>
        /// Builds a square pick area of size pixels around a point by working in screen space. The
        /// point is placed on the map and moved to the screen, offset by half the size in each
        /// direction, and each corner is mapped back. The shape must be a Point or null; any other
        /// type makes the cast throw.
        /// </summary>
        internal static ESRI.ArcGIS.Client.Geometry.Polygon GetBoundary2(ESRI.ArcGIS.Client.Map map, Velroren.Production.Gis.Shape.IShape shape, double size)
        {
            ESRI.ArcGIS.Client.Geometry.Polygon boundary = null;
            Velroren.Production.Gis.Shape.Point point = (Velroren.Production.Gis.Shape.Point)shape;

            if (point != null)
            {
                ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = map.SpatialReference;
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint1 = GeometryFactory.Point(point, CoordinateSystem(spatialReference));
                System.Windows.Point mapPoint2 = map.MapToScreen(mapPoint1);

                // Example: size 10 offsets each corner by 5 pixels. WPF screen Y grows downward,
                // so the first corner is the top-left one on screen.
                double half = size / 2;
                System.Windows.Point p1 = new System.Windows.Point(mapPoint2.X - half, mapPoint2.Y - half);
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint3 = map.ScreenToMap(p1);
                System.Windows.Point p2 = new System.Windows.Point(mapPoint2.X + half, mapPoint2.Y - half);
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint4 = map.ScreenToMap(p2);
                System.Windows.Point p3 = new System.Windows.Point(mapPoint2.X + half, mapPoint2.Y + half);
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint5 = map.ScreenToMap(p3);
                System.Windows.Point p4 = new System.Windows.Point(mapPoint2.X - half, mapPoint2.Y + half);
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint6 = map.ScreenToMap(p4);

                double left = mapPoint3.X;
                double right = mapPoint5.X;
                double top = mapPoint3.Y;
                double bottom = mapPoint5.Y;
              
                boundary = new ESRI.ArcGIS.Client.Geometry.Polygon();
                ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                pointCollection.Add(mapPoint3);
                pointCollection.Add(mapPoint4);
                pointCollection.Add(mapPoint5);
                pointCollection.Add(mapPoint6);
                // Repeating the first corner closes the ring.
                pointCollection.Add(mapPoint3);
                boundary.Rings.Add(pointCollection);
                boundary.SpatialReference = spatialReference;
              }

            return boundary;
        }

        /// <summary>
        /// Builds the same kind of square as GetBoundary2, but computes it in map units from
        /// map.Resolution, the map units per screen pixel, with no round trip through the screen. A
        /// shape that is not a Point makes the cast throw.
        /// </summary>
        public static ESRI.ArcGIS.Client.Geometry.Polygon GetBoundary(ESRI.ArcGIS.Client.Map map, Velroren.Production.Gis.Shape.IShape shape, double size)
        {
            ESRI.ArcGIS.Client.Geometry.Polygon boundary = null;           
            Velroren.Production.Gis.Shape.Point point = (Velroren.Production.Gis.Shape.Point)shape;

            if (point != null)
            {
                ESRI.ArcGIS.Client.Geometry.SpatialReference spatialReference = map.SpatialReference;
                ESRI.ArcGIS.Client.Geometry.MapPoint mapPoint = GeometryFactory.Point(point, CoordinateSystem(spatialReference));
                double mapWidth = map.Resolution;
                double mapHeight = map.Resolution;
                double half = size / 2;

                // Example: size 10 and Resolution 2 give half 5 and an offset of 10 map units,
                // which is a 20-unit square centred on the point.
                double sizex = half * mapWidth;
                double sizey = half * mapHeight;

                // Corners go min-min, max-min, max-max, min-max, then back to the first to close
                // the ring.
                ESRI.ArcGIS.Client.Geometry.MapPoint point1 = new ESRI.ArcGIS.Client.Geometry.MapPoint(mapPoint.X - sizex, mapPoint.Y - sizey);
                point1.SpatialReference = spatialReference;
                ESRI.ArcGIS.Client.Geometry.MapPoint point2 = new ESRI.ArcGIS.Client.Geometry.MapPoint(mapPoint.X + sizex, mapPoint.Y - sizey);
                point2.SpatialReference = spatialReference;
                ESRI.ArcGIS.Client.Geometry.MapPoint point3 = new ESRI.ArcGIS.Client.Geometry.MapPoint(mapPoint.X + sizex, mapPoint.Y + sizey);
                point3.SpatialReference = spatialReference;
                ESRI.ArcGIS.Client.Geometry.MapPoint point4 = new ESRI.ArcGIS.Client.Geometry.MapPoint(mapPoint.X - sizex, mapPoint.Y + sizey);
                point4.SpatialReference = spatialReference;

                double left = point1.X;
                double right= point3.X;
                double top = point1.Y;
                double bottom = point3.Y;
  
                boundary = new ESRI.ArcGIS.Client.Geometry.Polygon();
                ESRI.ArcGIS.Client.Geometry.PointCollection pointCollection = new ESRI.ArcGIS.Client.Geometry.PointCollection();
                pointCollection.Add(point1);
                pointCollection.Add(point2);
                pointCollection.Add(point3);
                pointCollection.Add(point4);
                pointCollection.Add(point1);
                boundary.Rings.Add(pointCollection);
                boundary.SpatialReference = spatialReference;
            }

            return boundary;
        }

        /// <summary>
        /// Moves the geometry in place by the given deltas. Other kinds, such as MultiPoint, and
        /// null are left unchanged. Example: an envelope spanning X 0 to 10, shifted by 5, spans 5
        /// to 15.
        /// </summary>
        internal static void Shift(ESRI.ArcGIS.Client.Geometry.Geometry geometry, double deltax, double deltay)
        {
            ESRI.ArcGIS.Client.Geometry.MapPoint point = geometry as ESRI.ArcGIS.Client.Geometry.MapPoint;
            ESRI.ArcGIS.Client.Geometry.Polyline polyline = geometry as ESRI.ArcGIS.Client.Geometry.Polyline;
            ESRI.ArcGIS.Client.Geometry.Envelope envelope = geometry as ESRI.ArcGIS.Client.Geometry.Envelope;
            ESRI.ArcGIS.Client.Geometry.Polygon polygon = geometry as ESRI.ArcGIS.Client.Geometry.Polygon;

            if (point != null)
            {
                point.X += deltax;
                point.Y += deltay;
            }
            else if (polyline != null)
            {
                foreach (ESRI.ArcGIS.Client.Geometry.PointCollection collection in polyline.Paths)
                {
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint testPoint in collection)
                    {
                        testPoint.X += deltax;
                        testPoint.Y += deltay;
                    }
                }
            }
            else if (polygon != null)
            {
                foreach (ESRI.ArcGIS.Client.Geometry.PointCollection collection in polygon.Rings)
                {
                    foreach (ESRI.ArcGIS.Client.Geometry.MapPoint testPoint in collection)
                    {
                        testPoint.X += deltax;
                        testPoint.Y += deltay;
                    }
                }
            }
            else if (envelope != null)
            {
                envelope.XMin += deltax;
                envelope.XMax += deltax;
                envelope.YMin += deltay;
                envelope.YMax += deltay;
            }
        }

        // check if the container we are looking has the envelope in it
        // use within and intersect in the future to handle the case where the
        // envelope does not contain the point but touches the container
        internal static bool Contains(ESRI.ArcGIS.Client.Geometry.Envelope container, ESRI.ArcGIS.Client.Geometry.Envelope envelope)
        {
            // Edges count as inside, because only strict overshoots clear the result. A null
            // envelope gives true; a null container with a non-null envelope throws. Example: with
            // a container of 0..10, an envelope of 2..10 gives true and 2..11 gives false.
            bool result = true;

            if (envelope != null)
            {
                if (envelope.XMin < container.XMin) result = false;
                if (envelope.XMax > container.XMax) result = false;
                if (envelope.YMin < container.YMin) result = false;
                if (envelope.YMax > container.YMax) result = false;
            }

            return result;
        }

        /// <summary>
        /// Shared projection engine for LocalConvert; the same static instance serves every call.
        /// </summary>
        static WebMercator _wm = new WebMercator();
    }
}
