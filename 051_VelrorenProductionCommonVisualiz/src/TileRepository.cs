/*
 * Keeps cached tiles keyed by their request and mirrors each addition and removal as a model
 * change inside its own transaction. Add ignores null and any request already present, so the
 * first tile stored for a request stays.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Tile = Velroren.Production.Common.Visualization.Model.Tile;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  internal class TileRepository : ITileRepository
  {
    public readonly IModel Model;
    public readonly ITileFactory TileFactory;
    public readonly IDictionary<TileRequest, ICachedTile> TilesByRequest;

    public TileRepository(IModel model, ITileFactory factory, IDictionary<TileRequest, ICachedTile> dictionary)
    {
      Model = model;
      TileFactory = factory;
      TilesByRequest = dictionary;
    }

    void ITileRepository.Add(ICachedTile tile)
    {
      if (tile == null)
        return;

      if (TilesByRequest.ContainsKey(tile.Request))
        return;

      using (var tx = Model.CreateTransaction())
      {
        // The model tile's Id is stored on the cached tile so that Remove can look up the same
        // model object later.
        tile.Id = TileFactory.CreateTile(tx, tile);
        TilesByRequest.Add(tile.Request, tile);
        tx.CommitAsync();
      }
    }

    void ITileRepository.Remove(IEnumerable<ICachedTile> tiles)
    {
      using (var tx = Model.CreateTransaction())
      {
        // Copying the input first keeps the loop working when the caller passes GetTiles() itself,
        // a live view of the dictionary this loop edits.
        foreach (var cachedTile in tiles.ToList())
        {
          ITile vob = TileFactory.LookupTile(tx, cachedTile.Id);
          vob.Delete();

          TilesByRequest.Remove(cachedTile.Request);
        }
        tx.CommitAsync();
      }
    }

    IEnumerable<TileRequest> ITileRepository.GetTileRequests()
    {
      return TilesByRequest.Keys;
    }

    public IEnumerable<ICachedTile> GetTiles()
    {
      return TilesByRequest.Values;
    }
  }
}
