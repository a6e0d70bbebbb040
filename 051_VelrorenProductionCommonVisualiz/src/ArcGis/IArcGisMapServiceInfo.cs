/*
 * Narrow read-only view of the parsed service description, limited to the three parts
 * ArcGisServerConfiguration uses.
 */
namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    internal interface IArcGisMapServiceInfo
    {
        ArcGisMapServiceSpatialReference SpatialReference { get; }
        ArcGisMapServiceExtent FullExtent { get; }
        ArcGisMapServiceTileInfo TileInfo { get; }
    }
}
