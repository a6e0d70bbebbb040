/*
 * Supplies a url, token and canvas style; the tile fetcher calls it once per tile.
 */
namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    public interface IArcGisTileServerInfoQuerier
    {
        ArcGisServerInfo Query();
    }
}
