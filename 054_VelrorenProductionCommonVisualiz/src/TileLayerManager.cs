/*
 * Manages tile map layers on a canvas. Each layer is a TileLayer in the model, and while it is
 * visible it also has a tile driver installed on the canvas event host. Create, SetVisibility and
 * Delete keep the model layer, its layer root, its server info querier and its driver in step.
 * SetBaseMap keeps a single base layer and replaces its driver on a chain of tasks, and IsIdle
 * reports when that chain has caught up. The driver dictionary is locked because both the base map
 * task and the calling thread start and stop drivers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velroren.Production.Common.Visualization.Basemaps;
using Velroren.Production.Common.Visualization.Basemaps.Impl;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public class TileLayerManager
        : MapLayerManager, ITileLayerManager
    {
        private readonly ICanvas _canvas;
        private readonly ILayerRootManager _layerRootManager;
        /// <summary>
        /// Filled only by Create, so Contain and SetVisibility see only those layers; the base map
        /// id is never added here.
        /// </summary>
        private readonly Dictionary<Id, IArcGisTileServerInfoQuerier> _layerToMapService;
        private readonly IModel _model;
        private readonly IWebRequestExceptionReporter _exceptionReporter;
        private readonly ITileDriverFactory _tileDriverFactory;
        /// <summary>
        /// Holds only layers whose driver is currently installed; every read and write takes a lock
        /// on this dictionary.
        /// </summary>
        private readonly Dictionary<Id, ITileDriver> _layerToTileDriver;
        /// <summary>
        /// Stays default(Id) until the first SetBaseMap, which creates the base layer; later calls
        /// reuse the same id.
        /// </summary>
        private Id _baseMapId;
        private bool _isDisposed;
        /// <summary>
        /// Tail of the chain of base map changes, and null until the first change.
        /// </summary>
        private Task _setBaseMapTask;

        /// <summary>
        /// Uses the default tile driver factory; the internal constructor accepts any other
        /// factory.
        /// </summary>
        public TileLayerManager(ICanvas canvas, IModel model, ILayerRootManager rootManager, IWebRequestExceptionReporter exceptionReporter)
            : this(canvas, model, rootManager, exceptionReporter, new TileDriverFactory())
        {
        }

        internal TileLayerManager(
            ICanvas canvas,
            IModel model,
            ILayerRootManager rootManager,
            IWebRequestExceptionReporter exceptionReporter,
            ITileDriverFactory tileDriverFactory)
            : base(canvas)
        {
            _canvas = canvas;
            _model = model;
            _layerRootManager = rootManager;
            _layerToTileDriver = new Dictionary<Id, ITileDriver>();
            _layerToMapService = new Dictionary<Id, IArcGisTileServerInfoQuerier>();
            _exceptionReporter = exceptionReporter;
            _tileDriverFactory = tileDriverFactory;
        }

        public Id Create(IArcGisTileServerInfoQuerier serverInfoQuerier, bool isVisible)
        {
            // The root must exist before the layer can be created on it, and the layer id exists
            // only afterwards, so the root is mapped to the id in a separate step.
            var root = _layerRootManager.CreateLayerRoot(default(Id));
            var id = CreateLayer(_model, root, isVisible);
            _layerRootManager.MapRootToLayer(id, root);

            // The indexer assigns rather than adds, so a repeated id replaces its querier instead
            // of throwing.
            _layerToMapService[id] = serverInfoQuerier;

            // A hidden layer gets no driver until SetVisibility(id, true) starts one.
            if (isVisible)
            {
                StartDriver(serverInfoQuerier, root, id);
            }

            return id;
        }

        public Id SetBaseMap(IArcGisTileServerInfoQuerier serverInfoQuerier)
        {
            var root = _layerRootManager.GetBaseLayerRoot();

            // Only the first call creates a layer, and it creates it visible; later calls just
            // swap the driver on the existing base layer.
            if (_baseMapId == default(Id))
            {
                _baseMapId = CreateLayer(_model, root, true);
            }

            // Querying the server runs on a task, so the caller gets the id before any driver
            // exists. IsIdle tells when that work is finished. Each change waits for the one
            // before it, so two changes neither install two drivers nor finish out of order.
            _setBaseMapTask = (_setBaseMapTask ?? Task.FromResult(0)).ContinueWith(
                previous =>
                {
                    // Stopping first keeps at most one driver per base map id; the call returns
                    // quietly when no driver is running.
                    StopDriver(_baseMapId);

                    var serverInfo = serverInfoQuerier.Query();

                    _canvas.SetCanvasStyle(serverInfo.CanvasStyle);

                    // With a blank URL the canvas style still changes, but the base layer is left
                    // without a driver.
                    if (!string.IsNullOrWhiteSpace(serverInfo.Url))
                    {
                        StartDriver(serverInfoQuerier, root, _baseMapId);
                    }
                });

            // Returned at once, usually before the chained step has queried the server.
            return _baseMapId;
        }

        public override void Delete(Id id)
        {
            // StopDriver does nothing for a hidden layer, so deleting hidden and visible layers
            // uses the same steps.
            DeleteLayer(_model, id);
            StopDriver(id);
            _layerRootManager.Remove(id);
            _layerToMapService.Remove(id);
        }

        public override void SetVisibility(Id id, bool isVisible)
        {
            SetTileLayerVisibility(id, isVisible);
            if (isVisible)
            {
                // Reuses the querier and root stored by Create; an id that Create did not return
                // throws KeyNotFoundException from the dictionary indexer.
                StartDriver(_layerToMapService[id], _layerRootManager.GetLayerRoot(id), id);
            }
            else
            {
                StopDriver(id);
            }
        }

        public override bool Contain(Id id)
        {
            return _layerToMapService.ContainsKey(id);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Cleanup runs only on the first explicit dispose; a call with isDisposing false only
            // sets the flag.
            if (!_isDisposed & isDisposing)
            {
                lock (_layerToTileDriver)
                {
                    foreach (var tileDriver in _layerToTileDriver.Values)
                    {
                        tileDriver.Uninstall();
                    }

                    foreach (var id in _layerToTileDriver.Keys)
                    {
                        _layerRootManager.Remove(id);
                    }

                    // Clearing inside the lock means a StopDriver racing with this finds nothing
                    // to uninstall twice.
                    _layerToTileDriver.Clear();
                }
                // Cleared after the drivers, outside the lock; only the calling thread touches
                // this dictionary.
                _layerToMapService.Clear();

                // A base map change still running installs its driver after this; that driver is
                // stopped once the change ends.
                _setBaseMapTask = _setBaseMapTask?.ContinueWith(previous => StopDriver(_baseMapId));
            }

            // Set on every path, so a later Dispose(true) skips the cleanup.
            _isDisposed = true;
        }

        internal bool IsIdle
        {
            // True before any base map change, and once the last chained step has ended, including
            // when it faulted.
            get { return _setBaseMapTask == null || _setBaseMapTask.IsCompleted; }
        }

        private void SetTileLayerVisibility(Id id, bool isVisible)
        {
            // An id that does not resolve to a tile layer leaves the model unchanged, but the
            // transaction is still committed; the commit task is not awaited.
            using (var transaction = _model.CreateTransaction())
            {
                ITileLayer layer;
                if (transaction.TryResolve(id, out layer))
                {
                    layer.IsVisible = isVisible;
                }

                transaction.CommitAsync();
            }
        }

        private Id CreateLayer(IModel model, IViewObject root, bool isVisible)
        {
            using (var transaction = model.CreateTransaction())
            {
                // The layer is built on the given root inside the transaction, and its id is read
                // after the commit is issued.
                var layer = new TileLayer(transaction, root) { IsVisible = isVisible };

                transaction.CommitAsync();

                return layer.Id;
            }
        }

        /// <summary>
        /// Does nothing when the id has no running driver, so it is safe to repeat. The drivers
        /// are locked, as the base map task and the caller both start and stop them.
        /// </summary>
        private void StopDriver(Id id)
        {
            lock (_layerToTileDriver)
            {
                if (!_layerToTileDriver.ContainsKey(id))
                {
                    return;
                }

                _layerToTileDriver[id].Uninstall();
                _layerToTileDriver.Remove(id);
            }
        }

        private void StartDriver(IArcGisTileServerInfoQuerier serverInfoQuerier, IViewObject root, Id id)
        {
            try
            {
                // Creation and Install run outside the lock; only the dictionary update is locked.
                // Any failure is reported against the layer id, and the layer is then left without
                // a driver.
                var tileDriver = _tileDriverFactory.Create(_model, serverInfoQuerier, root, id, _exceptionReporter);
                tileDriver.Install(_canvas.EventHandlerHost);
                lock (_layerToTileDriver)
                {
                    _layerToTileDriver[id] = tileDriver;
                }
            }
            catch (Exception e)
            {
                _exceptionReporter.ReportException(id, e);
            }
        }
    }
}
