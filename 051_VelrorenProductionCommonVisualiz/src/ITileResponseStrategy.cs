/*
 * Turns a successful response into a cache entry for the current visible region.
 */
namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal interface ITileResponseStrategy
    {
        ICachedTile GenerateTile(ISuccessfulResponse response, IVisibleTileRegion visibleRegion);
    }
}
