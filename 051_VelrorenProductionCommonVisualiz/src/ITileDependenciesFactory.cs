/*
 * Factory contract for the parts of the tile pipeline: service, view, request and response
 * strategies, repository and cleanup strategy. The service and view are built through constructor
 * delegates that the caller supplies, so the caller chooses the concrete type.
 */
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal delegate ITileView TileViewConstructor();
    internal delegate ITileService TileServiceConstructor(TileServiceInitialization init);

    /// <summary>
    /// The factory for generating the tile service dependencies.
    /// </summary>
    internal interface ITileDependenciesFactory
    {
        ITileService CreateTileService(TileServiceConstructor constructor);
        ITileView CreateTileView(TileViewConstructor constructor);
        ITileRequestStrategy CreateRequestStrategy();
        ITileResponseStrategy CreateResponseStrategy();
        ITileRepository CreateRepository();
        ITileCleanupStrategy CreateCleanupStrategy();
    }
}
