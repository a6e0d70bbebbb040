/*
 * Runs tile fetches on a fixed pool of workers as an active object and publishes each successful
 * response on Output. RequestTiles snapshots the requests and schedules them. The scheduled
 * handler then replaces the pending queue, leaving out requests already in flight, and starts the
 * request loop. The loop hands out as many requests as there are idle workers, waits for one to
 * finish, and repeats until workers or requests run out. Each request waits for the rate limiter
 * before asking its worker. Afterwards it returns the worker to the pool and drops the request
 * from the in-flight set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal sealed class TileService : ActiveObject<TileServiceInitialization>, ITileServiceActor, ITileService
    {
        #region Fields

        /// <summary>
        /// Holds the idle workers: a worker is dequeued while it serves a request and enqueued
        /// again in the finally block when it is done.
        /// </summary>
        private readonly Queue<ITileServiceWorker> _workerQueue;
        /// <summary>
        /// Holds requests handed to a worker and not yet finished. Membership relies on TileRequest
        /// equality.
        /// </summary>
        private readonly HashSet<TileRequest> _outstandingRequests;
        private Queue<TileRequest> _requestQueue;
        private Subject<ISuccessfulResponse> _tileOutlet;
        private TileServiceInitialization _internals;
        private bool _isLooping;

        #endregion


        #region Properties

        public IObservable<ISuccessfulResponse> Output
        {
            // Output is null until OnStartScheduled creates the subject, so subscribers must wait
            // until the service has started.
            get { return _tileOutlet; }
        }

        #endregion


        #region Constructors

        public TileService()
        {
            _isLooping = false;
            _requestQueue = new Queue<TileRequest>();
            _workerQueue = new Queue<ITileServiceWorker>();
            _outstandingRequests = new HashSet<TileRequest>();
        }

        #endregion


        #region ITileService implementation

        public void RequestTiles(IEnumerable<TileRequest> requests)
        {
            // Copying to an immutable list here enumerates the requests now, before the scheduled
            // action runs.
            var requestsArray = requests.ToImmutableList();
            ScheduleAction(() => RequestTilesScheduled(requestsArray));
        }

        #endregion


        #region ActiveObject overrides

        protected override void OnStartScheduled(TileServiceInitialization init)
        {
            _tileOutlet = new Subject<ISuccessfulResponse>();

            _internals = init;
            // The pool size is fixed here. With a MaxWorkerCount of 0, no request is ever started.
            for (int i = 0; i < _internals.TileServiceWorkerFactory.MaxWorkerCount; i++)
            {
                var worker = _internals.TileServiceWorkerFactory.Create(CreateChildTileServiceWorkerScheduled);
                _workerQueue.Enqueue(worker);
            }

            SupervisionStrategy = new OneForOneSupervisionStrategy();

            base.OnStartScheduled(init);
        }

        #endregion

        private ITileServiceWorker CreateChildTileServiceWorkerScheduled(string id, TileServiceWorkerInitialization init)
        {
            return this.CreateChildActiveObject<ITileServiceWorker, TileServiceWorker, TileServiceWorkerInitialization>(id, init);
        }


        #region Request handling

        private void RequestTilesScheduled(IImmutableList<TileRequest> tileRequests)
        {
            _internals.QueueRequestsInjection.SignalEnteringState();
            // This replaces the queue rather than extending it, so requests from an earlier call
            // that have not started yet are dropped. Except also removes duplicates.
            _requestQueue = new Queue<TileRequest>(tileRequests.Except(_outstandingRequests));
            _internals.QueueRequestsInjection.SignalExitingState();

            ProcessRequestsLoop();
        }

        private void ProcessRequestsLoop()
        {
            ScheduleAsyncAction(ProcessRequestsLoopScheduled);
        }
        private async Task ProcessRequestsLoopScheduled()
        {
            // Make sure only one request loop is running
            if (_isLooping)
                return;

            _internals.LoopInjection.SignalEnteringState();
            _isLooping = true;

            // With 3 idle workers and 10 queued requests, the first batch is 3.
            var batchSize = Math.Min(_workerQueue.Count, _requestQueue.Count);
            try
            {
                while (batchSize > 0)
                {
                    var requestBatch = EnumerableExtensions.Repeat<TileRequest>(batchSize, _requestQueue.Dequeue).ToList();

                    _outstandingRequests.UnionWith(requestBatch);
                    // Resumes once any request of the batch finishes, letting the loop refill idle
                    // workers while the rest are still running.
                    await Task.WhenAny(requestBatch.Select(r => ProcessRequest(_workerQueue.Dequeue(), r)).ToArray());

                    batchSize = Math.Min(_workerQueue.Count, _requestQueue.Count);
                }
            }
            finally
            {
                // The flag is cleared in finally so that an exception cannot leave it set and
                // block every later loop.
                _isLooping = false;
                _internals.LoopInjection.SignalExitingState();
            }
        }

        private Task ProcessRequest(ITileServiceWorker worker, TileRequest request)
        {
            return ScheduleAsyncAction(() => ProcessRequestScheduled(worker, request));
        }

        private async Task ProcessRequestScheduled(ITileServiceWorker worker, TileRequest request)
        {
            try
            {
                await Task.Delay(_internals.RateLimitingStrategy.GetRequestWait());

                var response = await worker.Request(request);
                // Only successful responses are published. Other responses are dropped here.
                if (response is ISuccessfulResponse)
                    _tileOutlet.OnNext(response as ISuccessfulResponse);
            }
            finally
            {
                _workerQueue.Enqueue(worker);
                _outstandingRequests.Remove(request);
            }
        }

        #endregion
    }
}
