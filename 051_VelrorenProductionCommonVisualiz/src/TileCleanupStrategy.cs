using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// This strategy checks if all the is seen tiles are present at the 
  /// best LOD. When this is true, it removes all the tiles that are at
  /// another LOD than the best.
  /// This is a convention not an enforcement.
  /// </summary>
  internal class TileCleanupStrategy : ITileCleanupStrategy
  {
    /// <summary>
    /// Wait 5 seconds before base-map cleanup just to give time at users
    /// to pinpoint their pan/zoom.
    /// </summary>
    public Task GetCleanupWait()
    {
      return Task.Delay(System.TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// A tile is removed when it lies outside the visible area. Tiles that are visible but at
    /// another level are only removed once every request for the best level is already cached, so
    /// the view never goes blank while it refills.
    /// </summary>
    public IEnumerable<ICachedTile> FindTilesToRemove(IVisibleTileRegion visibleRegion, ITileRepository repository)
    {
      // Copied to a list because both queries below enumerate it, and the repository may change
      // while results are being consumed.
      var tiles = repository.GetTiles().ToList();
      var notSeenInCurrentView = tiles.Where(tile => visibleRegion.IntersectsVisibleArea(tile) == false);
      var seenButNotBestLod = Enumerable.Empty<ICachedTile>();

      if (HasAllTilesForBestLod(visibleRegion, tiles))
      {
        seenButNotBestLod = tiles.Where(tile => visibleRegion.IntersectsVisibleLayers(tile.Request) == false);
      }

      // Union drops duplicates, so a tile that matches both rules is removed only once.
      return notSeenInCurrentView.Union(seenButNotBestLod);
    }

    private static bool HasAllTilesForBestLod(IVisibleTileRegion visibleRegion, IEnumerable<ICachedTile> tiles)
    {
      // Requests are compared by equality, so a cached tile counts only when its row, column and
      // layer all match.
      var requests = visibleRegion.GetRegionRequests().ToImmutableHashSet();
      return requests.IsSubsetOf(tiles.Select(t => t.Request));
    }
  }
}
