/*
 * Carries what a TileServiceWorker takes at start: the fetcher that gets each tile's image, and
 * the factory that wraps an image or an exception into a response.
 */
namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal sealed class TileServiceWorkerInitialization
    {
        public readonly ITileFetcher TileFetcher;
        public readonly ITileResponseFactory TileResponseFactory;

        public TileServiceWorkerInitialization(ITileFetcher tileFetcher, ITileResponseFactory tileResponseFactory)
        {
            TileFetcher = tileFetcher;
            TileResponseFactory = tileResponseFactory;
        }
    }
}
