using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using System;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// Performs one fetch at a time for the tile service. Every failure becomes a response instead
    /// of an exception.
    /// </summary>
    internal sealed class TileServiceWorker : ActiveObject<TileServiceWorkerInitialization>, ITileServiceWorker
    {
        private TileServiceWorkerInitialization _internals;

        protected override void OnStartScheduled(TileServiceWorkerInitialization parameter)
        {
            _internals = parameter;
            base.OnStartScheduled(parameter);
        }

        public Task<ITileResponse> Request(TileRequest request)
        {
            // The fetch blocks on its web request, so it runs on the thread pool, not on this
            // object's scheduler: Mono's sockets may go on with a read on the current scheduler,
            // which never runs it while its one task waits for that read.
            return ScheduleAsyncFunction(() => Task.Run(() => RequestScheduled(request)));
        }

        private ITileResponse RequestScheduled(TileRequest request)
        {
            try
            {
                var image = _internals.TileFetcher.Fetch(request);
                return _internals.TileResponseFactory.Create(request, image);
            }
            catch (Exception e)
            {
                return _internals.TileResponseFactory.Create(request, e);
            }
        }
    }
}
