/*
 * Cache of tiles: tiles are added one at a time, removed in batches, and can be listed either as
 * tiles or as tile requests.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Represents a cache of tiles.
    /// </summary>
    internal interface ITileRepository
    {
        void Add(ICachedTile tile);
        void Remove(IEnumerable<ICachedTile> requests);
        IEnumerable<TileRequest> GetTileRequests();
        IEnumerable<ICachedTile> GetTiles();
    }
}
