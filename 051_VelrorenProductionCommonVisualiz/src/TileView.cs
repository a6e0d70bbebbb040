/*
 * Keeps the tile repository in step with the viewport as an active object. When the request
 * strategy supports the visible region, a viewport change becomes a visible tile region, a set of
 * tile requests sent to the service, and a delayed cleanup. Tiles coming back from the service are
 * turned into cached tiles against the latest region and added to the repository. Both inlets only
 * schedule work, so the repository and the region are touched only in scheduled methods. Configure
 * must run before start, because starting subscribes to the service's Output.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.TrickleDown;
using Velroren.Production.Common.Visualization.Drawing.Events;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal class TileView : ActiveObject, ITileViewActor
    {
        #region Fields

        private ITileRepository _repository;
        private ITileRequestStrategy _requestStrategy;
        private ITileResponseStrategy _responseStrategy;
        private ITileCleanupStrategy _cleanupStrategy;
        private ITileService _service;
        private AnonymousObserver<ViewPortChangedEventArg> _viewportChangedInlet;
        private AnonymousObserver<ISuccessfulResponse> _tileInlet;
        private IDisposable _tileSubscription;
        private IVisibleTileRegion _latestVisibleRegion;
        private bool _isDisposed;

        /// <summary>
        /// Counts cleanup requests that are not yet resolved. A cleanup goes ahead only when this
        /// count drops to zero.
        /// </summary>
        private int _cleanupRequestsCount;

        #endregion


        #region Properties

        public IObserver<ViewPortChangedEventArg> ViewportChanged
        {
            get { return _viewportChangedInlet; }
        }

        public IObserver<ISuccessfulResponse> TileInlet
        {
            get { return _tileInlet; }
        }

        protected override bool IsSystemShutdownCritical
        {
            get { return true; }
        }

        #endregion


        #region ITrickleDownConfigurable overrides

        void ITrickleDownConfigurable.Configure(ITrickleDownLookup lookup)
        {
            _service = lookup.GetInstance<ITileService>();
            _repository = lookup.GetInstance<ITileRepository>();
            _requestStrategy = lookup.GetInstance<ITileRequestStrategy>();
            _responseStrategy = lookup.GetInstance<ITileResponseStrategy>();
            _cleanupStrategy = lookup.GetInstance<ITileCleanupStrategy>();
        }

        #endregion


        #region ActiveObject overrides

        protected override void OnStartScheduled()
        {
            _viewportChangedInlet = new AnonymousObserver<ViewPortChangedEventArg>(OnViewportChanged);
            _tileInlet = new AnonymousObserver<ISuccessfulResponse>(OnTileReceived);
            _tileSubscription = _service.Output.Subscribe(_tileInlet);

            base.OnStartScheduled();
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first. The flag then keeps a second call from touching the
            // subscription again.
            base.Dispose(disposing);

            if (_isDisposed)
                return;

            if (disposing)
            {
                if (_tileSubscription != null)
                {
                    _tileSubscription.Dispose();
                    _tileSubscription = null;
                }
            }

            _isDisposed = true;
        }

        #endregion


        #region Manage viewport changes

        private void OnViewportChanged(ViewPortChangedEventArg arg)
        {
            ScheduleAction(() => OnViewportChangedScheduled(arg.VisibleBounds));
        }

        private void OnViewportChangedScheduled(VisibleBounds visibleBounds)
        {
			// If current viewport is not the proper scale to display tiles, return.
            if (!_requestStrategy.SupportRegion(visibleBounds.VisibleModel))
                return;

            // At this point, tile data to fill viewport is needed.
            _latestVisibleRegion = _requestStrategy.ConvertVisibleRegion(visibleBounds);
            var requests = _requestStrategy.GenerateRequests(_latestVisibleRegion, _repository);
            _service.RequestTiles(requests);

            // Each accepted viewport change queues a cleanup. A change whose region is not
            // supported queues neither requests nor a cleanup.
            RequestCleanupScheduled();
        }

        #endregion


        #region Manage service responses

        private void OnTileReceived(ISuccessfulResponse response)
        {
            ScheduleAction(() => OnTileReceivedScheduled(response));
        }

        private void OnTileReceivedScheduled(ISuccessfulResponse response)
        {
            // Uses the region of the latest accepted viewport, so GenerateTile may filter out
            // tiles requested for an earlier viewport.
            var tile = _responseStrategy.GenerateTile(response, _latestVisibleRegion);
            _repository.Add(tile);
        }

        #endregion


        #region Manage repository cleaning

        private void RequestCleanupScheduled()
        {
            // The count is raised before scheduling, so each CleanupScheduled run sees every
            // request made up to that point.
            _cleanupRequestsCount++;
            ScheduleAsyncAction(CleanupScheduled);
        }

        /// <summary>
        /// Debounces cleanups. After two viewport changes in a row the counter is 2: the first run
        /// decrements it to 1 and returns. The second run decrements it to 0, counts itself again
        /// as 1 and waits.
        /// </summary>
        private async Task CleanupScheduled()
        {
            // If another cleaning request arrived while waiting, don't proceed
            if (--_cleanupRequestsCount > 0)
                return;

            // After making sure no other cleaning request has arrived since the beginning of the wait, start cleaning.
            // The future wait counts as a new cleaning request with its final action already scheduled.
            _cleanupRequestsCount++;
            await _cleanupStrategy.GetCleanupWait();

            // A viewport change during the wait raises the counter and schedules another run.
            // Whichever of the two runs brings the counter back to zero does the cleaning.
            if (--_cleanupRequestsCount > 0)
                return;

            // Uses the region that is current after the wait, not the one current when the cleanup
            // was requested.
            var tilesToRemove = _cleanupStrategy.FindTilesToRemove(_latestVisibleRegion, _repository);
            _repository.Remove(tilesToRemove);
        }

        #endregion
    }
}
