/*
 * Bundles what TileService receives when it starts. It holds the rate limiter queried before each
 * fetch and the factory that sets the worker pool size and creates the workers. It also holds two
 * signal injections: one around replacing the request queue and one around each run of the request
 * loop.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal sealed class TileServiceInitialization
    {
        public readonly IRateLimitingStrategy RateLimitingStrategy;
        public readonly ITileServiceWorkerFactory TileServiceWorkerFactory;
        public readonly SignalContextInjection LoopInjection;
        public readonly SignalContextInjection QueueRequestsInjection;

        public TileServiceInitialization(
            IRateLimitingStrategy rateLimitingStrategy, 
            ITileServiceWorkerFactory workerFactory,
            SignalContextInjection loopInjection,
            SignalContextInjection queueRequestsInjection)
        {
            RateLimitingStrategy = rateLimitingStrategy;
            TileServiceWorkerFactory = workerFactory;
            LoopInjection = loopInjection;
            QueueRequestsInjection = queueRequestsInjection;
        }
    }
}
