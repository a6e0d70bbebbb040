/*
 * Turns visible model bounds into a tile-index region and produces the tile requests for that
 * region given the repository. It also reports whether a given set of model bounds can be served.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Encapsulates the strategy of requesting tiles.
    /// </summary>
    internal interface ITileRequestStrategy
    {
        IVisibleTileRegion ConvertVisibleRegion(VisibleBounds visibleBounds);
        IImmutableList<TileRequest> GenerateRequests(IVisibleTileRegion viewport, ITileRepository repository);
        bool SupportRegion(IBounds<Coordinates2D<ModelCT>> bounds);
    }
}
