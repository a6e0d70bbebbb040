namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    ///   A class providing methods for the creation of tile service workers.
    /// </summary>
    internal class TileServiceWorkerFactory : ITileServiceWorkerFactory
    {
        /// <summary>
        /// Create does not check this cap. The limit reaches callers only through MaxWorkerCount.
        /// </summary>
        internal const int MaxNumberOfWorkers = 12;

        internal readonly ITileFetcherFactory TileFetcherFactory;
        internal readonly ITileResponseFactory TileResponseFactory;

        private readonly NumberDispenser _idDispenser;

        #region properties

        /// <inheritdoc cref="ITileServiceWorkerFactory.MaxWorkerCount"/>
        public int MaxWorkerCount
        {
            get { return MaxNumberOfWorkers; }
        }

        #endregion properties

        /// <summary>
        ///   Initializes a new instance of the <see cref="TileServiceWorkerFactory "/> class
        ///   with the specified fetcher factory.
        /// </summary>
        /// <param name="fetcherFactory">
        ///   An <see cref="ITileFetcherFactory"/> to use for fetching tiles.
        /// </param>
        public TileServiceWorkerFactory(ITileFetcherFactory fetcherFactory)
            : this(fetcherFactory, new TileResponseFactory())
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="TileServiceWorkerFactory "/> class
        ///   with the specified fetcher factory and response factory.
        /// </summary>
        /// <param name="fetcherFactory">
        ///   An <see cref="ITileFetcherFactory"/> to use for fetching tiles.
        /// </param>
        /// <param name="responseFactory">
        ///   An <see cref="ITileResponseFactory"/> to use for tile response creation.
        /// </param>
        internal TileServiceWorkerFactory(
            ITileFetcherFactory fetcherFactory,
            ITileResponseFactory responseFactory)
        {
            this.TileFetcherFactory = fetcherFactory;
            this.TileResponseFactory = responseFactory;
            // Each factory has its own dispenser, so worker names are unique only among workers
            // from this instance.
            _idDispenser = new NumberDispenser();
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is callable only through
        /// ITileServiceWorkerFactory. Every worker gets a new fetcher, but all of them share one
        /// response factory.
        /// </summary>
        ITileServiceWorker ITileServiceWorkerFactory.Create(TileServiceWorkerFactoryCallback constructor)
        {
            var tileServiceInitialization =
                new TileServiceWorkerInitialization(this.TileFetcherFactory.Create(), this.TileResponseFactory);
            var name = string.Format("TileServiceWorker_{0}", _idDispenser.GetNextNumber());
            // The callback builds the worker itself. This factory only supplies the name and the
            // initialization.
            return constructor(name, tileServiceInitialization);
        }
    }
}
