using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Encapsulates the cache cleanup logic.
    /// </summary>
    internal interface ITileCleanupStrategy
    {
        /// <summary>
        /// Gets a task that completes when the <see cref="FindTilesToRemove"/> method should be invoked again.
        /// </summary>
        Task GetCleanupWait();

        /// <summary>
        /// Determines which cached tiles are unnecessary to be kept.
        /// </summary>
        /// <param name="visibleRegion">The current visible tile region. Used to determine which tiles are not needed.</param>
        /// <param name="repository">The repository containing the cached tiles.</param>
        /// <returns>The set of tiles that should be removed.</returns>
        IEnumerable<ICachedTile> FindTilesToRemove(IVisibleTileRegion visibleRegion, ITileRepository repository);
    }
}
