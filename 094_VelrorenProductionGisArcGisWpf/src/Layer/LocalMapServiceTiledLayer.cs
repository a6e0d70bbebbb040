using System;
using System.IO;
using ESRI.ArcGIS.Client;
using Velroren.Production.Gis.ArcGisWpf.Shape;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Layer
{
    /// <summary>
    /// A tiled base map read from a local tile cache folder (its "_alllayers" tree) instead of a
    /// map server. It initializes when the folder exists.
    /// </summary>
    public class LocalMapServiceTiledLayer : TiledMapServiceLayer
    {
        private readonly IMap _map;
        private readonly MapServiceSet _mapServiceSet;

        public LocalMapServiceTiledLayer()
        {
        }

        public LocalMapServiceTiledLayer(IMap map, ICoordinateSystem crs, string baseUrl, MapServiceSet mapServiceSet, string id)
        {
            _map = map;
            _mapServiceSet = mapServiceSet;
            BaseUrl = baseUrl;
            ID = id;
            SpatialReference = GeometryFactory.SpatialReference(crs);
            FullExtent = crs.Code == CoordinateSystem.WEBMERCATOR ? GeometryFactory.WebMercatorExtent() : GeometryFactory.Wgs84Extent();
        }

        public string BaseUrl { get; private set; }

        public override void Initialize()
        {
            if (BaseUrl != null && Directory.Exists(BaseUrl))
                base.Initialize();
            else
                FailInitialization(new DirectoryNotFoundException("The tile cache " + BaseUrl + " does not exist."));
        }

        /// <summary>
        /// Shows the cache's name at the center of its extent, as the marker that stands for the
        /// cache when the map is zoomed out.
        /// </summary>
        public void AddIconifier()
        {
            GraphicLayer annotationLayer = (_map as Map.Map) == null ? null : (_map as Map.Map).AnnotationLayer;
            if (annotationLayer == null || FullExtent == null)
                return;
            Gis.Shape.GraphicShape graphicShape = new Gis.Shape.GraphicShape();
            ESRI.ArcGIS.Client.Geometry.MapPoint center = FullExtent.GetCenter();
            graphicShape.Shape = new Gis.Shape.Point(center.X, center.Y, GeometryFactory.CoordinateSystem(SpatialReference)) { Id = ID + Data.LayerFieldName.ICONIFIER, Name = _mapServiceSet == null ? ID : _mapServiceSet.Id };
            graphicShape.Symbol = new Gis.Symbol.PointSymbol { Size = 10, Color = System.Drawing.Color.Gray };
            annotationLayer.AddGraphic(graphicShape);
        }
    }
}
