/*
 * Creates a tile from a cache entry within a transaction and returns its id; it also looks tiles
 * up by id.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal interface ITileFactory
    {
        Id CreateTile(ITransactionContext ctxt, ICachedTile tile);
        ITile LookupTile(ITransactionContext ctxt, Id id);
    }
}
