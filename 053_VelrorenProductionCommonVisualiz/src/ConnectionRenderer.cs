/*
 * Keeps connection view objects in step with a queue of connection feed events. An update event
 * reuses or rebuilds the cached object for its id and then updates its geometry, stream indicator,
 * label flag and internal-node flag; any other event removes the id. Two renderer-wide flags,
 * label and internal-node visibility, are copied onto entries on each update and pushed to every
 * entry when they change. RenderCallback refreshes every stream indicator against the screen
 * converter. Picking, area selection, counting and bounds all read the same cache.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Model;
    public class ConnectionRenderer : Renderer<IConnectionFeed, IConnectionFeedEvent>, ILabelNodesRenderer, ILabelRender
    {
        public const string Connection = "ConnectionRenderer.Connection";
        public const string ConnectionPoint = "ConnectionRenderer.ConnectionPoint";
        private readonly IConnectionViewObjectFactory _factory;
        private readonly IRendererCache<IConnectionViewObject> _cache;
        private bool _isDisposed;
        private bool _isLabelVisible;
        private bool _isInternalNodesVisible;

        /// <summary>
        /// The line z value, selection offset and profile flag go only to the factory; Render reads
        /// the offset back through _factory.SelectionOffset.
        /// </summary>
        public ConnectionRenderer(IHeightRange heightRange, float lineZValue, float selectionOffset, bool isInternalNodesVisible, bool isProfileVisible, bool isLabelVisible) : this(
            new ConnectionViewObjectFactory(heightRange, lineZValue, selectionOffset, isProfileVisible), new RendererCache<IConnectionViewObject>(), new ConcurrentQueue<IConnectionFeedEvent>(),
            isLabelVisible, isInternalNodesVisible)
        {
        }

        /// <summary>
        /// Every collaborator comes from outside here, so any can be substituted; the two flags are
        /// the starting values Render copies onto entries.
        /// </summary>
        internal ConnectionRenderer(IConnectionViewObjectFactory factory, IRendererCache<IConnectionViewObject>
            cache, ConcurrentQueue<IConnectionFeedEvent> requestQueue, bool isLabelVisible, bool isInternalNodesVisible) : base(requestQueue)
        {
            _factory = factory;
            _cache = cache;
            _isLabelVisible = isLabelVisible;
            _isInternalNodesVisible = isInternalNodesVisible;
        }

        protected override void Render(IViewObject connRoot, IDrawingCoordinateConverter converter, IConnectionFeedEvent evt)
        {
            // Only IConnectionUpdated carries data; any other event removes its id.
            var updEvt = evt as IConnectionUpdated;
            if (updEvt == null)
            {
                _cache.Remove(evt.Id);
            }
            else
            {
                IConnectionViewObject entry;
                // Rebuilds when the id is new or the cached object reports the update cannot be
                // applied in place; on a miss, entry is null.
                if (!_cache.TryGetViewObject(updEvt.Id, out entry) || entry.RequiresRebuild(updEvt))
                {
                    // The factory receives the old entry, the root and the converter, and places
                    // the object itself; Replace then swaps the cache entry.
                    entry = _factory.Create(entry, updEvt, connRoot, converter);
                    _cache.Replace(updEvt.Id, entry);
                }

                // The offset comes from the factory, so construction and updates use one value.
                entry.Update(updEvt, converter, _factory.SelectionOffset);
                
                // The stream indicator depends on both the model and screen converters, so it is
                // refreshed after each update and again in RenderCallback.
                entry.UpdateStreamIndicator(converter, Host.ScreenConverter);
                // Reapplied on every update so new or rebuilt entries match the current settings.
                entry.IsLabelVisible = _isLabelVisible;
                entry.IsInternalNodesVisible = _isInternalNodesVisible;
            }
        }

        /// <summary>
        /// Iterator that yields at most one pick, looked up by the view object's separator node.
        /// </summary>
        public override IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
        {
            IPickHandle pickHandle;
            if (_cache.TryGetPickHandle(viewObject.GetSoSeparator(), out pickHandle))
            {
                yield return pickHandle.GetPickedInfo();
            }
        }
        public bool IsLabelVisible
        {
            get
            {
                return _isLabelVisible;
            }
            set
            {
                // An unchanged value returns early, so the whole cache is not walked.
                if (_isLabelVisible == value)
                {
                    return;
                }
                _isLabelVisible = value;
                UpdateLabelVisibility();
            }
        }

        public bool IsInternalNodesVisible
        {
            get
            {
                return _isInternalNodesVisible;
            }
            set
            {
                // An unchanged value returns early, so the whole cache is not walked.
                if (_isInternalNodesVisible == value)
                {
                    return;
                }
                _isInternalNodesVisible = value;
                UpdateInternalNodesVisibility();
            }
        }
        public override IEnumerable<IPickedItem> FindObjects(Velroren.Production.Common.Visualization.Primitives.IBounds<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> bound)
        {
            // A connection matches when its Bounds box lies inside the given 2D bounds; evaluation
            // is deferred until the caller enumerates.
            return _cache.GetViewObjects()
                         .Where(
                             c =>
                                 Velroren.Production.Common.Visualization.Primitives.CoordinatesBounds.Contains2D(bound,
                                                                                                             c
                                                                                                                 .Bounds))
                         .Select(item => item.CreatePick());
        }
        /// <summary>
        /// Walks the cache on each read.
        /// </summary>
        public override int ObjectsCount => _cache.GetViewObjects().Count();

        public override void RenderCallback(IDrawingCoordinateConverter converter)
        {
            // Snapshot the cache; with no entries there is nothing to refresh.
            var entries = _cache.GetViewObjects().ToList();
            if (!entries.Any())
            {
                return;
            }
            foreach (var vo in entries)
            {
                vo.UpdateStreamIndicator(converter, Host.ScreenConverter);
            }
        }
        protected override void Dispose(bool isDisposing)
        {
            // The cache is disposed once, and only on explicit disposal; RendererRemoved runs on
            // every call.
            base.Dispose(isDisposing);
            if (!_isDisposed && isDisposing)
            {
                _cache.Dispose();
            }
            _isDisposed = true;
            RendererRemoved();
        }
        protected override Velroren.Production.Common.Visualization.Primitives.IBounds<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> GetBounds()
        {
            // With no entries, null is returned. Otherwise the result is the union of every
            // entry's Bounds box: for example, (0,0)-(2,1) and (1,-1)-(4,3) give (0,-1)-(4,3).
            var entries = _cache.GetViewObjects().ToList();
            if (!entries.Any())
            {
                return null;
            }
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            foreach (var b in entries.Select(vo => vo.Bounds))
            {
                if (b.Min.X < minX)
                {
                    minX = b.Min.X;
                }
                if (b.Min.Y < minY)
                {
                    minY = b.Min.Y;
                }
                if (b.Max.X > maxX)
                {
                    maxX = b.Max.X;
                }
                if (b.Max.Y > maxY)
                {
                    maxY = b.Max.Y;
                }
            }
            return new
                   Velroren.Production.Common.Visualization.Primitives.Bounds<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>>(
                       new Velroren.Production.Common.Visualization.Primitives.Coordinates2D
                           <Velroren.Production.Common.Visualization.Primitives.ModelCT>(minX, minY),
                       new Velroren.Production.Common.Visualization.Primitives.Coordinates2D
                           <Velroren.Production.Common.Visualization.Primitives.ModelCT>(maxX, maxY));
        }
        private void UpdateLabelVisibility()
        {
            if (_cache == null)
            {
                return;
            }
            // ToList snapshots the entries before each one's label flag is set; the method returns
            // early if no cache was supplied.
            _cache.GetViewObjects().ToList().ForEach(x => x.IsLabelVisible = _isLabelVisible );
        }
        private void UpdateInternalNodesVisibility()
        {
            if (_cache == null)
            {
                return;
            }
            // Same pattern for the internal-node flag: the entries are snapshotted, then each one
            // is set.
            _cache.GetViewObjects().ToList().ForEach(x => x.IsInternalNodesVisible = _isInternalNodesVisible);
        }
    }
}
