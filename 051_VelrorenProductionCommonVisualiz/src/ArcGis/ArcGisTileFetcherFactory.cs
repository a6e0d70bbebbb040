/*
 * Produces ArcGisTileFetcher instances that share the querier, image factory, host id and reporter
 * given at construction.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    ///     Factory for ArcGIS Tile Fetchers.
    /// </summary>
    internal sealed class ArcGisTileFetcherFactory : ITileFetcherFactory
    {
        internal readonly IImageFactory ImageFactory;
        internal readonly IArcGisTileServerInfoQuerier ServerInfoQuerier;
        private readonly IWebRequestExceptionReporter _exceptionReporter;
        /// <summary>
        /// This host id is passed to every fetcher, so reported exceptions can be tied to this tile
        /// host.
        /// </summary>
        private readonly Id _id;

        public ArcGisTileFetcherFactory(IArcGisTileServerInfoQuerier serverInfoQuerier, IImageFactory imageFactory, Id id, IWebRequestExceptionReporter exceptionReporter)
        {
            ServerInfoQuerier = serverInfoQuerier;
            ImageFactory = imageFactory;
            _id = id;
            _exceptionReporter = exceptionReporter;
        }

        public ITileFetcher Create()
        {
            // Each fetcher gets its own new WebRequestStrategy, while the other dependencies are
            // the same objects for all fetchers.
            return new ArcGisTileFetcher(ServerInfoQuerier, ImageFactory, new WebRequestStrategy(), _id, _exceptionReporter);
        }
    }
}
