/*
 * The visible area as tile indices on one layer. It can test whether a request's layer or a cached
 * tile's area is visible, and it lists the requests that cover the region.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Represents the visiible region in tile index.
    /// </summary>
    internal interface IVisibleTileRegion
    {
        int Top { get; }
        int Bottom { get; }
        int Left { get; }
        int Right { get; }
        int Layer { get; }

        bool IntersectsVisibleLayers(TileRequest request);
        bool IntersectsVisibleArea(ICachedTile tile);

        IEnumerable<TileRequest> GetRegionRequests();
    }
}
