/*
 * Keeps an in-memory cache of where each model item sits in one network view, loads that cache
 * from the stored item views on a background task, and writes positions back through data
 * transactions. Reads go to the cache first, and fall back to querying the store while the
 * background load is still running. Items with no position can be placed on demand, either between
 * their neighbouring equipment or offset from the last item placed this way. Event subscriptions
 * keep the cache and the cached layout extent in step with item views that are created, deleted or
 * changed. Dispose stops the load and flushes the queued positions to the database.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class NetworkLayoutService : INetworkLayoutService
    {
        /// <summary>
        /// Wires the service to one network view: it subscribes to item view creation, deletion and
        /// change events, starts the background load, and marks the extent as unknown so the first
        /// GetExtent call computes it.
        /// </summary>
        public NetworkLayoutService(NetworkView layout)
        {
            if (layout == null)
            {
                throw new ArgumentNullException(StringTable.DesktopModule_ServicesRegistered);
            }

            // The background task started below reads this field through GetItemViews, so it has
            // to be assigned before GetUpdateTask runs.
            _layout = layout;

            IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
            ItemViewAccessor accessor = ItemViewAccessor.GetFacadeAccessor(host);

            AddSubscription(new StandardEventSubscription<ItemViewAccessor, DomainObjectEventGroup>(accessor, OnItemViewCreated, (x, y) => x.Created += y, (x, y) => x.Created -= y, false));

            AddSubscription(new AccessorDeletedSubscription(accessor, OnItemViewDeleted, false));
            AddSubscription(new AccessorChangedSubscription(accessor, ChangeEventHandler, false));

            _updateTask = GetUpdateTask();

            _extent = LayoutExtent.Unknown;
        }

        public event EventHandler<LayoutChangedEventArgs> LayoutChanged;

        public event EventHandler<LayoutChangedEventArgs> AnnotationInfoChanged;

        /// <summary>
        /// The background load of stored item views. Several readers check whether it has run to
        /// completion to decide if the cache already holds everything, or if they must query the
        /// store directly.
        /// </summary>
        private readonly Task _updateTask;

        private NetworkView _layout;

        /// <summary>
        /// Cached bounding extent of the layout. It is reset to LayoutExtent.Unknown whenever a
        /// change may fall outside it, and GetExtent recomputes it lazily.
        /// </summary>
        private LayoutExtent _extent;

        /// <summary>
        /// The last location given to an item placed with no upstream neighbour. The next such item
        /// is put 30 units right and 30 units down from it, so automatically placed items step
        /// diagonally.
        /// </summary>
        private Point? _last;

        /// <summary>
        /// Node to cached position. It is a concurrent dictionary because the background load and
        /// the event handlers write to it while callers read it.
        /// </summary>
        readonly ConcurrentDictionary<ModelItem, NetworkLayoutItem> _networkLayout = new ConcurrentDictionary<ModelItem, NetworkLayoutItem>();
        /// <summary>
        /// Nodes given a position in memory only, waiting to be written out by
        /// FlushLocationsToDatabase. It is changed under _updateLock and swapped out as a whole
        /// when flushed.
        /// </summary>
        private HashSet<ModelItem> _updateQueue = new HashSet<ModelItem>();
        /// <summary>
        /// The layout extent recorded when a node is placed with insert set. IsInsertedNode hands
        /// it back once and then removes it.
        /// </summary>
        Dictionary<ModelItem, LayoutExtent> _equipementPreInsertBounds = new Dictionary<ModelItem, LayoutExtent>();

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private readonly CancellationTokenSource _token = new CancellationTokenSource();

        private readonly object _updateLock = new object();

        /// <summary>
        /// Resolves the presentation service lazily. Its presentation types decide how shifts and
        /// automatic placement treat an item.
        /// </summary>
        private ServiceReference<IPresentationService> _presentationRef = new ServiceReference<IPresentationService>();

        /// <summary>
        /// Queries every item view that belongs to this network view, and primes their properties
        /// in one batch so the loops that follow do not load them one by one.
        /// </summary>
        private IEnumerable<ItemView> GetItemViews()
        {
            ItemViewAccessor.QueryCriteria criteria = new ItemViewAccessor.QueryCriteria
            {
                NetworkView = _layout
            };

            IList<ItemView> allStuff = _layout.DataSource.Query<ItemView>(criteria);
            allStuff.PrimeProperties().Dispose();

            // some times the node is not deleted but the itemview. If that happens just ignore it.
            return allStuff.Where(itemView => itemView.AssociatedNode != null);
        }

        /// <summary>
        /// Runs at shutdown and persists positions that exist only in memory. Queued nodes that
        /// already have an item view get their stored coordinates overwritten from the cache. The
        /// remaining queued nodes get item views written through SetLinkLocation.
        /// </summary>
        private void FlushLocationsToDatabase()
        {
            Velroren.Production.Engineering.Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();

            if (model == null)
            {
                return;
            }

            // The queue is swapped out atomically for an empty set, so nodes queued while the
            // flush runs go into the new set and are not lost from a set being iterated.
            HashSet<ModelItem> updateQueue = Interlocked.Exchange(ref _updateQueue, new HashSet<ModelItem>());
            // this is the last time we can write locations to the database so load all the item views and check
            // which ones have related line items. Then update them with the correct values.
            using (INuTransaction t = NuDataManager.NewTransaction())
            {
                // Only item views whose node is still queued are touched here. Queued nodes with
                // no item view are handled by the second loop.
                IEnumerable<ItemView> alreadyExistingNodes = GetItemViews().Where((item) => updateQueue.Contains(item.AssociatedNode));

                foreach (ItemView itemView in alreadyExistingNodes)
                {
                    // transfer the memory value back to the database.
                    if (_networkLayout.TryGetValue(itemView.AssociatedNode, out NetworkLayoutItem nli))
                    {
                        t.Lock(itemView);
                        itemView.X = nli.X1;
                        itemView.Y = nli.Y1;
                        itemView.X1 = nli.X2;
                        itemView.Y1 = nli.Y2;
                    }
                    // The node leaves the local queue even when no cached entry was found, so the
                    // second loop never creates an item view for it.
                    updateQueue.Remove(itemView.AssociatedNode);
                }

                // These nodes have no stored item view yet. Only live nodes from the current
                // workspace model's data source are written, and each call to SetLinkLocation
                // opens and commits its own transaction.
                foreach (ModelItem node in updateQueue.Where((item) => item.IsGood))
                {
                    // write out the relationship location information back to the database.
                    if (ReferenceEquals(node.DataSource, model.DataSource) &&
                        _networkLayout.TryGetValue((node), out NetworkLayoutItem nli))
                    {
                        SetLinkLocation(node, new Point(nli.X1, nli.Y1), new Point(nli.X2, nli.Y2), false);
                    }
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Returns the smallest X and the smallest Y over all defined endpoints of the given items.
        /// Those values can come from different points. For example, (10,50) and (40,20) give
        /// (10,20). With no defined point the result is (NaN,NaN).
        /// </summary>
        public Point GetTopLeftCorner(DurableId[] items)
        {
            List<Point> points = new List<Point>();
            foreach (DurableId item in items)
            {
                ModelItem node = item.Resolve<ModelItem>();

                // Auto-adjust is on here, so an item with no position may be placed, and that
                // position is then cached as a side effect of this query.
                Line pts = GetNodePoints(node, true);
                if (!double.IsNaN(pts.Point1.X) && !double.IsNaN(pts.Point1.Y))
                {
                    points.Add(pts.Point1);
                }

                // A node stores the same point twice, so the second point is only considered when
                // it differs from the first.
                if (pts.Point2 != pts.Point1)
                {
                    if (!double.IsNaN(pts.Point2.X) && !double.IsNaN(pts.Point2.Y))
                    {
                        points.Add(pts.Point2);
                    }
                }
            }

            if (!points.Any())
            {
                return new Point(double.NaN, double.NaN);
            }

            return new Point(points.Min(o => o.X), points.Min(o => o.Y));
        }

        public PositionType GetCurrentPositionType()
        {
            return PositionType.Sketch;
        }

        /// <summary>
        /// Returns only the first endpoint. The position type argument is ignored, and the lookup
        /// follows GetNodePoints.
        /// </summary>
        public Point GetNodeLocation(DurableId itemId, PositionType positionType = PositionType.Sketch, bool autoAdjust = true)
        {
            ModelItem node = itemId.Resolve<ModelItem>();

            Line points = GetNodePoints(node, autoAdjust);
            return points.Point1;
        }

        /// <summary>
        /// This check is one-shot: a recorded pre-insert extent is returned and then removed, so a
        /// second call for the same node returns false with LayoutExtent.Unknown.
        /// </summary>
        public bool IsInsertedNode(ModelItem itemId, out LayoutExtent preInsertExtent)
        {
            if (_equipementPreInsertBounds.ContainsKey(itemId))
            {
                preInsertExtent = _equipementPreInsertBounds[itemId];
                _equipementPreInsertBounds.Remove(itemId);
                return true;
            }

            preInsertExtent = LayoutExtent.Unknown;
            return false;
        }

        /// <summary>
        /// A node is a degenerate link whose two endpoints are the same point. With insert set, the
        /// current extent is recorded first, and Dictionary.Add throws if an earlier record for
        /// this node was never taken by IsInsertedNode.
        /// </summary>
        public void SetNodeLocation(ModelItem itemId, Point point, bool insert = false, bool isNew = false)
        {
            if (insert)
            {
                _equipementPreInsertBounds.Add(itemId, GetExtent());
            }
            SetLinkLocation(itemId, point, point, isNew);
        }

        public void SetNodeLocation(DurableId itemId, Point point)
        {
            ModelItem node = itemId.Resolve<ModelItem>();
            SetLinkLocation(node, point, point, false);
        }

        public void SetNodeLocation(ModelItem itemId, Point point, INuTransaction t)
        {
            SetLinkLocation(itemId, point, point, t);
        }

        public void SetNodeLocation(DurableId itemId, Point point, INuTransaction t)
        {
            ModelItem node = itemId.Resolve<ModelItem>();
            SetLinkLocation(node, point, point, t);
        }

        public void GetLinkLocation(ModelItem itemId, out Point point1, out Point point2, bool autoAdjust = true)
        {
            Line points = GetNodePoints(itemId, autoAdjust);
            point1 = points.Point1;
            point2 = points.Point2;
        }

        /// <summary>
        /// Wraps the private overload in a transaction of its own and commits it. The overloads
        /// that take a transaction leave committing to the caller.
        /// </summary>
        public void SetLinkLocation(ModelItem item, Point point1, Point point2, bool isNew = false)
        {
            using (INuTransaction t = NuDataManager.NewTransaction())
            {
                SetLinkLocation(item, point1, point2, t, isNew);
                t.Commit();
            }
        }

        public void SetLinkLocation(ModelItem item, Point point1, Point point2, INuTransaction t)
        {
            SetLinkLocation(item, point1, point2, t, false);
        }

        public void SetLinkLocation(DurableId item, Point point1, Point point2, INuTransaction t)
        {
            ModelItem node = item.Resolve<ModelItem>();
            SetLinkLocation(node, point1, point2, t, false);
        }

        /// <summary>
        /// Finds the item view to update in this order: the id cached for the node, then a query of
        /// this view's item views (skipped when isNew says none can exist yet), then a newly
        /// created item view named after the node, or after its durable instance when it is not a
        /// NamedItem. A null item is ignored.
        /// </summary>
        private void SetLinkLocation(ModelItem item, Point point1, Point point2, INuTransaction t, bool isNew = false)
        {
            if (item == null)
            {
                return;
            }

            ItemView itemView = null;
            if (_networkLayout.TryGetValue(item, out NetworkLayoutItem layoutItem) && layoutItem.ItemViewId != null)
            {
                itemView = layoutItem.ItemViewId.Resolve<ItemView>();
            }

            if (itemView == null && !isNew)
            {
                itemView = GetItemViews().FirstOrDefault(v => v.AssociatedNode == item);
            }

            if (itemView == null)
            {
                itemView = _layout.DataSource.Create<ItemView>();
                itemView.Name = item is NamedItem ? ((NamedItem)item).Name : item.DurableId.Instance;
                itemView.AssociatedNode = item;
                itemView.NetworkView = _layout;
            }

            // Nothing is written or locked when all four coordinates already match within
            // DataHelper.AlmostEqual, which avoids empty edits to the item view.
            if (itemView == null ||
                !DataHelper.AlmostEqual(point1.X, itemView.X) ||
                !DataHelper.AlmostEqual(point1.Y, itemView.Y) ||
                !DataHelper.AlmostEqual(point2.X, itemView.X1) ||
                !DataHelper.AlmostEqual(point2.Y, itemView.Y1))
            {
                // The cache is updated before the store so reads see the new position at once. The
                // cache keeps the item view id it already had for this node.
                UpdateLinks(itemView.AssociatedNode, itemView.DurableId, point1.X, point1.Y, point2.X, point2.Y);
                t.Lock(itemView);
                itemView.X = point1.X;
                itemView.Y = point1.Y;
                itemView.X1 = point2.X;
                itemView.Y1 = point2.Y;
            }
        }

        /// <summary>
        /// Returns the two endpoints as a two-element array. The position type is ignored, and
        /// auto-adjust is always on.
        /// </summary>
        public Point[] GetLinkLocation(DurableId itemId, PositionType positionType = PositionType.Sketch)
        {
            Point[] points = new Point[2];

            GetLinkLocation(itemId.Resolve<ModelItem>(), out Point firstPoint, out Point secondPoint, true);
            points[0] = firstPoint;
            points[1] = secondPoint;

            return points;
        }

        public void ShiftLocation(DurableId itemId, Point pixelShift, DurableId baseId, LocationOperationType locationOperationType = LocationOperationType.DrillDown)
        {
            ModelItem node = itemId.Resolve<ModelItem>();
            ShiftLocation(node, pixelShift, baseId, locationOperationType);
        }

        /// <summary>
        /// Moves an item by an offset. Annotations, connectors and links move both endpoints, and
        /// endpoints that are still undefined are filled from the first connection's end items. Any
        /// other item moves one point. When baseId is given, the start position is taken from that
        /// item instead. For example, a base at (100,100) shifted by (20,-10) puts the item at
        /// (120,90).
        /// </summary>
        public void ShiftLocation(ModelItem itemId, Point pixelShift, DurableId baseId, LocationOperationType locationOperationType = LocationOperationType.DrillDown)
        {
            Point point1;
            Point point2;
            IPresentation presentation = _presentationRef.Get().GetPresentation(itemId.DurableId);
            if (presentation.Type == ModelItemType.Annotation ||
                presentation.Type == ModelItemType.Connector ||
                presentation.Type == ModelItemType.Link)
            {
                GetLinkLocation(itemId, out point1, out point2, true);
                TryGettingP1P2(presentation, ref point1, ref point2);

                if (baseId != null)
                {
                    // This overwrites both endpoints read above, so with a base item the shifted
                    // item's own position no longer matters.
                    GetLinkLocation(baseId.Resolve<ModelItem>(), out point1, out point2, true);

                    presentation = _presentationRef.Get().GetPresentation(baseId);
                    TryGettingP1P2(presentation, ref point1, ref point2);
                }

                point1.X += pixelShift.X;
                point1.Y += pixelShift.Y;
                point2.X += pixelShift.X;
                point2.Y += pixelShift.Y;

                SetLinkLocation(itemId, point1, point2);
                return;
            }

            // Not a link type: the item is moved as a single point, and SetNodeLocation writes
            // that point to both endpoints.
            point1 = GetNodeLocation(itemId.DurableId, PositionType.Sketch);

            if (baseId != null)
            {
                point1 = GetNodeLocation(baseId);
            }

            point1.X += pixelShift.X;
            point1.Y += pixelShift.Y;
            SetNodeLocation(itemId, point1);
        }

        public LayoutExtent GetLayoutExtent()
        {
            return GetExtent();
        }

        /// <summary>
        /// Recomputes the extent only while it is unknown. Otherwise the cached value is returned
        /// as it is. The scan starts from the corners of the unknown extent and widens them with
        /// the first point of every item view related to this layout. X and Y are widened
        /// independently, so a point with only one defined coordinate still counts.
        /// </summary>
        public LayoutExtent GetExtent()
        {
            if (_extent.Equals(LayoutExtent.Unknown))
            {
                double left = _extent.TopLeft.X;
                double top = _extent.TopLeft.Y;
                double right = _extent.BottomRight.X;
                double bottom = _extent.BottomRight.Y;

                IEnumerable<IDomainObject> items = Enumerable.Repeat(_layout, 1).PrimeRelationship("Items");
                foreach (ItemView itemView in items)
                {
                    if (itemView == null) { continue; }
                    // Auto-adjust is off so computing the extent never places items. Placement
                    // itself calls GetExtent, and this keeps the two from feeding into each other.
                    GetNodePoints(itemView.AssociatedNode, false, out double x, out double y);

                    if (!double.IsNaN(x))
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                    }

                    if (!double.IsNaN(y))
                    {
                        top = Math.Min(top, y);
                        bottom = Math.Max(bottom, y);
                    }
                }

                // A new extent is created only when some bound moved beyond AlmostEqual tolerance.
                if (!DataHelper.AlmostEqual(_extent.TopLeft.X, left) ||
                    !DataHelper.AlmostEqual(_extent.TopLeft.Y, top) ||
                    !DataHelper.AlmostEqual(_extent.BottomRight.X, right) ||
                    !DataHelper.AlmostEqual(_extent.BottomRight.Y, bottom))
                {
                    _extent = new LayoutExtent(left, top, right, bottom);
                }
            }

            return _extent;
        }

        /// <summary>
        /// Bounds the first point of each given equipment. Bounds start at opposite infinities so
        /// any defined coordinate replaces them. A side that no equipment defined stays infinite
        /// and is returned as NaN, which also covers an empty input.
        /// </summary>
        public LayoutExtent GetEquipmentExtent(IEnumerable<DurableId> equipmentDurableIds)
        {
            double left = double.PositiveInfinity;
            double top = double.PositiveInfinity;
            double right = double.NegativeInfinity;
            double bottom = double.NegativeInfinity;

            foreach (DurableId id in equipmentDurableIds)
            {
                ModelItem node = id.Resolve<ModelItem>();
                GetNodePoints(node, false, out double x, out double y);
                if (!double.IsNaN(x))
                {
                    left = Math.Min(left, x);
                    right = Math.Max(right, x);
                }

                if (!double.IsNaN(y))
                {
                    top = Math.Min(top, y);
                    bottom = Math.Max(bottom, y);
                }
            }

            return new LayoutExtent(
                DataHelper.IsNaNOrInfinity(left) ? double.NaN : left, DataHelper.IsNaNOrInfinity(top) ? double.NaN : top,
                DataHelper.IsNaNOrInfinity(right) ? double.NaN : right, DataHelper.IsNaNOrInfinity(bottom) ? double.NaN : bottom);
        }

        public void SetLinkEndPointLocation(DurableId item, Point point1, Point point2)
        {
            SetLinkLocation(item.Resolve<ModelItem>(), point1, point2, false);
        }

        /// <summary>
        /// Returns the cached annotation location. When the node is not cached and the background
        /// load has finished, null is returned because the load has already seen every stored item
        /// view. Before that, the store is queried for an item view of the node.
        /// </summary>
        public AnnotationLocation GetAnnotationLocation(DurableId itemId)
        {
            ModelItem modelItem = itemId.Resolve<ModelItem>();
            if (_networkLayout.TryGetValue(modelItem, out NetworkLayoutItem entry))
            {
                return entry.AnnotationLocation;
            }

            // if the task has run to completion then our default postion has already been applied.
            if (_updateTask.Status == TaskStatus.RanToCompletion)
            {
                return null;
            }

            INuDataSource ds = _layout.DataSource;

            if (ds == null)
            {
                return null;
            }

            ItemViewAccessor.QueryCriteria criteria = new ItemViewAccessor.QueryCriteria();
            ItemView itemView = ds.Query<ItemView>(criteria).FirstOrDefault(v => v.AssociatedNode == modelItem);

            return itemView?.AnnotationLocation;
        }

        /// <summary>
        /// Updates an annotation's offsets and collapsed flag. This only happens for a node whose
        /// cached entry carries an item view id. In every other case the transaction is disposed
        /// without a commit and null is returned.
        /// </summary>
        public AnnotationLocation SetAnnotationLocation(DurableId itemId, double xOffet, double yOffset, bool isCollapsed)
        {
            AnnotationLocation annotationLocation = null;
            using (INuTransaction t = NuDataManager.NewTransaction())
            {
                ModelItem modelItem = itemId.Resolve<ModelItem>();
                ItemView itemView = null;
                if (_networkLayout.TryGetValue(modelItem, out NetworkLayoutItem entry) &&
                    entry.ItemViewId != null)
                {
                    itemView = entry.ItemViewId.Resolve<ItemView>();
                }

                if (itemView != null)
                {
                    // The item view has no annotation location yet, so one is created and
                    // attached. The same object is stored on the cache entry so
                    // GetAnnotationLocation sees it without a query.
                    if (itemView.AnnotationLocation == null)
                    {
                        t.Lock(itemView);
                        itemView.AnnotationLocation = _layout.DataSource.Create<AnnotationLocation>();
                        entry.AnnotationLocation = itemView.AnnotationLocation;
                    }

                    annotationLocation = itemView.AnnotationLocation;
                    t.Lock(itemView.AnnotationLocation);
                    annotationLocation.XOffset = xOffet;
                    annotationLocation.YOffset = yOffset;
                    annotationLocation.Collapsed = isCollapsed;
                    t.Commit();
                }
            }
            return annotationLocation;
        }

        /// <summary>
        /// EndUpdates must run first: it flushes queued positions through GetItemViews, which needs
        /// _layout and the cache, and both are cleared below.
        /// </summary>
        public void Dispose()
        {
            EndUpdates();

            foreach (IDisposable subscription in _subscriptions)
            {
                subscription.Dispose();
            }

            _presentationRef.Dispose();
            _presentationRef = null;

            _networkLayout?.Clear();
            _layout = null;
            _token?.Dispose();
        }

        /// <summary>
        /// Starts the background load. The token is passed to StartNew as well, so cancelling it
        /// before or during the run makes the task end as cancelled rather than faulted.
        /// </summary>
        private Task GetUpdateTask()
        {
            CancellationToken token = _token.Token;
            return Task.Factory.StartNew(() => UpdateLinkDataFromDatabase(_layout, token), token);
        }

        /// <summary>
        /// Cancels the background load, waits for it, and then flushes. Waiting first means the
        /// load no longer writes the cache while the flush reads it.
        /// </summary>
        private void EndUpdates()
        {
            _token.Cancel();

            try
            {
                _updateTask.Wait();
            }
            catch (AggregateException exception)
            {
                // Cancellation of the load is expected here and swallowed. Any other inner
                // exception is thrown again in a new AggregateException by Handle.
                exception.Handle(x => x is TaskCanceledException);
            }

            try
            {
                // A failed flush is logged and not rethrown, so Dispose can still release the
                // subscriptions and other resources after it.
                FlushLocationsToDatabase();
            }
            catch (Exception ex)
            {
                NuLogger.Error(StringTable.DesktopModule_ModuleInitialised, ex);
            }
        }

        /// <summary>
        /// Fills the cache from the stored item views. The token is checked before each one so
        /// EndUpdates can stop a long load between items. Item views that IsContainer matches are
        /// skipped.
        /// </summary>
        private void UpdateLinkDataFromDatabase(NetworkView layout, CancellationToken token)
        {
            IEnumerable<ItemView> itemViews = GetItemViews();

            foreach (ItemView itemView in itemViews)
            {
                token.ThrowIfCancellationRequested();

                if (!IsContainer(itemView))
                {
                    AddItemView(itemView);
                }
            }
        }

        /// <summary>
        /// Caches a stored item view's coordinates and annotation location unless the node is
        /// already cached. The first point is then offered for automatic placement, which acts only
        /// when that point is undefined.
        /// </summary>
        private void AddItemView(ItemView itemView)
        {
            if (_networkLayout.ContainsKey(itemView.AssociatedNode))
            {
                return;
            }
            Line line = new Line(itemView.X, itemView.Y, itemView.X1, itemView.Y1);

            UpdateLinks(itemView.AssociatedNode, itemView.DurableId, itemView.X, itemView.Y, itemView.X1, itemView.Y1, itemView.AnnotationLocation);
            SetLinkEndPointLocation(itemView.AssociatedNode, itemView.DurableId, line.Point1);
        }

        /// <summary>
        /// Places a node whose current point is undefined and whose presentation type allows
        /// adjustment. When connected equipment is found both upstream and downstream, the node
        /// goes on the line between them. With no upstream equipment, it goes next to the last
        /// placed node. Returns true when a position was set. When upstream equipment is found but
        /// no downstream equipment, it returns false and the node stays unplaced.
        /// </summary>
        private bool SetLinkEndPointLocation(ModelItem itemId, DurableId node, Point currentPosition)
        {
            if (NeedsAdjustment(itemId, currentPosition))
            {
                Point middlePoint;
                int inPixels = 0;
                int outPixels = 0;

                // use a list of ModelItems to keep track of nodes we have checked.
                List<ModelItem> visitedList = new List<ModelItem> { itemId };
                // The count of steps back to positioned upstream equipment, or -1 when none is
                // found. Only a positive count leads to interpolation.
                inPixels = GetCenterPointMeasureDistance(true, visitedList, out middlePoint, inPixels);
                // we do have a preceeding node
                if (inPixels > 0)
                {
                    // The visited list is reset to the node alone so the downstream search does
                    // not count the upstream targets as visited.
                    visitedList.Clear();
                    visitedList.Add(itemId);
                    Point end;
                    outPixels = GetCenterPointMeasureDistance(false, visitedList, out end, outPixels);

                    // we have a preceeding and aftereward node
                    if (outPixels > 0)
                    {
                        // Interpolates between the upstream point and the downstream point in
                        // proportion to the step counts. For example, with one step each way,
                        // upstream at (0,0) and downstream at (100,50), the total is 2, the slopes
                        // are 50 and 25, and the node lands at the midpoint (50,25).
                        int pixelDistance = outPixels + inPixels;
                        // determine the slope by dividing y distance anad x distance over entire node separated distance (preceedoing plus aftereward) 
                        double slopeX = (end.X - middlePoint.X) / pixelDistance;
                        double slopeY = (end.Y - middlePoint.Y) / pixelDistance;
                        // take the inpixels then move forward the multiple of both slopes
                        double x = middlePoint.X + (slopeX * inPixels);
                        double y = middlePoint.Y + (slopeY * inPixels);

                        // create a new point using that incremented positions and use it as a position for this new node
                        Point pointX = new Point(x, y);
                        // A node is stored with both endpoints equal. UpdateLinks does nothing
                        // when there is no item view id, and GetNodePoints then returns
                        // Line.Empty.
                        UpdateLinks(itemId, node, pointX.X, pointX.Y, pointX.X, pointX.Y);
                        return true;
                    }
                }
                else
                {
                    // no preceeding node, so place it next to the last placed node or the top left of the layout
                    Point location;
                    // The diagonal offset keeps successive automatically placed nodes from
                    // stacking on the same spot.
                    if (_last.HasValue)
                    {
                        location = new Point(_last.Value.X + 30, _last.Value.Y + 30);
                    }
                    else
                    {
                        LayoutExtent layoutExtent = GetExtent();
                        location = new Point(layoutExtent.TopLeft.X + 30, layoutExtent.TopLeft.Y + 30);
                    }

                    // With no previous placement, an unknown or empty layout can give a NaN or
                    // infinite corner, so a fixed point of (30,40) is used instead.
                    if (double.IsNaN(location.X) || double.IsNaN(location.Y) || double.IsInfinity(location.X) || double.IsInfinity(location.Y))
                    {
                        location = new Point(30, 40);
                    }

                    _last = location;

                    // Unlike the interpolated case, this entry is created even when the item view
                    // id is null, and it is always queued for the flush.
                    NetworkLayoutItem layout = new NetworkLayoutItem(itemId, node)
                    {
                        X1 = location.X,
                        X2 = location.X,
                        Y1 = location.Y,
                        Y2 = location.Y
                    };
                    _networkLayout[itemId] = layout;

                    lock (_updateLock)
                    {
                        _updateQueue.Add(itemId);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a node whose point is undefined can need adjustment. For a cached node, the
        /// type-based decision is worked out once and stored on the entry, so later calls skip the
        /// presentation lookup.
        /// </summary>
        private bool NeedsAdjustment(ModelItem itemId, Point currentPosition)
        {
            if (double.IsNaN(currentPosition.X) || double.IsNaN(currentPosition.Y))
            {
                IPresentation pres = _presentationRef.Get().GetPresentation(itemId.DurableId);

                if (_networkLayout.TryGetValue(itemId, out NetworkLayoutItem existing))
                {
                    if (!existing.IsAdjustmentNecessary.HasValue)
                    {
                        existing.IsAdjustmentNecessary = IsAdjustmentNecessary(pres);
                    }
                    return existing.IsAdjustmentNecessary.GetValueOrDefault();
                }

                return IsAdjustmentNecessary(pres);
            }

            return false;
        }

        /// <summary>
        /// Placement applies to every presentation type except the five listed here, which are not
        /// placed by this code. A missing presentation never gets adjusted.
        /// </summary>
        private static bool IsAdjustmentNecessary(IPresentation pds)
        {
            if (pds != null)
            {
                ModelItemType type = pds.Type;
                return type != ModelItemType.CasingTubingAnnular &&
                       type != ModelItemType.Tubing &&
                       type != ModelItemType.Annotation &&
                       type != ModelItemType.Connector &&
                       type != ModelItemType.Link;
            }
            return false;
        }

        /// <summary>
        /// Creates or updates the cached entry of a node. Nothing is stored without both a node and
        /// an item view id. An annotation location is only replaced when a non-null one is given.
        /// The item view id of an existing entry is kept.
        /// </summary>
        private void UpdateLinks(ModelItem itemId, DurableId itemViewId, double x1, double y1, double x2, double y2, AnnotationLocation annotationLocation = null)
        {
            if (itemId == null || itemViewId == null)
            {
                return;
            }

            // GetOrAdd keeps an existing entry, so any adjustment flag or annotation location
            // already on it survives a coordinate update.
            NetworkLayoutItem entry = _networkLayout.GetOrAdd(itemId, x => new NetworkLayoutItem(itemId, itemViewId));

            entry.X1 = x1;
            entry.Y1 = y1;
            entry.X2 = x2;
            entry.Y2 = y2;

            if (annotationLocation != null)
            {
                entry.AnnotationLocation = annotationLocation;
            }
        }

        /// <summary>
        /// Follows the first connection into or out of the first item in visitedFrom. For
        /// equipment, that is the connections to it or from it. Any other item is treated as a
        /// connection itself. Each pass adds one to the pixels count. The count is returned when
        /// the equipment at the far end has a defined endpoint, and -1 is returned when there is no
        /// usable connection or no defined point.
        /// </summary>
        private int GetCenterPointMeasureDistance(bool incoming, List<ModelItem> visitedFrom, out Point currentPosition, int pixels)
        {
            ModelItem from = visitedFrom.FirstOrDefault();
            Equipment target;

            do
            {
                currentPosition = new Point();
                pixels++;

                List<Connection> connections;
                Equipment equipment = from as Equipment;
                if (equipment != null)
                {
                    connections = incoming
                        ? Connection.GetConnectionsTo(equipment).ToList()
                        : Connection.GetConnectionsFrom(equipment).ToList();
                }
                else
                {
                    // turn from into another connection
                    connections = new[] { from as Connection }.ToList();
                }

                // A node with no connections in that direction, or an item that is neither
                // equipment nor a connection, ends the search with -1.
                if (connections.Any() == false || connections[0] == null)
                {
                    return -1;
                }

                Connection connection = connections[0];
                target = incoming ? connection.StartEquipment : connection.EndEquipment;

                // Auto-adjust is off so measuring a neighbour never places that neighbour in turn.
                Line points = GetNodePoints(target, false);
                foreach (Point p in new[] { points.Point1, points.Point2 })
                {
                    if (!double.IsNaN(p.X) && !double.IsNaN(p.Y))
                    {
                        currentPosition = new Point(p.X, p.Y);
                        return pixels;
                    }
                }

                visitedFrom.Add(target);
            }
            while (visitedFrom.Contains(target) == false);

            // no points found - return unknown index
            return -1;
        }

        /// <summary>
        /// Looks up a node's two endpoints. The cache is tried first. While the background load is
        /// still running, the store is queried because the node may not be cached yet. Both sources
        /// can leave all four values NaN. With autoAdjust set, an undefined node may be placed, and
        /// its newly cached line is returned.
        /// </summary>
        private Line GetNodePoints(ModelItem itemId, bool autoAdjust)
        {
            double x1 = double.NaN;
            double y1 = double.NaN;
            double x2 = double.NaN;
            double y2 = double.NaN;
            DurableId itemViewId = null;

            if (_networkLayout.TryGetValue(itemId, out NetworkLayoutItem layoutItem))
            {
                x1 = layoutItem.X1;
                y1 = layoutItem.Y1;
                x2 = layoutItem.X2;
                y2 = layoutItem.Y2;
                itemViewId = layoutItem.ItemViewId;
            }
            else
            {
                if (_updateTask.Status != TaskStatus.RanToCompletion)
                {
                    INuDataSource ds = _layout.DataSource;

                    if (ds != null)
                    {
                        ItemViewAccessor.QueryCriteria criteria = new ItemViewAccessor.QueryCriteria();
                        ItemView itemView = ds.Query<ItemView>(criteria).FirstOrDefault(v => v.AssociatedNode == itemId);

                        if (itemView != null)
                        {
                            x1 = itemView.X;
                            y1 = itemView.Y;
                            x2 = itemView.X1;
                            y2 = itemView.Y1;
                            itemViewId = itemView.DurableId;
                        }
                    }
                }
            }

            Line line = new Line(x1, y1, x2, y2);

            if (autoAdjust && SetLinkEndPointLocation(itemId, itemViewId, line.Point1))
            {
                // Placement succeeded without creating an entry, which happens for interpolation
                // when the item view id is null, so the result is all NaN.
                if (!_networkLayout.TryGetValue(itemId, out layoutItem))
                {
                    return Line.Empty;
                }

                return layoutItem.Line;
            }

            return line;
        }

        /// <summary>
        /// True when the node's durable instance starts with a string-table prefix, compared
        /// ignoring case. The background load skips those item views.
        /// </summary>
        private static bool IsContainer(ItemView iv)
        {
            return iv.AssociatedNode.DurableId.Instance.StartsWith(StringTable.PlannerServiceMeasurementManager3D_TryCreateManagerDisposingBusyCursorAfterThat, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A cheaper lookup of the first point only: the cache is read directly, and the full
        /// lookup runs only when the node is not cached.
        /// </summary>
        private void GetNodePoints(ModelItem itemId, bool autoAdjust, out double x, out double y)
        {
            if (_networkLayout.TryGetValue(itemId, out NetworkLayoutItem entry))
            {
                x = entry.X1;
                y = entry.Y1;
            }
            else
            {
                Point currentPosition = GetNodePoints(itemId, autoAdjust).Point1;
                x = currentPosition.X;
                y = currentPosition.Y;
            }
        }

        /// <summary>
        /// Adds every item view in the event group to the cache. Nodes that are already cached are
        /// left unchanged.
        /// </summary>
        private void OnItemViewCreated(object sender, DomainObjectEventGroup e)
        {
            IEnumerable<ItemView> itemViews = e.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<ItemView>();
            itemViews.ToList().ForEach(AddItemView);
        }

        /// <summary>
        /// Deleted item views reach UpdateItemView, which removes from the cache and the flush
        /// queue every one that is no longer good.
        /// </summary>
        private void OnItemViewDeleted(object sender, DomainObjectEventGroup e)
        {
            IEnumerable<ItemView> itemViews = e.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<ItemView>();
            itemViews.ToList().ForEach(UpdateItemView);
        }

        /// <summary>
        /// Changes to any of four named properties refresh the cached position. A fifth property
        /// only raises AnnotationInfoChanged.
        /// </summary>
        private void ChangeEventHandler(object sender, DomainObjectChangeEventArgs e)
        {
            ItemView itemView = sender as ItemView;

            if (e.PropertyNames.Contains(StringTable.DiagnosticsMultiUploaderViewModel_CreateTransferChart) ||
                e.PropertyNames.Contains(StringTable.AnalyticsModuleCalculator_CalculateOutputPeak) ||
                e.PropertyNames.Contains(StringTable.Common_Controllers_Unable_To_Connect_to_the_Controller) ||
                e.PropertyNames.Contains(StringTable.PlannerServiceMeasurementManager3D_TryCreateManagerDisposingBusyCursorAfterThat))
            {
                UpdateItemView(itemView);
            }

            if (e.PropertyNames.Contains(StringTable.PlannerServiceMeasurementManager3D_DisposeC))
            {
                InvokeLocationChanged(itemView);
            }
        }

        /// <summary>
        /// Brings the cache in line with one item view. A live one has its coordinates and
        /// annotation copied, the extent is dropped if the new points fall outside it, and
        /// LayoutChanged is raised. A dead one is dropped from the cache and the flush queue, and
        /// the extent is always dropped.
        /// </summary>
        private void UpdateItemView(ItemView itemView)
        {
            if (itemView == null)
            {
                return;
            }

            if (itemView.IsGood)
            {
                double x = itemView.X;
                double y = itemView.Y;
                double x1 = itemView.X1;
                double y1 = itemView.Y1;

                UpdateLinks(itemView.AssociatedNode, itemView.DurableId, x, y, x1, y1, itemView.AnnotationLocation);

                if (!_extent.Contains(x, y, x1, y1))
                {
                    _extent = LayoutExtent.Unknown;
                }

                LayoutChanged?.Invoke(this, new LayoutChangedEventArgs(new[] { itemView.AssociatedNode.DurableId }));
            }
            else
            {
                // If it is not good then remove any cached values for it as we shouldnt care about them anymore.

                _networkLayout.TryRemove(itemView.AssociatedNode, out NetworkLayoutItem _);
                lock (_updateLock)
                {
                    _updateQueue.Remove(itemView.AssociatedNode);
                }
                _extent = LayoutExtent.Unknown;
            }
        }

        private void InvokeLocationChanged(ItemView itemView)
        {
            AnnotationInfoChanged?.Invoke(this, new LayoutChangedEventArgs(new[] { itemView.AssociatedNode.DurableId }));
        }

        /// <summary>
        /// Two points as one value. The struct default is (0,0) to (0,0), so Empty is used when a
        /// line means no position, because its points are NaN.
        /// </summary>
        private struct Line
        {
            public Line(double x1, double y1, double x2, double y2)
                : this()
            {
                Point1 = new Point(x1, y1);
                Point2 = new Point(x2, y2);
            }

            public static Line Empty
            {
                get
                {
                    return new Line(double.NaN, double.NaN, double.NaN, double.NaN);
                }
            }

            public Point Point1 { get; private set; }

            public Point Point2 { get; private set; }
        }

        /// <summary>
        /// The cache entry of one node: its item view id, its two endpoints, its annotation
        /// location, and the stored result of the adjustment check.
        /// </summary>
        private class NetworkLayoutItem
        {
            public NetworkLayoutItem(ModelItem itemId, DurableId itemViewId, int id = int.MaxValue)
            {
                ItemId = itemId;
                ItemViewId = itemViewId;
                Id = id;
            }

            public ModelItem ItemId { get; private set; }

            public DurableId ItemViewId { get; private set; }

            /// <summary>
            /// Every construction in this class leaves this at int.MaxValue.
            /// </summary>
            public int Id { get; private set; }

            /// <summary>
            /// Null until NeedsAdjustment first decides. After that it holds the type-based answer
            /// so the presentation is not looked up again.
            /// </summary>
            public bool? IsAdjustmentNecessary { get; set; }

            public double X1 { get; set; }

            public double Y1 { get; set; }

            public double X2 { get; set; }

            public double Y2 { get; set; }

            public AnnotationLocation AnnotationLocation { get; set; }

            public Line Line
            {
                get
                {
                    return new Line(X1, Y1, X2, Y2);
                }
            }
        }

        private bool HasNoLocation(Equipment o)
        {
            return !HasLocation(o);
        }

        /// <summary>
        /// Returns true when none of the relevant equipment has a cached position. Built-in
        /// template wellheads and flowlines connected at both ends are left out. If nothing is
        /// left, All returns true.
        /// </summary>
        public bool RequireRelocate(Network network)
        {
            IEnumerable<WellHead> twinWellheads = network.Model.DataSource.GetAll<WellHead>().Where(o => o.IsBuiltinTemplate);
            List<Equipment> spacifericEquipments = network.Equipment.Except(twinWellheads).ToList();
            List<Equipment> allUnknownEquipments = spacifericEquipments.Except(spacifericEquipments.OfType<Flowline>().Where(flowline => flowline.ConnectionsTo.Any() && flowline.ConnectionsFrom.Any())).ToList();

            return allUnknownEquipments.All(HasNoLocation);
        }

        public bool HasLocation(DurableId item)
        {
            ModelItem node = item.Resolve<ModelItem>();
            return HasLocation(node);
        }

        /// <summary>
        /// Blocks until the background load finishes so that "not in the cache" means there is no
        /// stored position, not that the load is still running. Wait rethrows if the load faulted
        /// or was cancelled.
        /// </summary>
        private bool HasLocation(ModelItem item)
        {
            if (_updateTask.Status != TaskStatus.RanToCompletion)
            {
                _updateTask.Wait();
            }

            return _networkLayout.ContainsKey(item);
        }
        /// <summary>
        /// generic way to get location of node/wellitem endpionts
        /// </summary>
        /// <param name="designPresentation"></param>
        /// <param name="ip1"></param>
        /// <param name="ip2"></param>
        private void TryGettingP1P2(IPresentation designPresentation, ref Point ip1, ref Point ip2)
        {
            // do nothing if both points are defined
            if (double.IsNaN(ip1.X) || double.IsNaN(ip1.Y) || double.IsNaN(ip2.X) || double.IsNaN(ip2.Y))
            {
                // Only the first connection is used, and both points are replaced from its end
                // items even when only one of them was undefined.
                IEnumerable<ModelItemConnection> connections = designPresentation.GetConnections();
                if (connections != null)
                {
                    ModelItemConnection connection = connections.FirstOrDefault();
                    
                    if (connection?.StartItemDroid != null)
                    {
                        ip1 = GetNodeLocation(connection.StartItemDroid);
                    }

                    if (connection?.EndItemDroid != null)
                    {
                        ip2 = GetNodeLocation(connection.EndItemDroid);
                    }
                }
            }
        }
    
        /// <summary>
        /// Stores the subscription so Dispose can release it. The cast throws if the subscription
        /// is not IDisposable.
        /// </summary>
        private void AddSubscription(ISubscription subscription)
        {
            lock (_subscriptions)
            {
                _subscriptions.Add((IDisposable)subscription);
            }
        }
        
        /// <summary>
        /// Saves the visible region and scale on the default view of the current workspace's
        /// default network, which may not be the view this service was built for. Width and height
        /// come from the corners, so (0,0) to (800,600) stores 800 and 600. Nothing is written when
        /// every value already matches within tolerance.
        /// </summary>
        public void SetVisibleRegion(double viewScale, Point topLeft, Point bottomRight)
        {
            Velroren.Production.Engineering.Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            if (model == null)
            {
                return;
            }

            Network network = model.DefaultNetwork;
            if (network == null)
            {
                return;
            }

            NetworkView layout = network.DefaultView;
            if (layout == null)
            {
                return;
            }

            if (DataHelper.AlmostEqual(layout.ViewLeft, topLeft.X) &&
                DataHelper.AlmostEqual(layout.ViewRight, bottomRight.X)            &&
                DataHelper.AlmostEqual(layout.Width, bottomRight.X - topLeft.X)    &&
                DataHelper.AlmostEqual(layout.ViewTop, topLeft.Y)                  &&
                DataHelper.AlmostEqual(layout.ViewBottom, bottomRight.Y)           &&
                DataHelper.AlmostEqual(layout.Height, bottomRight.Y - topLeft.Y)   &&
                DataHelper.AlmostEqual(layout.ViewScale, viewScale)
                )
            {
                return;
            }

            using (INuTransaction t = NuDataManager.NewTransaction())
            {
                t.Lock(layout);

                layout.ViewLeft = topLeft.X;
                layout.ViewRight = bottomRight.X;
                layout.Width = bottomRight.X - topLeft.X;
                layout.ViewTop = topLeft.Y;
                layout.ViewBottom = bottomRight.Y;
                layout.Height = bottomRight.Y - topLeft.Y;
                layout.ViewScale = viewScale;
                // Exceptions are collected by the commit instead of thrown, and only the first one
                // is rethrown to the caller.
                t.Commit(out Collection<Exception> exceptions);

                if (exceptions.Any())
                {
                    throw exceptions.First(); // throw the first one
                }
            }
        }

        /// <summary>
        /// Reads the region back from the same default view. When there is no model, network or
        /// view, both corners are NaN and the scale is 1.
        /// </summary>
        public void GetVisibleRegion(out double viewScale, out Point topLeft, out Point bottomRight)
        {
            Velroren.Production.Engineering.Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();

            if (model != null)
            {
                Network network = model.DefaultNetwork;
                if (network != null)
                {
                    NetworkView networkLayout = network.DefaultView;
                    if (networkLayout != null)
                    {
                        topLeft = new Point(networkLayout.ViewLeft, networkLayout.ViewTop);
                        bottomRight = new Point(networkLayout.ViewRight, networkLayout.ViewBottom);

                        viewScale = networkLayout.ViewScale;
                        return;
                    }
                }
            }

            topLeft = new Point(double.NaN, double.NaN);
            bottomRight = new Point(double.NaN, double.NaN);
            viewScale = 1;
        }
    }
}
