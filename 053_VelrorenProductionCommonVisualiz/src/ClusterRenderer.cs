/*
 * Turns cluster feed events into scene-graph objects. An update event either reuses the cached
 * node view object for its id or has the factory build a new one, then pushes the event's data
 * into it; any other event removes that id from the cache. Picking, area selection, object
 * counting, bounds, label toggling and disposal all read that one cache, so a cluster is drawn,
 * pickable and counted only while it has an entry. Label visibility lives in one flag, copied onto
 * entries on each update and on each change of the setting.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System.Collections.Concurrent;
    using System.Linq;
    using Model;
    public class ClusterRenderer : Renderer<IClusterFeed, IClusterFeedEvent>, ILabelRender
    {
        public static readonly string Node = "ClusterRenderer.Node";
        public static readonly string Port = "ClusterRenderer.Port";
        private readonly IClusterViewObjectFactory _factory;
        private readonly IRendererCache<INodeViewObject> _clusterCache;
        private readonly double _selectionOffset;
        private bool _isLabelVisible;
        private bool _isDisposed;
        /// <summary>
        /// Wires default collaborators: a factory that takes z ranges from the given height range,
        /// an empty cache, and a fresh request queue handed to the base renderer.
        /// </summary>
        public ClusterRenderer(IHeightRange heightRange, float selectionOffset, bool isLabelVisible) : this(selectionOffset, isLabelVisible,
                                                                                                            new ClusterViewObjectFactory(
                                                                                                                heightRange),
                                                                                                            new
                                                                                                                RendererCache<
                                                                                                                    INodeViewObject>(),
                                                                                                            new
                                                                                                                ConcurrentQueue<
                                                                                                                    IClusterFeedEvent>())
        {
        }
        /// <summary>
        /// Every collaborator comes from outside here, so any of them can be substituted; the label
        /// flag set here is the starting value that Render copies onto entries.
        /// </summary>
        internal ClusterRenderer(double selectionOffset, bool isLableVisible, IClusterViewObjectFactory factory, IRendererCache<INodeViewObject> cache, ConcurrentQueue<IClusterFeedEvent>
            requestQueue) : base(requestQueue)
        {
            _selectionOffset = selectionOffset;
            _factory = factory;
            _clusterCache = cache;
            _isLabelVisible = isLableVisible;
        }
        protected override void Render(IViewObject clusterRoot, IDrawingCoordinateConverter converter, IClusterFeedEvent evt)
        {
            // Only IClusterUpdated carries drawable data; any other event type is treated as a
            // removal of its id.
            var updEvt = evt as IClusterUpdated;
            if (updEvt == null)
            {
                _clusterCache.Remove(evt.Id);
            }
            else
            {
                INodeViewObject entry;
                // A new object is built when the id is not cached yet, or when the cached one says
                // the update cannot be applied in place (for ClusterViewObject, a changed member
                // count). On a miss, entry is null, and the factory then takes a fresh z range.
                if (!_clusterCache.TryGetViewObject(updEvt.Id, out entry) || entry.RequiresRebuild(updEvt))
                {
                    // The old entry is passed in so the replacement keeps its z range; Build runs
                    // before Replace, so the cached object already has its scene nodes.
                    entry = _factory.Create(updEvt, entry);
                    entry.Build(clusterRoot, _selectionOffset);
                    _clusterCache.Replace(updEvt.Id, entry);
                }
                // Runs for new and reused entries alike. The label flag is reapplied here so
                // entries created after a toggle match the current setting.
                entry.Update(updEvt, converter, _selectionOffset);
                entry.IsLabelVisible = _isLabelVisible;
            }
        }
        /// <summary>
        /// Iterator: nothing runs until it is enumerated, and it yields at most one pick, looked up
        /// by the view object's separator node.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<IPickedItem> FindObjects(IViewObject viewObject)
        {
            IPickHandle pickHandle;
            if (_clusterCache.TryGetPickHandle(viewObject.GetSoSeparator(), out pickHandle))
            {
                yield return pickHandle.GetPickedInfo();
            }
        }
        /// <summary>
        /// A cluster matches when its single Position point lies inside the 2D bounds, regardless
        /// of its drawn size; evaluation is deferred until the caller enumerates.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<IPickedItem> FindObjects(Velroren.Production.Common.Visualization.Primitives.IBounds<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> bound)
        {
            return _clusterCache.GetViewObjects()
                                .Where(cluster => Velroren.Production.Common.Visualization.Primitives.CoordinatesBounds
                                                                                               .Contains2D(bound,
                                                                                                           cluster
                                                                                                               .Position))
                                .Select(cluster => cluster.CreatePick());
        }
        public override int ObjectsCount
        {
            // Walks the cache on each read.
            get { return _clusterCache.GetViewObjects().Count(); }
        }
        protected override Velroren.Production.Common.Visualization.Primitives.IBounds<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> GetBounds()
        {
            // Snapshot the cache into a list so it is read once and emptiness can be checked; with
            // no entries there is no box, and null is returned.
            var entries = _clusterCache.GetViewObjects()
                                       .ToList();
            if (!entries.Any())
            {
                return null;
            }
            // Start at opposite extremes so the first position sets all four values. For example,
            // positions (1,5) and (3,2) give min (1,2) and max (3,5); a single cluster yields a
            // zero-size box.
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            foreach (var pos in entries.Select(vo => vo.Position))
            {
                if (pos.X < minX)
                {
                    minX = pos.X;
                }
                if (pos.Y < minY)
                {
                    minY = pos.Y;
                }
                if (pos.X > maxX)
                {
                    maxX = pos.X;
                }
                if (pos.Y > maxY)
                {
                    maxY = pos.Y;
                }
            }
            return new
                   Velroren.Production.Common.Visualization.Primitives.Bounds<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>>(
                       new Velroren.Production.Common.Visualization.Primitives.Coordinates2D
                           <Velroren.Production.Common.Visualization.Primitives.ModelCT>(minX, minY),
                       new Velroren.Production.Common.Visualization.Primitives.Coordinates2D
                           <Velroren.Production.Common.Visualization.Primitives.ModelCT>(maxX, maxY));
        }

        public bool IsLabelVisible
        {
            get
            {
                return _isLabelVisible;
            }
            set
            {
                // An unchanged value returns early, so the whole cache is not walked for nothing.
                if (_isLabelVisible == value)
                {
                    return;
                }
                _isLabelVisible = value;
                UpdateLabelVisibility();
            }
        }
        protected override void Dispose(bool isDisposing)
        {
            // Base disposal runs first. The cache is disposed once, and only on explicit disposal;
            // _isDisposed is set and RendererRemoved is called on every call.
            base.Dispose(isDisposing);
            if (!_isDisposed && isDisposing)
            {
                _clusterCache.Dispose();
            }
            _isDisposed = true;
            RendererRemoved();
        }
        private void UpdateLabelVisibility()
        {
            // Returns without work if the internal constructor was given no cache.
            if (_clusterCache == null)
            {
                return;
            }
            // ToList snapshots the entries before List.ForEach sets each one's label flag.
            _clusterCache.GetViewObjects().ToList().ForEach(x => x.IsLabelVisible = _isLabelVisible );
        }
    }
}
