/*
 * Bridges cached tiles and model tiles inside a transaction. CreateTile builds a model Tile from a
 * cached tile's image, bounds, layer and root, and returns its new Id. LookupTile wraps an
 * existing Id again.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Tile = Velroren.Production.Common.Visualization.Model.Tile;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Public Implementation of tile factory.
  /// </summary>
  internal class TileFactory : ITileFactory
  {
    Id ITileFactory.CreateTile(ITransactionContext ctxt, ICachedTile cachedTile)
    {
      return new Tile(ctxt, cachedTile.Image, cachedTile.Bounds, cachedTile.Request.Layer, cachedTile.Root).Id;
    }

    ITile ITileFactory.LookupTile(ITransactionContext ctxt, Id id)
    {
      return new Tile(ctxt, id);
    }

  }
}
