/*
 * Reduces a map service's full extent and tile scheme to the four values the tiling math needs:
 * the extent's centre, the extent's size, a tile's size in pixels and the tile grid's origin. All
 * four are set once in the constructor and are read-only afterwards.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    internal sealed class ArcGisInfo : IArcGisInfo
    {
        public Coordinates2D<EsriMetersCT> Origin { get; private set; }
        public Coordinates2D<EsriMetersCT> Dimensions { get; private set; }
        public Coordinates2D<ScreenCT> TilePixelDimensions { get; private set; }
        public Coordinates2D<EsriMetersCT> TilingOrigin { get; private set; }

        public ArcGisInfo(IArcGisMapServiceInfo serviceInfo)
            : this(serviceInfo.FullExtent, serviceInfo.TileInfo)
        {
        }

        internal ArcGisInfo(ArcGisMapServiceExtent fullExtent, ArcGisMapServiceTileInfo tileInfo)
        {
            var serviceExtent = new Bounds<Coordinates2D<EsriMetersCT>>(
                new Coordinates2D<EsriMetersCT>(
                    fullExtent.XMin,
                    fullExtent.YMin),
                new Coordinates2D<EsriMetersCT>(
                    fullExtent.XMax,
                    fullExtent.YMax)
            );
            // Centre of the extent: for xmin -10 and xmax 30 this gives x = 10, and the next line
            // gives a width of 40.
            Origin = (serviceExtent.Min + serviceExtent.Max)/2.0;
            Dimensions = serviceExtent.Max - serviceExtent.Min;
            // Columns and Rows are taken as a tile's width and height in pixels, since the layer
            // factory multiplies them by meters per pixel.
            TilePixelDimensions = new Coordinates2D<ScreenCT>((double)tileInfo.Columns, (double)tileInfo.Rows);
            TilingOrigin = new Coordinates2D<EsriMetersCT>(tileInfo.Origin.X, tileInfo.Origin.Y);
        }
    }
}
