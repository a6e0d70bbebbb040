/*
 * Caches schematic node positions and link trajectories per durable id, in both a normal and a
 * clustered view, and writes changes back to surface locations and simple geographic surveys on a
 * background task. Presentation events fill and prune the caches. The first such event computes
 * the network extent, optionally preloads flowline trajectories, calls the completion callback and
 * releases callers blocked in IsNetworkExtentDefined. The setters update the caches, adjust the
 * cached network extent, enqueue copies of changed values and call SaveCacheOnFlush, which starts
 * a FlushQueue task only when no earlier request is still pending. Clusters are built lazily from
 * the connection graph into clusterCache (leader to members) and linkNodeCache (member to leader),
 * and are marked for rebuild after presentation events and surface location deletions.
 */
#region
using System;
#endregion
#region
using System.Collections.Concurrent;
#endregion
#region
using System.Collections.Generic;
#endregion
#region
#endregion
#region
using System.Linq;
#endregion
#region
using System.Threading;
#endregion
#region
using System.Threading.Tasks;
#endregion
#region
using System.Windows;
#endregion
#region
using Velroren.Production.Common.Diagnostics;
#endregion

#region
using Velroren.Production.Engineering.Common;
#endregion
#region
using Velroren.Production.Engineering.Common.Primitives;
#endregion
#region
using Velroren.Production.Engineering.Common.Services;
#endregion
#region
using Velroren.Production.Engineering.Common.Subscription;
#endregion
#region
using Velroren.Production.Engineering.Desktop.Utility;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure.Data;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
#endregion
#region
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
#endregion
#region
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
#endregion

namespace Velroren.Production.Engineering.Desktop.Services
{
	/// <summary>
	///     Location service that caches the schematic positions and trajectories of the equipment of a network
	///     and saves them to the model in the background
	/// </summary>
	internal class NetworkEquipmentLocationService : IEquipmentLocationService, IPositionService, IDisposable
	{
		#region Constructor

		/// <summary>
		/// Static, so it is shared by every instance of the service; only the public Relocate takes
		/// it, so relocations of different networks run one at a time.
		/// </summary>
		private static readonly object LockObject = new object();

		/// <summary>
		/// Serialises the two flush passes, FlushSchematicPositionCache and
		/// ProcessStateChangedQueue, so their model transactions and queue swaps never interleave.
		/// </summary>
		private readonly object flushLockObject = new object();

		/// <summary>
		/// Taken from flushTaskCancellationTokenSource and passed to Task.Factory.StartNew, so a
		/// flush task that has not started yet is cancelled once Dispose cancels the source.
		/// </summary>
		private readonly CancellationToken cancellationToken;
		private readonly INetworkLayoutService networkLayoutService;
		private readonly IPresentationService presentationService;
		private readonly Network network;
		private readonly IDomainObjectHost domainObjectHost;
		private readonly ISubscription presentationEventSubscription;
		private readonly Action<IEquipmentLocationService> initializeCompletedCallBackHandler;
		/// <summary>
		/// Set by the first OnPresentationChanged call and never reset, so the one-time
		/// initialisation there runs once per instance.
		/// </summary>
		private bool isInitialized;
		private Task flushStateChangedTask;
		/// <summary>
		/// Fallback extent that GetExtent returns when the computed network extent is missing or
		/// invalid; it stays null until UpdateViewExtent is called.
		/// </summary>
		private GeographicExtent currentViewExtent;
		/// <summary>
		/// Map size extent, used by GetLayoutExtent to widen a degenerate layout extent or to
		/// replace it entirely.
		/// </summary>
		private GeographicExtent rawMapExtent;
		/// <summary>
		/// Bounding box of the valid positions in schematicPositionCache, or null; it is grown in
		/// place by AdjustExtent or rebuilt by ComputeNetworkExtent.
		/// </summary>
		private GeographicExtent networkExtent;
		/// <summary>
		/// False means networkExtent must be recomputed before use; InvalidateLocationCache and
		/// AdjustExtent clear it and ComputeNetworkExtent sets it.
		/// </summary>
		private bool isNetworkExtentDefinedFlag;
		/// <summary>
		/// Snapshot of the layout extent used by both projection directions; it is kept until
		/// InvalidateLocationCache clears it, so projections made between invalidations use the
		/// same mapping.
		/// </summary>
		private GeographicExtent _preInsertNetworkViewExtent;
		private GeographicExtent _preInsertSchematicExtent;
		/// <summary>
		/// Number of flush requests since the running flush task started; the 0 to 1 transition
		/// starts a task and FlushQueue resets it to 0 once no new requests have arrived.
		/// </summary>
		private int flushQueueOperationCount;
		/// <summary>
		/// Count of forced flush requests; FlushQueue swaps it to 0, and a nonzero value makes that
		/// pass re-enqueue every cached position and clustered trajectory.
		/// </summary>
		private int flushStateChangedCount;
		/// <summary>
		/// Handle of the most recently started flush task, taken and waited on by Dispose.
		/// </summary>
		private Task flushQueueOperationTask;
		/// <summary>
		/// True only while Relocate moves items, so that the many per-item updates skip extent
		/// recomputation until the move is finished.
		/// </summary>
		private bool suppressLocationCache;
		/// <summary>
		/// Volatile because it is read and cleared on different threads; false means the cluster
		/// caches must be rebuilt on next access.
		/// </summary>
		private volatile bool hasClusterInit;
		/// <summary>
		/// Copy of the preloadPositions constructor argument; when true, the first presentation
		/// event fills both trajectory caches for all flowlines.
		/// </summary>
		private bool loadCompletedWithPosition;

		/// <summary>
		/// Positions for the clustered view, keyed by the id that was asked for, which may be a
		/// cluster member that shares its leader's position.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, GeographicPoint> schematicClusteredPositionCache = new ConcurrentDictionary<DurableId, GeographicPoint>();
		/// <summary>
		/// Positions for the normal schematic view; this is the source of the network extent and of
		/// the node positions written to surface locations.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, GeographicPoint> schematicPositionCache = new ConcurrentDictionary<DurableId, GeographicPoint>();
		/// <summary>
		/// Flowline trajectories for the clustered view; this cache, not the normal one, is what
		/// ProcessStateChangedQueue writes into the flowline surveys.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, Tuple<DurableId, GeographicLine>> schematicClusteredSurveyPositionCache = new ConcurrentDictionary<DurableId, Tuple<DurableId, GeographicLine>>();
		private readonly ConcurrentDictionary<DurableId, Tuple<DurableId, GeographicLine>> schematicSurveyPositionCache = new ConcurrentDictionary<DurableId, Tuple<DurableId, GeographicLine>>();
		/// <summary>
		/// Trajectories of links that are not flowlines, kept only in memory and never written to
		/// the model by the flush.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, Tuple<DurableId, GeographicLine>> schematicLinkTrajectoryCache = new ConcurrentDictionary<DurableId, Tuple<DurableId, GeographicLine>>();
		/// <summary>
		/// Not readonly because FlushSchematicPositionCache swaps in a fresh queue each pass; items
		/// are snapshots cloned at enqueue time.
		/// </summary>
		private ConcurrentQueue<Tuple<DurableId, GeographicPoint>> flushQueue = new ConcurrentQueue<Tuple<DurableId, GeographicPoint>>();
		/// <summary>
		/// Pending flowline trajectories to write to the model, each a clone taken from the
		/// clustered survey cache.
		/// </summary>
		private readonly ConcurrentQueue<Tuple<DurableId, GeographicLine>> flushStateChangeQueue = new ConcurrentQueue<Tuple<DurableId, GeographicLine>>();
		/// <summary>
		/// Maps a cluster member to the leader it was first registered under; items present here
		/// are never treated as leaders.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, DurableId> linkNodeCache = new ConcurrentDictionary<DurableId, DurableId>();
		private readonly List<ISubscription> subscriptions = new List<ISubscription>();
		/// <summary>
		/// Maps a surface location id to the equipment or nodal measurement point that holds it;
		/// filled only by UpdateDomainModel.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, DurableId> surfaceLocationEquipmentCache = new ConcurrentDictionary<DurableId, DurableId>();
		/// <summary>
		/// Presentations currently reported by the presentation event subscription;
		/// EnsureClusterinitialized builds clusters from it.
		/// </summary>
		private readonly HashSet<IPresentation> presentations = new HashSet<IPresentation>();
		/// <summary>
		/// Per-item list of connections, cleared on every presentation event and every
		/// ShiftLocation so connection changes are picked up.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, IEnumerable<ModelItemConnection>> connectionsCache = new ConcurrentDictionary<DurableId, IEnumerable<ModelItemConnection>>();
		private readonly CancellationTokenSource flushTaskCancellationTokenSource = new CancellationTokenSource();
		/// <summary>
		/// Maps a cluster leader to its other members; a standalone item appears as a leader with
		/// an empty list.
		/// </summary>
		private readonly ConcurrentDictionary<DurableId, List<DurableId>> clusterCache = new ConcurrentDictionary<DurableId, List<DurableId>>();
		/// <summary>
		/// Stays unsignalled until the first presentation event has completed initialisation;
		/// IsNetworkExtentDefined waits on it.
		/// </summary>
		private readonly ManualResetEvent loadCompletedChangedEvent = new ManualResetEvent(false);
		/// <summary>
		/// Last point that adjusted the extent, used to skip repeated work for the same
		/// coordinates; reset by InvalidateLocationCache.
		/// </summary>
		private GeographicPoint pointLocationChangedCache = new GeographicPoint();
		/// <summary>
		/// Line compared against in the trajectory overload of AdjustExtent; reset by
		/// InvalidateLocationCache.
		/// </summary>
		private GeographicLine pointsChangedCache = new GeographicLine();

		/// <summary>
		///     Constructor of NetworkEquipmentLocationService
		/// </summary>
		/// <param name="network">
		///     Network this location service applies to. Service operations only assume the particular
		///     network. No operations involving multiple networks are defined by this service
		/// </param>
		/// <param name="networkLayoutService">A layout service this locationService should work on</param>
		/// <param name="initializeCompletedCallBack">
		///     A call back for notifying NetworkEquipmentLocationService is fully
		///     initialised.
		/// </param>
		public NetworkEquipmentLocationService(Network network, INetworkLayoutService networkLayoutService, Action<IEquipmentLocationService> initializeCompletedCallBack, bool preloadPositions = true)
			: this(
				network, networkLayoutService, initializeCompletedCallBack, ServiceDirectory.GetService<IDomainObjectHost>(), ServiceDirectory.GetService<IPresentationService>(), ServiceDirectory.GetService<IPresentationEventService>(), preloadPositions)
		{
		}

		/// <summary>
		///     Constructor of NetworkEquipmentLocationService
		/// </summary>
		/// <param name="network">
		///     Network this location service applies to. Service operations only assume the particular
		///     network. No operations involving multiple networks are defined by this service
		/// </param>
		/// <param name="networkLayoutService">A layout service this locationService should work on</param>
		/// <param name="initializeCompletedCallBack"></param>
		/// <param name="domainObjectHost"></param>
		/// <param name="presentationService"></param>
		/// <param name="presentationEventService"></param>
		/// <param name="preloadPositions">indicate whether the position should be preloaded for full Network load</param>
		public NetworkEquipmentLocationService(Network network, INetworkLayoutService networkLayoutService, Action<IEquipmentLocationService> initializeCompletedCallBack, IDomainObjectHost domainObjectHost,
			IPresentationService presentationService, IPresentationEventService presentationEventService, bool preloadPositions)
		{
			// All five dependencies are required; the completion callback may be null, since
			// OnPresentationChanged checks it before calling.
			if (network == null)
			{
				throw new ArgumentNullException("network");
			}

			if (networkLayoutService == null)
			{
				throw new ArgumentNullException("networkLayoutService");
			}

			if (domainObjectHost == null)
			{
				throw new ArgumentNullException("domainObjectHost");
			}

			if (presentationService == null)
			{
				throw new ArgumentNullException("presentationService");
			}

			if (presentationEventService == null)
			{
				throw new ArgumentNullException("presentationEventService");
			}

			this.network = network;
			this.networkLayoutService = networkLayoutService;
			this.presentationService = presentationService;
			this.domainObjectHost = domainObjectHost;
			initializeCompletedCallBackHandler = initializeCompletedCallBack;

			// Only read on the first presentation event, to decide whether flowline trajectories
			// are loaded into both caches up front.
			loadCompletedWithPosition = preloadPositions;

			// Delete and change handlers for surface locations are kept in subscriptions, which
			// FlushQueue suspends while it writes to the model and Dispose disposes.
			var accessor = SurfaceLocationAccessor.GetFacadeAccessor(domainObjectHost);
			subscriptions.Add(new AccessorDeletedSubscription(accessor, this.InvalidateDeletedSurfaceLocation, false));
			subscriptions.Add(new AccessorChangedSubscription(accessor, this.SurfaceLocationChanged, false));

			// Token captured once so every flush task started by SaveCacheOnFlush observes the
			// same cancellation source.
			this.cancellationToken = this.flushTaskCancellationTokenSource.Token;

			this.flushQueueOperationCount = 0;
			this.flushStateChangedCount = 0;
			// Only surface equipment types are delivered; this subscription drives all cache
			// filling and pruning, and Dispose releases it first.
			this.presentationEventSubscription = new PresentationEventSubscription(presentationEventService, this.OnPresentationChanged, ModelItemTypeExtensions.SurfaceEquipmentTypes);
		}

		/// <summary>
		/// Raised only by Relocate, after it finishes moving items, with the ids of the moved nodes
		/// and flowlines.
		/// </summary>
		public event EventHandler<LayoutChangedEventArgs> LayoutChanged;

		#endregion

		#region LayoutService

		/// <summary>
		///     Layout service associated with the location service. all layout information will be consistent with the layout
		///     service
		/// </summary>
		public INetworkLayoutService LayoutService
		{
			// All positions served by this service fall back to this layout service when no
			// surface location position exists.
			get
			{
				return networkLayoutService;
			}
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Collects the schematic points of the given items (every vertex for links, the single
		/// position for nodes), drops points with NaN coordinates, then takes the smallest X and
		/// largest Y. Example: points (2,5), (4,1) and (3,7) give (2,7).
		/// </summary>
		public Point GetTopLeftCorner(DurableId[] items)
		{
			var positions = new List<Point>();

			foreach (DurableId itemId in items)
			{
				var item = GetModelItem(itemId);

				if (item is Flowline || item is Connection)
				{
					var linkLocations = GetLinkLocation(itemId, PositionType.Schematic);

					if (linkLocations != null)
					{
						positions.AddRange(linkLocations.Where(HasValidCoordinates));
					}
				}
				else
				{
					var point = GetNodeLocation(itemId, PositionType.Schematic);

					if (HasValidCoordinates(point))
					{
						positions.Add(point);
					}
				}
			}

			// With no valid point at all, for example an empty id array, the result is a point
			// with NaN coordinates rather than an exception.
			if (!positions.Any())
			{
				return new Point(double.NaN, double.NaN);
			}

			return new Point(positions.Min(o => o.X), positions.Max(o => o.Y));
		}

		#endregion

		#region Cached Layout Related

		/// <summary>
		///     This method updates the current view extent. This method is called whenever the current view extent changes
		/// </summary>
		/// <param name="currentViewExtent">new view extent</param>
		/// <param name="mapSizeExtent"></param>
		public void UpdateViewExtent(GeographicExtent currentViewExtent, GeographicExtent mapSizeExtent)
		{
			// Only stored here; GetExtent uses the view extent as fallback and GetLayoutExtent
			// uses the map size extent for degenerate layouts.
			this.currentViewExtent = currentViewExtent;
			rawMapExtent = mapSizeExtent;
		}

		/// <summary>
		///     This method returns flag indicating whether network extents and the View extent is defined.
		/// </summary>
		/// <returns></returns>
		public bool IsNetworkExtentDefined()
		{
			// Blocks until the first presentation event has initialised the service when the
			// extent was never computed, or when presentations exist but the extent is missing or
			// not finite; the event stays set afterwards, so later waits return at once.
			if (!isNetworkExtentDefinedFlag || (presentations.Any() && (networkExtent == null || networkExtent.HasInfinityOrNaN())))
			{
				loadCompletedChangedEvent.WaitOne();
				ComputeNetworkExtent();
			}

			// An extent made only of infinite bounds, which ComputeNetworkExtent produces when no
			// position is valid, counts as not defined.
			return networkExtent != null && !networkExtent.HasInfinityOrNaN();
		}

		/// <summary>
		///     This method gets the geographic point type of the given geographic point whether start , end or mid
		/// </summary>
		/// <param name="trajectoryId">the trajectory ID</param>
		/// <param name="connectedEquipment">Connected equipment</param>
		/// <param name="isClustered">Indicates whether section is clustered true or false</param>
		/// <returns></returns>
		public GeographicPointType GetConnectedType(DurableId trajectoryId, DurableId connectedEquipment, bool isClustered)
		{
			// Only the first connection of the link is examined; the start end is checked before
			// the end, so a link whose both ends are in the same cluster reports Start.
			var connections = GetConnections(trajectoryId).ToList();

			if (connections.Any())
			{
				var firstConnection = connections.First();
				List<DurableId> clusterMembers = null;

				// In clustered mode the equipment stands for its whole cluster, so a link attached
				// to any member counts as attached to it; outside clustered mode clusterMembers
				// stays null and only a direct match counts.
				if (isClustered)
				{
					IsCluster(connectedEquipment, out clusterMembers);
				}

				if (firstConnection.StartItemDroid != null)
				{
					if (firstConnection.StartItemDroid == connectedEquipment || clusterMembers != null && clusterMembers.Contains(firstConnection.StartItemDroid))
					{
						return GeographicPointType.Start; //Line connected to current equipment from Startpoint
					}
				}

				if (firstConnection.EndItemDroid != null)
				{
					if (firstConnection.EndItemDroid == connectedEquipment || clusterMembers != null && clusterMembers.Contains(firstConnection.EndItemDroid))
					{
						return GeographicPointType.End; //Line connected to current equipment from Endpoint
					}
				}
			}

			return GeographicPointType.Mid; //Line not connected to current equipment
		}

		#endregion

		#region Schematic position

		/// <summary>
		///     Gets the location of an equipments, valid for both clustered and normal view
		/// </summary>
		/// <param name="item">Equipment</param>
		/// <param name="isClustered">Indicates whether items are clustered or not</param>
		/// <param name="layoutExtent">the layout extent</param>
		/// <returns></returns>
		public GeographicPoint GetLocation(DurableId item, bool isClustered, GeographicExtent layoutExtent = null)
		{
			// Clustered reads go to the cluster leader: an id that is not a leader is replaced by
			// its leader via SearchBuddy, so all members report the leader's position, cached
			// under the id that was asked for.
			GeographicPoint location;

			GeographicPoint existingLocation;

			if (isClustered)
			{
				var itemId = item;
				var equipmentExist = ExistInClusterCache(item);

				if (!equipmentExist)
				{
					itemId = SearchBuddy(item);
				}

				location = GetAllClusteredLocation(itemId, null);

				// The cache is written only when the entry is new or its X/Y differs, which keeps
				// the cache entry untouched on repeated reads of the same position.
				if (location != null && (!schematicClusteredPositionCache.TryGetValue(item, out existingLocation) || !existingLocation.EqualXY(location)))
				{
					var l = location;
					schematicClusteredPositionCache.AddOrUpdate(item, location, (key, old) => l);
				}
			}
			else
			{
				// Normal reads come from the schematic cache, then the surface location, then the
				// layout service; a new or moved result is cached and queued for saving, so a
				// plain read can trigger a model write.
				location = GetAllClusteredLocation(item, layoutExtent);

				if (location != null && (!schematicPositionCache.TryGetValue(item, out existingLocation) || !existingLocation.EqualXY(location)))
				{
					var l = location;
					schematicPositionCache.AddOrUpdate(item, location, (key, old) => l);
					AddToFlushQueue(item);
				}
			}

			return location;
		}

		/// <summary>
		///     Gets the clustered location of an equipments, valid only for clustered mode
		/// </summary>
		/// <param name="item">the item id</param>
		/// <returns></returns>
		public GeographicPoint GetClusteredLocation(DurableId item)
		{
			// Same as GetLocation in clustered mode without a layout extent.
			return GetLocation(item, true);
		}

		/// <summary>
		///     This method gets the cluster members of the given item
		/// </summary>
		/// <param name="item">the clustered item ID</param>
		/// <param name="clusterMembers">the list of clustered members</param>
		/// <returns></returns>
		public bool IsCluster(DurableId item, out List<DurableId> clusterMembers)
		{
			// The returned list is always a new list; it is empty when the item is null, is a
			// link, or is in no registered cluster.
			clusterMembers = new List<DurableId>();

			if (item == null)
			{
				return false;
			}

			// The cluster caches are rebuilt first if a presentation or deletion event has
			// invalidated them.
			EnsureClusterinitialized();
			var mItem = GetModelItem(item);

			if (mItem != null && !(mItem is Flowline) && !(mItem is Connection) && clusterCache != null)
			{
				List<DurableId> tempClusterMembers;

				if (clusterCache.TryGetValue(item, out tempClusterMembers))
				{
					// For a leader the result is its members plus the leader itself; a standalone
					// leader therefore yields a one-element list and true.
					clusterMembers = new List<DurableId>(tempClusterMembers) {item};

					//Exists
				}
				else
				{
					// For a member, the leader's entry is found by a linear scan over all clusters
					// and the result is that leader's members plus the leader.
					foreach (var dic in clusterCache)
					{
						if (dic.Value.Contains(item))
						{
							clusterMembers = new List<DurableId>(dic.Value) {dic.Key};

							break;
						}
					}
				}
			}

			if (clusterMembers.Any())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///     Sets geographic location of an equipment, this is valid for both translate and rotate operation
		/// </summary>
		/// <param name="item">Equipment Id</param>
		/// <param name="geographicPoint">Geographic Point</param>
		public void SetGeographicLocation(DurableId item, GeographicPoint geographicPoint)
		{
			// Goes through the clustered path with a translate operation, which also moves the
			// cluster leader's normal position.
			SetLocation(item, geographicPoint, true);
		}

		/// <summary>
		///     Sets geographic location of an equipments for rotate operation, please also specify whether location is cluster
		///     location or not
		/// </summary>
		/// <param name="item">Equipment Id</param>
		/// <param name="geographicPoint">Geographic Point</param>
		/// <param name="isClustered">Indicates whether it is clustered or not</param>
		/// <param name="insert"></param>
		public void SetLocation(DurableId item, GeographicPoint geographicPoint, bool isClustered, bool insert = false)
		{
			// Delegates with no separate schematic point, so the same point is used for both the
			// clustered and the normal cache.
			SetLocation(item, geographicPoint, isClustered, insert, null);
		}

		/// <summary>
		/// Moves every node and flowline from the current network extent into targetExtent, under
		/// the static lock; a null target or a network without equipment does nothing.
		/// </summary>
		public void Relocate(GeographicExtent targetExtent)
		{
			if (targetExtent == null)
			{
				return;
			}

			lock (LockObject)
			{
				var oldCount = network.Equipment.Count;

				if (oldCount > 0)
				{
					// The extent is recomputed from the current positions first, because it
					// becomes the source extent of the projection.
					InvalidateLinkAndSnake();
					// Suppressed so the per-item SetLocation and SetTrajectory calls below do not
					// recompute the extent while positions are half moved.
					suppressLocationCache = true;

					var networkNewExtent = GetExtent();

					// Nodes are listed before flowlines, so the id list passed to LayoutChanged
					// has all nodes first.
					var layoutEquipments = network.Equipment.Where(item => !(item is Flowline)).ToList();
					var layoutFlowLines = network.Equipment.Where(item => item is Flowline).ToList();
					layoutEquipments.AddRange(layoutFlowLines);

					var layoutEquipmentsBefore = new List<DurableId>();

					var schematicPositionCaches = new Dictionary<DurableId, GeographicPoint>();
					var schematicSurveyPositionCaches = new Dictionary<DurableId, Tuple<DurableId, GeographicLine>>();

					foreach (var layoutEquipment in layoutEquipments)
					{
						if (!(layoutEquipment is Flowline))
						{
							var layoutEquipmentAsWellhead = layoutEquipment as WellHead;

							// Template wellheads are left where they are and are not reported as
							// moved.
							if (layoutEquipmentAsWellhead == null || !layoutEquipmentAsWellhead.IsTemplate)
							{
								var layoutEquipmentId = ((OdtDomainObjectBase) layoutEquipment).DurableId;
								// Reading the positions and trajectories first captures them in
								// the old extent before any item is moved.
								schematicPositionCaches[layoutEquipmentId] = GetLocation(layoutEquipmentId, false);
								layoutEquipmentsBefore.Add(layoutEquipmentId);
							}
						}
						else
						{
							var layoutFlowLineId = ((OdtDomainObjectBase) layoutEquipment).DurableId;
							schematicSurveyPositionCaches[layoutFlowLineId] = new Tuple<DurableId, GeographicLine>(layoutFlowLineId, GetTrajectory(layoutFlowLineId, false));
							layoutEquipmentsBefore.Add(layoutFlowLineId);
						}
					}

					// Projects every captured position and the inner vertices of every captured
					// trajectory from the old extent into targetExtent, writing them back through
					// the normal setters.
					Relocate(schematicPositionCaches, schematicSurveyPositionCaches, networkNewExtent, targetExtent);

					suppressLocationCache = false;
					// With suppression lifted the extent is rebuilt once from all moved positions.
					InvalidateLinkAndSnake();

					if (LayoutChanged != null)
					{
						LayoutChanged(this, new LayoutChangedEventArgs(layoutEquipmentsBefore));
					}
				}
			}
		}

		/// <summary>
		/// Method to evaluate the start and/or endpoints of a simple geographic survey
		/// </summary>
		/// <param name="item"></param>
		/// <param name="isClustered"></param>
		/// <param name="startLocation"></param>
		/// <param name="endLocation"></param>
		/// <param name="startDefaultLocation">
		/// If specified, the location to use if no connection present close to current trajectory start.
		/// If not specified, the trajectory start location is used.
		/// </param>
		/// <param name="endDefaultLocation">
		/// If specified, the location to use if no connection present close to current trajectory end.
		/// If not specified, the trajectory end location is used.
		/// </param>
		public void GetStartEndLocation(DurableId item, bool isClustered, out GeographicPoint startLocation, out GeographicPoint endLocation, GeographicPoint startDefaultLocation = null, GeographicPoint endDefaultLocation = null)
		{
			// Both outputs start as new empty points, so a caller gets non-null values even when
			// the item has no connections or is a fictive self connection.
			startLocation = new GeographicPoint();
			endLocation = new GeographicPoint();

			var mItem = GetModelItem(item);

			if (mItem is Flowline || mItem is Connection)
			{
				// Only the first connection is used; its start and end items decide where each end
				// of the link sits.
				var connections = GetConnections(((OdtDomainObjectBase) mItem).DurableId).ToList();

				if (!connections.Any())
				{
					return;
				}

				var c = connections.First();
				var startItemDroid = c.StartItemDroid;
				var endItemDroid = c.EndItemDroid;

				// A connection whose both ends are the same equipment returns the two empty
				// points.
				if (startItemDroid != null && endItemDroid != null && startItemDroid == endItemDroid)
				{
					//Fictive connection between the same equipment
					return;
				}

				if (startItemDroid != null)
				{
					var l = GetLocation(startItemDroid, isClustered);

					// When the connected item has no position, an empty point carrying that item's
					// id is returned so the caller still learns which item the end belongs to.
					if (l == null)
					{
						l = new GeographicPoint();
						l.Id = startItemDroid;
					}

					startLocation = l;
				}
				else if (startDefaultLocation == null)
				{
					// A free start end falls back to the first vertex of the trajectory, with its
					// Id cleared to show it is not attached to equipment; a trajectory with fewer
					// than two points leaves the empty point.
					var l = GetTrajectory(item, isClustered);

					if (l != null && (l.Points.Count > 1))
					{
						startLocation = l.Start;

						if (startLocation != null)
						{
							startLocation.Id = null;
						}
					}
				}
				else
				{
					// When the caller supplies a default, it replaces the trajectory's first
					// vertex for a free start end.
					startLocation = startDefaultLocation;
				}

				if (endItemDroid != null)
				{
					var l = GetLocation(endItemDroid, isClustered);

					if (l == null)
					{
						l = new GeographicPoint();
						l.Id = endItemDroid;
					}

					endLocation = l;
				}
				else if (endDefaultLocation == null)
				{
					// A free end end falls back to the last trajectory vertex in the same way as
					// the start.
					var l = GetTrajectory(item, isClustered);

					if (l != null && (l.Points.Count > 1))
					{
						endLocation = l.End;

						if (endLocation != null)
						{
							endLocation.Id = null;
						}
					}
				}
				else
				{
					endLocation = endDefaultLocation;
				}
			}
			else if (mItem is NodalMeasurementPoint)
			{
				var theNodalMeasurementPoint = mItem as NodalMeasurementPoint;
				var connection = theNodalMeasurementPoint.ConnectionPoint;
				Equipment connectedEquipment = null;

				// The start equipment is preferred when the measurement point is on that side and
				// it is not a flowline; otherwise the end equipment is used unless it is a
				// flowline, which leaves no equipment.
				if (theNodalMeasurementPoint.ConnectedToStartEquipment && !(connection.StartEquipment is Flowline))
				{
					connectedEquipment = connection.StartEquipment;
				}
				else if (!(connection.EndEquipment is Flowline))
				{
					connectedEquipment = connection.EndEquipment;
				}

				// For a nodal measurement point only startLocation carries a result, null when no
				// usable equipment was found, and endLocation stays the empty point.
				startLocation = null;

				if (!DataHelper.IsNullObject(connectedEquipment) && connectedEquipment != null)
				{
					startLocation = GetLocation(((OdtDomainObjectBase) connectedEquipment).DurableId, isClustered);
				}
			}
			else
			{
				// A plain node has a single position, which is returned as both start and end.
				startLocation = GetLocation(item, isClustered);
				endLocation = startLocation;
			}
		}

		/// <summary>
		///     Get trajectory of an item
		/// </summary>
		/// <param name="item">item Id</param>
		/// <param name="isClustered">Indicates whether it clustered or not</param>
		/// <returns></returns>
		public GeographicLine GetTrajectory(DurableId item, bool isClustered)
		{
			// Flowlines are read from their cache or from the model survey and then snapped to
			// their current end equipment; other links are read from the link cache or built as a
			// straight line between their end items.
			GeographicLine trajectory = null;
			var mItem = GetModelItem(item);
			Tuple<DurableId, GeographicLine> existingClusteredTrajectory;

			if (mItem is Flowline)
			{
				var clusteredTrajectoryFound = (isClustered ? schematicClusteredSurveyPositionCache.TryGetValue(item, out existingClusteredTrajectory) : schematicSurveyPositionCache.TryGetValue(item, out existingClusteredTrajectory));

				trajectory = clusteredTrajectoryFound ? existingClusteredTrajectory.Item2 : GetSchematicSurveyFromModel(item);

				GeographicLine newTrajectory;

				// If either end no longer matches its equipment's position, the adjusted line is
				// stored back through SetTrajectory, which can also queue it for saving.
				var autoAdjusted = GetAutoAdjustedSurvey(item, isClustered, trajectory, out newTrajectory);

				if (autoAdjusted)
				{
					trajectory = newTrajectory;
					SetTrajectory(item, trajectory, isClustered);
				}
			}
			else
			{
				if (isClustered)
				{
					// Links other than flowlines have no clustered trajectory, so an empty line is
					// returned and nothing is cached.
					return new GeographicLine();
				}

				if (schematicLinkTrajectoryCache.TryGetValue(item, out existingClusteredTrajectory))
				{
					trajectory = existingClusteredTrajectory.Item2;

					if (trajectory != null)
					{
						GeographicLine newTrajectory;
						// Cached link lines are snapped to their end equipment too, and the cache
						// is updated only when an end moved.
						var autoAdjusted = GetAutoAdjustedSurvey(item, false, trajectory, out newTrajectory);

						if (autoAdjusted)
						{
							trajectory = newTrajectory;
							var updatedTuple = new Tuple<DurableId, GeographicLine>(item, trajectory);
							schematicLinkTrajectoryCache.AddOrUpdate(item, updatedTuple, (key, old) => updatedTuple);
						}
					}
				}
				else
				{
					GeographicPoint startLocation, endLocation;
					// With no cached line, a straight two-point line is built from the connected
					// items' normal positions; if either end has no item or no position, nothing
					// is cached and null is returned.
					GetConnectedLocations(item, false, out startLocation, out endLocation);

					if (startLocation != null && endLocation != null)
					{
						trajectory = new GeographicLine();
						trajectory.AddPoint(startLocation);
						trajectory.AddPoint(endLocation ?? startLocation);

						var trajTuple = new Tuple<DurableId, GeographicLine>(item, trajectory);
						schematicLinkTrajectoryCache.AddOrUpdate(item, trajTuple, (key, old) => trajTuple);
					}
				}
			}

			return trajectory;
		}

		/// <summary>
		/// Method to set offline trajectory
		/// </summary>
		/// <param name="item"></param>
		/// <param name="trajectory"></param>
		/// <param name="isClustered"></param>
		public void SetTrajectory(DurableId item, GeographicLine trajectory, bool isClustered)
		{
			// For flowlines both the clustered and the normal copy are stored, each snapped to the
			// equipment positions of its own view, so a change made in one view is reflected in
			// the other.
			var mItem = GetModelItem(item);
			Tuple<DurableId, GeographicLine> existingClusteredTrajectory;

			if (mItem is Flowline)
			{
				// Rebuilds invalidated clusters first, because snapping in the clustered view
				// resolves end items to their cluster leaders.
				EnsureClusterinitialized();

				if (isClustered)
				{
					GeographicLine newClusteredTrajectory;
					GetAutoAdjustedSurvey(item, true, trajectory, out newClusteredTrajectory);

					var exist = schematicClusteredSurveyPositionCache.TryGetValue(item, out existingClusteredTrajectory);

					// In clustered mode only a changed clustered copy is queued for saving, since
					// the model is written from the clustered survey cache.
					if (!exist || !existingClusteredTrajectory.Item2.EqualTrajectory(newClusteredTrajectory, GeographicPointType.Mid))
					{
						var updatedClusteredTuple = new Tuple<DurableId, GeographicLine>(item, newClusteredTrajectory);
						schematicClusteredSurveyPositionCache.AddOrUpdate(item, updatedClusteredTuple, (key, old) => updatedClusteredTuple);
						AddToFlushQueue(item);
					}

					GeographicLine newTrajectory;
					GetAutoAdjustedSurvey(item, false, trajectory, out newTrajectory);

					// The normal copy is updated in the cache without a flush entry or an extent
					// adjustment in this branch.
					if (!schematicSurveyPositionCache.TryGetValue(item, out existingClusteredTrajectory) || !existingClusteredTrajectory.Item2.EqualTrajectory(newTrajectory, GeographicPointType.Mid))
					{
						var updatedTuple = new Tuple<DurableId, GeographicLine>(item, newTrajectory);
						schematicSurveyPositionCache.AddOrUpdate(item, updatedTuple, (key, old) => updatedTuple);
					}
				}
				else
				{
					GeographicLine newTrajectory;
					GetAutoAdjustedSurvey(item, false, trajectory, out newTrajectory);

					var exist = schematicSurveyPositionCache.TryGetValue(item, out existingClusteredTrajectory);

					// In normal mode a changed normal copy also updates the network extent, with
					// exist telling AdjustExtent whether the flowline was cached before.
					if (!exist || !existingClusteredTrajectory.Item2.EqualTrajectory(newTrajectory, GeographicPointType.Mid))
					{
						var updatedTuple = new Tuple<DurableId, GeographicLine>(item, newTrajectory);
						schematicSurveyPositionCache.AddOrUpdate(item, updatedTuple, (key, old) => updatedTuple);
						AdjustExtent(newTrajectory, exist);
					}

					GeographicLine newClusteredTrajectory;
					GetAutoAdjustedSurvey(item, true, trajectory, out newClusteredTrajectory);

					exist = schematicClusteredSurveyPositionCache.TryGetValue(item, out existingClusteredTrajectory);

					if (exist)
					{
						// An existing clustered copy is replaced and queued only if it differs
						// under the AwareStart comparison mode; a missing one is always added and
						// queued.
						if (!existingClusteredTrajectory.Item2.EqualTrajectory(newClusteredTrajectory, GeographicPointType.AwareStart))
						{
							var reTuple = new Tuple<DurableId, GeographicLine>(item, newClusteredTrajectory);
							schematicClusteredSurveyPositionCache.AddOrUpdate(item, reTuple, (key, old) => reTuple);
							AddToFlushQueue(item);
						}
					}
					else
					{
						var tuple = new Tuple<DurableId, GeographicLine>(item, newClusteredTrajectory);
						schematicClusteredSurveyPositionCache.AddOrUpdate(item, tuple, (key, old) => tuple);
						AddToFlushQueue(item);
					}
				}
			}
			else if (mItem is Connection)
			{
				// Non-flowline links have no clustered copy; the normal line goes only to the
				// in-memory link cache.
				if (isClustered)
				{
					return;
				}

				var tuple = new Tuple<DurableId, GeographicLine>(item, trajectory);
				schematicLinkTrajectoryCache.AddOrUpdate(item, tuple, (key, old) => tuple);
			}
			// Requested after every call, even when nothing was queued; an empty pass then only
			// opens and commits empty transactions.
			SaveCacheOnFlush(false);
		}

		public LayoutExtent GetLayoutExtent()
		{
			// Converts the same extent that GetExtent returns.
			return GetExtent().ToLayoutExtent();
		}

		public GeographicExtent GetExtent()
		{ //Get the shared instance of the Network Extent.
			// Recomputes the network extent first if it was invalidated; when it is null or
			// invalid the view extent is returned instead, which may itself be null before
			// UpdateViewExtent runs.
			var layoutExtent = GetGeographicExtentLazyProperty();

			if (layoutExtent == null || !layoutExtent.IsValid())
			{
				layoutExtent = currentViewExtent;
			}

			return layoutExtent;
		}

		public void Dispose()
		{
			// Presentation events are stopped first, so no new cache updates or flush requests
			// come from them while shutting down.
			if (presentationEventSubscription != null)
			{
				presentationEventSubscription.Dispose();
			}

			// Cancelling stops a flush task that has not started; a task already running completes
			// its current work and is waited for below.
			flushTaskCancellationTokenSource.Cancel();
			flushTaskCancellationTokenSource.Dispose();
			var task = Interlocked.Exchange(ref flushQueueOperationTask, null);

			if (task != null)
			{
				try
				{
					task.Wait();
				}
				catch (AggregateException ae)
				{
					// Handle rethrows any inner exception other than TaskCanceledException, so
					// real failures of the flush surface from Dispose.
					ae.Handle(x => x is TaskCanceledException);
				}
			}
			var task2 = Interlocked.Exchange(ref flushStateChangedTask, null);
			if (task2 != null)
			{
				try
				{
					task2.Wait();
				}
				catch (AggregateException ae)
				{
					ae.Handle(x => x is TaskCanceledException);
				}
			}

			// The surface location subscriptions are released last, after the flush that suspends
			// them has finished.
			subscriptions.DisposeAll();
			subscriptions.Clear();
		}

		#endregion

		#region Cache Flush Related

		public void BeginFlush()
		{
			// A forced flush re-enqueues every cached position and clustered trajectory, and
			// returns without waiting for the task.
			SaveCacheOnFlush(true);
		}

		public bool Flush()
		{
			// Requests a normal flush and then spins until the flush task has reset the pending
			// request counter to 0.
			SaveCacheOnFlush(false);

			while (flushQueueOperationCount != 0)
			{
				Thread.SpinWait(1000);
			}

			//Return true if everything is flushed otherwise return false.
			return flushQueue.Count == 0;
		}

		public GeographicPoint ProjectFromGeographic(GeographicPoint geographicPoint)
		{
			GeographicExtent schematicExtent, networkViewExtent, rawExtent;

			// The network extent is the geographic side and the layout service extent is the
			// layout side of the mapping.
			GetExtent(out schematicExtent, out networkViewExtent, out rawExtent, true);
			// The snapshot is taken only when missing or not finite, so later calls keep
			// projecting with the extents captured at the first call after an invalidation.
			UpdateExtentForPreInsert(networkViewExtent, schematicExtent);

			networkViewExtent = _preInsertNetworkViewExtent;
			schematicExtent = _preInsertSchematicExtent;

			//Expand mapping extent only if it is needed
			NetworkLayoutUtility.ExpandLayoutExtentIfNeeded(networkViewExtent);

			// Maps the point from the network extent into the layout extent, the reverse of
			// ProjectToGeoGraphic.
			return NetworkLayoutUtility.Project(geographicPoint, schematicExtent, networkViewExtent, 0d, 0d);
		}

		public GeographicPoint ProjectToGeographic(GeographicPoint geographicPoint)
		{
			return ProjectToGeoGraphic(geographicPoint);
		}

		public Point GetNodeLocation(DurableId itemId, PositionType positionType, bool autoAdjust = true)
		{
			// Cluster mode reads and updates the clustered cache; otherwise the normal position is
			// read without writing any cache, with NaN coordinates when none is known.
			var location = positionType == PositionType.Cluster ? GetClusteredLocation(itemId) : GetAllClusteredLocation(itemId, null);

			return location != null ? location.ToPoint() : new Point(double.NaN, double.NaN);
		}

		public Point[] GetLinkLocation(DurableId itemId, PositionType positionType)
		{
			// Points are copied in order; null means the link has no trajectory yet.
			var line = positionType == PositionType.Cluster ? GetTrajectory(itemId, true) : GetTrajectory(itemId, false);

			if (line == null)
			{
				return null;
			}

			var points = new Point[line.Points.Count];
			var i = 0;

			foreach (var point in line.Points)
			{
				points[i] = point.ToPoint();
				i++;
			}
			return points;
		}

		/// <summary>
		///     When shifting links, we operate on the trajectory
		///     When shifting nodes, we operate on the coordinate
		/// </summary>
		/// <param name="item">the item presentation instance</param>
		/// <param name="schematicPixelShift">the shift amount</param>
		/// <param name="baseItem">the base item instance, can be null</param>
		/// <param name="operationType">the operation type, the default value is translate</param>
		public void ShiftLocation(ModelItem item, Point schematicPixelShift, DurableId baseItem = null, LocationOperationType operationType = LocationOperationType.Translate)
		{
			ShiftLocation(((OdtDomainObjectBase) item).DurableId, schematicPixelShift, baseItem, operationType);
		}

		/// <summary>
		///     When shifting links, we operate on the trajectory
		///     When shifting nodes, we operate on the coordinate
		/// </summary>
		/// <param name="itemId">the item id</param>
		/// <param name="schematicPixelShift">the shift amount</param>
		/// <param name="baseId">the base item id</param>
		/// <param name="locationOperationType">the operation type, the default value is translate</param>
		public void ShiftLocation(DurableId itemId, Point schematicPixelShift, DurableId baseId = null, LocationOperationType locationOperationType = LocationOperationType.Translate)
		{
			// Connections are re-read after a shift so moved links resolve their ends again.
			connectionsCache.Clear();

			// Nothing is shifted before the first presentation event has filled the normal
			// position cache.
			if (schematicPositionCache.Count == 0)
			{
				return;
			}

			// The position or trajectory is read from the base item and written to itemId, so an
			// item can be placed at an offset from another item; without a base it shifts itself.
			var baseDroid = baseId ?? itemId;

			var item = presentationService.GetPresentation(itemId);

			if (item.Type == ModelItemType.Flowline || item.Type == ModelItemType.Connection || item.Type == ModelItemType.SeamlessConnection)
			{
				var trajectory = GetTrajectory(baseDroid, false);

				if (trajectory != null)
				{
					// The clone keeps the cached trajectory unchanged until SetTrajectory stores
					// the shifted copy.
					var trajectoryClone = (GeographicLine) trajectory.Clone();

					for (var i = 0; i < trajectoryClone.Points.Count; i++)
					{
						var geographicPoint = trajectoryClone.Points[i].Shift(schematicPixelShift);
						trajectoryClone.SetPoint(geographicPoint, i);
					}

					SetTrajectory(itemId, trajectoryClone, false);
				}
			}
			else
			{
				// Nodes are moved in the normal view, passing the operation type through to
				// SetLocation.
				var location = GetAllClusteredLocation(baseDroid, null);
				location = location.Shift(schematicPixelShift);
				SetLocation(itemId, location, false, false, null, locationOperationType);
			}
		}

		/// <summary>
		///     Update the trajectory to the given fixed position, which called by the master for the shift alignment and shift
		///     rotation
		/// </summary>
		/// <param name="itemId">the line id</param>
		/// <param name="pixelPoint1">from start position</param>
		/// <param name="pixelPoint2">to end position</param>
		public void SetLinkEndPointLocation(DurableId itemId, Point pixelPoint1, Point pixelPoint2)
		{
			// Only X and Y of the first and last vertex are replaced; cloning the existing
			// vertices keeps their other properties such as type and Z.
			var item = presentationService.GetPresentation(itemId);

			if (item.Type == ModelItemType.Flowline || item.Type == ModelItemType.Connection || item.Type == ModelItemType.SeamlessConnection)
			{
				var trajectory = GetTrajectory(itemId, false);

				// Lines with fewer than two points are left unchanged.
				if (trajectory != null && (trajectory.Points.Count > 1))
				{
					var sPoint = new GeographicPoint(pixelPoint1.X, pixelPoint1.Y);
					var sPointClone = (GeographicPoint) trajectory.Points[0].Clone();
					sPointClone.X = sPoint.X;
					sPointClone.Y = sPoint.Y;

					var ePoint = new GeographicPoint(pixelPoint2.X, pixelPoint2.Y);
					var ePointClone = (GeographicPoint) trajectory.Points[trajectory.Points.Count - 1].Clone();
					ePointClone.X = ePoint.X;
					ePointClone.Y = ePoint.Y;

					trajectory.SetPoint(sPointClone, 0);
					trajectory.SetPoint(ePointClone, trajectory.Points.Count - 1);

					SetTrajectory(itemId, trajectory, false);
				}
			}
		}

		public DurableId GetAssociatedEquipmentIdBySurfaceLocation(SurfaceLocation surfaceLocation)
		{
			// Only surface locations that UpdateDomainModel has written are known here; any other
			// surface location gives null.
			if (surfaceLocationEquipmentCache.ContainsKey(surfaceLocation.DurableId))
			{
				return surfaceLocationEquipmentCache[surfaceLocation.DurableId];
			}

			return null;
		}

		#endregion

		#region Member functions

		#region Helper Methods

		/// <summary>
		///     Tries to lock the holder of the surface location, its current location and the surface location
		/// </summary>
		private static bool TryToLockSurfaceLocation(INuTransaction transaction, Equipment equipment, NodalMeasurementPoint nodalMeasurementPoint, SurfaceLocation surfaceLocation)
		{
			// Locks the holder, its current location when present, and then the target surface
			// location, in that order; the nodal measurement point is used only when equipment is
			// null.
			try
			{
				if (equipment != null)
				{
					transaction.Lock(equipment);

					if (!DataHelper.IsNullObject(equipment.Location))
					{
						transaction.Lock(equipment.Location);
					}
				}
				else
				{
					transaction.Lock(nodalMeasurementPoint);

					if (!DataHelper.IsNullObject(nodalMeasurementPoint.Location))
					{
						transaction.Lock(nodalMeasurementPoint.Location);
					}
				}

				transaction.Lock(surfaceLocation);
			}
			catch (NuTransactionLockException)
			{
				// A lock failure is reported as false so UpdateDomainModel can return false and
				// the position is requeued for a later flush.
				return false;
			}

			return true;
		}

		/// <summary>
		///     Check the point is a valid coordinates
		/// </summary>
		/// <param name="z">point to be verified</param>
		/// <returns>true if point is a valid coordinates, otherwise false</returns>
		private bool HasValidCoordinates(Point z)
		{
			// Only NaN is rejected; infinite coordinates count as valid.
			return !double.IsNaN(z.X) && !double.IsNaN(z.Y);
		}

		/// <summary>
		///     Gets all clustered location
		/// </summary>
		/// <param name="itemId"></param>
		/// <param name="layoutExtent">the layout extent</param>
		/// <returns></returns>
		private GeographicPoint GetAllClusteredLocation(DurableId itemId, GeographicExtent layoutExtent = null)
		{
			// Reads the normal schematic cache, not the clustered one, and never adds to it; the
			// result carries itemId as its Id.
			GeographicPoint location;

			if (schematicPositionCache.TryGetValue(itemId, out location))
			{
				//If we find it in cache but it is NaN, we take the position from the layout service
				if (double.IsNaN(location.X) || double.IsNaN(location.Y))
				{
					location = GetSchematicPositionFromModel(itemId, layoutExtent);
				}
			}
			else
			{
				location = GetSchematicClusteredPositionFromModel(itemId) ?? GetSchematicPositionFromModel(itemId, layoutExtent);
			}

			if (location != null)
			{
				location.Id = itemId;
			}

			return location;
		}

		/// <summary>
		///     Updates Postion on Map Load
		/// </summary>
		/// <param name="itemId"></param>
		/// <param name="geographicPoint"></param>
		private void UpdatePosionOnMapLoad(DurableId itemId, GeographicPoint geographicPoint)
		{
			// A normal-view SetLocation without inserting into the layout, so the position is
			// cached, queued for saving and counted in the extent.
			SetLocation(itemId, geographicPoint, false);
		}

		private void UpdateExtentForPreInsert(GeographicExtent networkViewExtent, GeographicExtent schematicExtent)
		{
			var preInsertExtent = _preInsertNetworkViewExtent;

			// Any NaN or infinite bound counts as no snapshot, so a snapshot taken while the
			// network had no valid positions is retaken on the next call.
			if (preInsertExtent == null || double.IsNaN(preInsertExtent.Minx) || double.IsInfinity(preInsertExtent.Minx) || double.IsNaN(preInsertExtent.Miny) || double.IsInfinity(preInsertExtent.Miny) ||
			    double.IsNaN(preInsertExtent.Maxx) || double.IsInfinity(preInsertExtent.Maxx) || double.IsNaN(preInsertExtent.Maxy) || double.IsInfinity(preInsertExtent.Maxy))
			{
				// New extent objects are created so later changes to the source extents do not
				// alter the snapshot.
				_preInsertNetworkViewExtent = new GeographicExtent(networkViewExtent.Crs, networkViewExtent.Minx, networkViewExtent.Miny, networkViewExtent.Maxx, networkViewExtent.Maxy);
				_preInsertSchematicExtent = new GeographicExtent(schematicExtent.Crs, schematicExtent.Minx, schematicExtent.Miny, schematicExtent.Maxx, schematicExtent.Maxy);
			}
		}

		private void OnPresentationChanged(object sender, PresentationEventArgs args)
		{
			// An event with neither new nor old items only invalidates the clusters.
			if (args.NewItems == null && args.OldItems == null)
			{
				InvalidateClusterCache();
			}
			else
			{
				if (args.NewItems != null)
				{
					foreach (PresentationItemEventInfo info in args.NewItems)
					{
						presentations.Add(info.Presentation);

						// Nodes are seeded with their surface location's schematic position or an
						// empty point; TryAdd leaves an entry that is already cached untouched.
						if (!ModelItemTypeExtensions.IsLink(info.Presentation.Type))
						{
							var id = ((INuIdentifiable) info.Presentation).DurableId;
							var location = GetSchematicClusteredPositionFromModel(id) ?? new GeographicPoint();
							schematicPositionCache.TryAdd(id, location);
						}
					}

					InvalidateClusterCache();
				}

				if (args.OldItems != null)
				{
					foreach (PresentationItemEventInfo info in args.OldItems)
					{
						// Removed links drop both trajectory copies and removed nodes drop both
						// positions; the extent and the pre-insert snapshot are then invalidated
						// because the item set shrank.
						presentations.Remove(info.Presentation);
						var id = ((INuIdentifiable) info.Presentation).DurableId;

						if (ModelItemTypeExtensions.IsLink(info.Presentation.Type))
						{
							Tuple<DurableId, GeographicLine> removedTrajectory;
							schematicSurveyPositionCache.TryRemove(id, out removedTrajectory);
							schematicClusteredSurveyPositionCache.TryRemove(id, out removedTrajectory);
						}
						else
						{
							GeographicPoint removedLocation;
							schematicPositionCache.TryRemove(id, out removedLocation);
							schematicClusteredPositionCache.TryRemove(id, out removedLocation);
						}
					}

					InvalidateClusterCache();
					InvalidateLocationCache();
				}
			}

			// Connections may have changed with the presentation set, so the per-item connection
			// cache is always cleared.
			connectionsCache.Clear();

			if (!isInitialized)
			{
				isInitialized = true;
				// The first event computes the extent from the positions seeded above.
				ComputeNetworkExtent();

				if (loadCompletedWithPosition)
				{
					foreach (var presentation in presentations.Where(item => ModelItemTypeExtensions.IsLink(item.Type)))
					{
						var id = ((INuIdentifiable) presentation).DurableId;
						var flowline = GetModelItem(id) as Flowline;

						if (flowline != null)
						{
							var trajectory = GetSchematicSurveyFromModel(id);
							// The clone gives the clustered line its own vertices, since the
							// adjusted line reuses the input's vertex objects where an end did not
							// move.
							var trajectoryClone = (GeographicLine) trajectory.Clone();
							GeographicLine adjustedTrajectory;

							GetAutoAdjustedSurvey(id, false, trajectory, out adjustedTrajectory);
							var tuple = new Tuple<DurableId, GeographicLine>(id, adjustedTrajectory);
							schematicSurveyPositionCache.AddOrUpdate(id, tuple, (key, old) => tuple);

							GetAutoAdjustedSurvey(id, true, trajectoryClone, out adjustedTrajectory);
							var clusteredTuple = new Tuple<DurableId, GeographicLine>(id, adjustedTrajectory);
							schematicClusteredSurveyPositionCache.AddOrUpdate(id, clusteredTuple, (key, old) => clusteredTuple);
						}
					}
				}

				if (initializeCompletedCallBackHandler != null)
				{
					// The callback runs before the wait handle is set, so threads blocked in
					// IsNetworkExtentDefined resume only after it returns.
					initializeCompletedCallBackHandler(this);
				}

				loadCompletedChangedEvent.Set();
			}
		}

		/// <summary>
		///     Gets the connections of an item, cached per item
		/// </summary>
		/// <param name="itemId"></param>
		private IEnumerable<ModelItemConnection> GetConnections(DurableId itemId)
		{
			IEnumerable<ModelItemConnection> connections;

			if (!connectionsCache.TryGetValue(itemId, out connections))
			{
				// Connections are materialised with ToList so later enumerations neither re-query
				// the presentation nor see it change.
				var presentation = presentationService.GetPresentation(itemId);
				connections = presentation.GetConnections().ToList();
				connectionsCache[itemId] = connections;
			}

			return connections;
		}

		/// <summary>
		///     Forces the cluster cache to be rebuilt on next use
		/// </summary>
		private void InvalidateClusterCache()
		{
			// The flag goes false before clearing, so the next cluster access rebuilds; clustered
			// positions are dropped because they depend on who leads each cluster.
			hasClusterInit = false;
			schematicClusteredPositionCache.Clear();
		}

		/// <summary>
		///     Gets layout position schematicPositionCache for simple geographic survey
		/// </summary>
		/// <param name="itemId"></param>
		private GeographicLine GetSchematicSurveyFromModel(DurableId itemId)
		{
			// Null when the item is not a flowline or has no survey collection.
			GeographicLine trajectory = null;
			var flowline = GetModelItem(itemId) as Flowline;

			if (flowline != null && (flowline.SimpleGeographicSurveys != null))
			{
				trajectory = NetworkLayoutUtility.GetTrajectory(flowline.SimpleGeographicSurveys);
			}

			return trajectory;
		}

		/// <summary>
		///     Refresh data on data change
		/// </summary>
		private void InvalidateLocationCache()
		{
			// Forces the next extent read to recompute, resets the change trackers used by
			// AdjustExtent and drops the projection snapshot.
			isNetworkExtentDefinedFlag = false;
			pointLocationChangedCache = new GeographicPoint();
			pointsChangedCache = new GeographicLine();
			_preInsertNetworkViewExtent = null;
			_preInsertSchematicExtent = null;
		}

		private void InvalidateDeletedSurfaceLocation(object sender, DomainObjectEventGroup eventGroup)
		{
			// A deleted surface location can change the network extent and the clusters, so both
			// are invalidated before the stale mappings are removed.
			InvalidateLocationCache(); //External operation should invalidate network extent, which is used by Schematic Mapping transformer
			InvalidateClusterCache();
			//Make sure deleted surface locations are removed from the cache
			var deletedItems = eventGroup.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<SurfaceLocation>().ToArray();

			foreach (var deletedItem in deletedItems)
			{
				DurableId tempId;
				surfaceLocationEquipmentCache.TryRemove(deletedItem.DurableId, out tempId);
			}
		}

		private void SurfaceLocationChanged(object sender, DomainObjectChangeEventArgs args)
		{
			// Only surface locations this service has written, and so recorded in
			// surfaceLocationEquipmentCache, are followed.
			var surfaceLocation = (SurfaceLocation) sender;
			var itemId = surfaceLocation.DurableId;

			DurableId associatedEquipmentId;

			if (surfaceLocationEquipmentCache.TryGetValue(itemId, out associatedEquipmentId))
			{
				//Update physical location from Odt triggered on model
				var associatedEquipmentId1 = surfaceLocationEquipmentCache[itemId];

				var geographicPoint1 = new GeographicPoint(surfaceLocation.PhysicalLongitude, surfaceLocation.PhysicalLatitude, surfaceLocation.Height);
				// The physical coordinates go through the clustered path, which for a cluster
				// leader also writes them into the normal position.
				SetGeographicLocation(associatedEquipmentId1, geographicPoint1);

				var geographicPoint2 = new GeographicPoint(surfaceLocation.SchematicLongitude, surfaceLocation.SchematicLatitude, double.NaN);
				// This call runs last so the normal cache and the flush queue end with the
				// schematic coordinates, overwriting any physical point written by the previous
				// call.
				UpdatePosionOnMapLoad(associatedEquipmentId1, geographicPoint2);
			}
		}

		/// <summary>
		/// Returns the schematic position stored on the surface location of an equipment or nodal measurement point
		/// </summary>
		/// <param name="itemId">Equipment Id</param>
		/// <returns>Geographic position</returns>
		private GeographicPoint GetSchematicClusteredPositionFromModel(DurableId itemId)
		{
			// Returns the schematic longitude and latitude stored on the item's surface location
			// with its height as Z, or null when the item has no surface location or either
			// coordinate is NaN.
			GeographicPoint geographicPoint = null;
			var item = GetModelItem(itemId);
			var trajItem = item as Equipment;
			var nodalMeasurementPoint = item as NodalMeasurementPoint;

			if (trajItem != null || nodalMeasurementPoint != null)
			{
				SurfaceLocation surfLoc;

				if (trajItem != null)
				{
					surfLoc = trajItem.Location as SurfaceLocation;
				}
				else
				{
					surfLoc = nodalMeasurementPoint.Location as SurfaceLocation;
				}

				if (surfLoc != null && (!double.IsNaN(surfLoc.SchematicLongitude) && !double.IsNaN(surfLoc.SchematicLatitude)))
				{
					geographicPoint = new GeographicPoint(surfLoc.SchematicLongitude, surfLoc.SchematicLatitude, surfLoc.Height);
				}
			}

			return geographicPoint;
		}

		/// <summary>
		///     Registers the item and every item joined to it by connections as one cluster.
		/// </summary>
		/// <param name="wellOrItem"></param>
		/// <param name="findBy"></param>
		/// <param name="family"></param>
		private void AddClusteredItemToAddress(DurableId wellOrItem, DurableId findBy = null, List<DurableId> family = null)
		{
			// Walks the graph depth-first from a root over Connection links only (flowlines never
			// join clusters), registering every reached item as a member of the root given in
			// findBy.
			if (wellOrItem == null)
			{
				return;
			}

			// A top-level call for an item that is already a leader or a member does nothing.
			// Example: with A to B to C joined by connections and A processed first, A leads [B,
			// C], and B and C are later skipped.
			if (findBy == null && family == null)
			{
				if (clusterCache.Keys.Contains(wellOrItem) || linkNodeCache.Keys.Contains(wellOrItem))
				{
					//This means its already added
					return;
				}
			}

			// family holds the items whose links are being expanded, so the walk never returns to
			// them and cycles terminate.
			if (family == null)
			{
				family = new List<DurableId>();
			}
			else if (family.Contains(wellOrItem))
			{
				return;
			}

			// On a top-level call the item becomes its own root and gets an empty member list, so
			// even an unconnected item ends up as a leader.
			if (findBy == null)
			{
				findBy = wellOrItem;
				RegisterCluster(findBy, null);
			}

			var snakes = GetConnections(wellOrItem).ToList();

			foreach (var snake in snakes)
			{
				if (snake.LinkItemType == ModelItemType.Connection)
				{
					if (snake.StartItemDroid != null && snake.StartItemDroid != wellOrItem && !family.Contains(snake.StartItemDroid))
					{
						RegisterCluster(findBy, snake.StartItemDroid);
						family.Add(wellOrItem);
						AddClusteredItemToAddress(snake.StartItemDroid, findBy, family);
					}
					if (snake.EndItemDroid != null && snake.EndItemDroid != wellOrItem && !family.Contains(snake.EndItemDroid))
					{
						RegisterCluster(findBy, snake.EndItemDroid);
						family.Add(wellOrItem);
						AddClusteredItemToAddress(snake.EndItemDroid, findBy, family);
					}
				}
			}
		}

		private void AddClusteredPresentation(IPresentation presentation)
		{
			// Starts a new walk with the presentation's item as root.
			AddClusteredItemToAddress(((INuIdentifiable) presentation).DurableId, null, null);
		}

		private void RegisterCluster(DurableId findBy, DurableId add)
		{
			// An item already registered as a member cannot lead a cluster, so nothing is recorded
			// under it.
			if (findBy == null || linkNodeCache.Keys.Contains(findBy))
			{
				return;
			}

			List<DurableId> list;

			if (!clusterCache.TryGetValue(findBy, out list))
			{
				list = new List<DurableId>();
				clusterCache.TryAdd(findBy, list);
			}

			// A member is added to the leader's list once, and linkNodeCache keeps only its first
			// leader; adding an item to its own cluster is ignored.
			if (add != null && findBy != add)
			{
				if (!list.Contains(add))
				{
					list.Add(add);
				}

				if (!linkNodeCache.Keys.Contains(add))
				{
					linkNodeCache.TryAdd(add, findBy);
				}
			}
		}

		/// <summary>
		///     Gets the schematic position from the layout service
		/// </summary>
		/// <param name="itemId"></param>
		/// <param name="defExtent">the extent</param>
		/// <returns></returns>
		private GeographicPoint GetSchematicPositionFromModel(DurableId itemId, GeographicExtent defExtent)
		{
			// The layout service's schematic node location is projected into geographic
			// coordinates; NaN from the layout service gives null so callers can fall back.
			var point = ((IPositionService) networkLayoutService).GetNodeLocation(itemId, PositionType.Schematic, true);

			if (double.IsNaN(point.X) || double.IsNaN(point.Y))
			{
				return null;
			}

			var geoPoint = ProjectToGeoGraphic(new GeographicPoint(point), defExtent);

			return geoPoint;
		}

		/// <summary>
		///     Wrapper method to set Geographic Location
		/// </summary>
		/// <param name="item"></param>
		/// <param name="geographicPoint"></param>
		/// <param name="isCluster"></param>
		/// <param name="insert"></param>
		/// <param name="schematicPoint"></param>
		/// <param name="locationOperationType"></param>
		private void SetLocation(DurableId item, GeographicPoint geographicPoint, bool isCluster, bool insert, GeographicPoint schematicPoint, LocationOperationType locationOperationType = LocationOperationType.Translate)
		{
			// When no separate schematic point is given, the geographic point is used for both
			// caches; the given point's Id is overwritten with item.
			if (schematicPoint == null)
			{
				schematicPoint = geographicPoint;
			}

			geographicPoint.Id = item;

			GeographicPoint existingPosition;

			// True only when the item is a cluster leader, including a standalone one.
			var exist = ExistInClusterCache(item);

			if (isCluster)
			{
				EnsureClusterinitialized();

				List<DurableId> clusterMembers;
				IsCluster(item, out clusterMembers);

				// In clustered mode the clustered position is always replaced, even when it did
				// not change.
				schematicClusteredPositionCache.AddOrUpdate(item, geographicPoint, (key, old) => geographicPoint);

				if (locationOperationType == LocationOperationType.Translate)
				{
					// A translate moves the normal position of the leader: the item itself when it
					// leads, otherwise the leader found by SearchBuddy, so dragging a member in
					// clustered view moves the whole cluster's schematic position.
					if (exist)
					{
						var oldSchematicLocation = schematicPositionCache.TryGetValue(item, out existingPosition);

						schematicPositionCache.AddOrUpdate(item, geographicPoint, (key, old) => geographicPoint);
						AddToFlushQueue(item);
						AdjustExtent(geographicPoint, oldSchematicLocation);
					}
					else
					{
						var itemInSchematic = SearchBuddy(item);

						if (itemInSchematic != null)
						{
							var oldSchematicLocation = schematicPositionCache.TryGetValue(item, out existingPosition);

							schematicPositionCache.AddOrUpdate(itemInSchematic, geographicPoint, (key, old) => geographicPoint);
							AddToFlushQueue(itemInSchematic);
							AdjustExtent(geographicPoint, oldSchematicLocation);
						}
					}
				}
				else if (schematicPoint != null)
				{
					// Other operation types write the schematic point to the item's own normal
					// position.
					var oldSchematicLocation = schematicPositionCache.TryGetValue(item, out existingPosition);

					schematicPositionCache.AddOrUpdate(item, schematicPoint, (key, old) => schematicPoint);
					AddToFlushQueue(item);
					AdjustExtent(geographicPoint, oldSchematicLocation);
				}
			}
			else
			{
				var oldLocation = schematicPositionCache.TryGetValue(item, out existingPosition);

				// In normal mode only a new or moved position is cached, queued and counted in the
				// extent; the clustered cache follows only for leaders.
				if (!oldLocation || !existingPosition.EqualXY(schematicPoint))
				{
					schematicPositionCache.AddOrUpdate(item, schematicPoint, (key, old) => schematicPoint);
					AddToFlushQueue(item);
					AdjustExtent(geographicPoint, oldLocation);
				}

				if (exist)
				{
					schematicClusteredPositionCache.AddOrUpdate(item, geographicPoint, (key, old) => geographicPoint);
				}
			}

			// Insert also pushes the position into the layout service, after projecting it into
			// layout coordinates.
			if (insert)
			{
				var point = ProjectFromGeographic(geographicPoint).ToPoint();

				networkLayoutService.SetNodeLocation(item, point);
			}

			// A flush is requested after every call, whether or not anything was queued.
			SaveCacheOnFlush(false);
		}

		/// <summary>
		///     Checks whether the item is a cluster leader
		/// </summary>
		/// <param name="item"></param>
		private bool ExistInClusterCache(DurableId item)
		{
			// Rebuilds invalidated clusters first, then reports whether the item is a key of
			// clusterCache.
			EnsureClusterinitialized();
			List<DurableId> leader;

			return clusterCache.TryGetValue(item, out leader);
		}

		private void EnsureClusterinitialized()
		{
			// The flag is set before the rebuild, so an invalidation arriving during the rebuild
			// clears it again and the loop runs another pass.
			while (!hasClusterInit)
			{
				hasClusterInit = true;

				// Presentations are processed wellheads first, then gauges, pipes and valves, then
				// by id instance, so in each connected group the first item in that order becomes
				// the leader.
				clusterCache.Clear();
				linkNodeCache.Clear();

				/*This evaluates the final sequence if anyone touches the cluster, this is a costly process though. */
				presentations.Where(i => i.Type != ModelItemType.Flowline && i.Type != ModelItemType.Connection)
					.OrderByDescending(i => i.Type == ModelItemType.WellHead)
					.ThenByDescending(i => i.Type == ModelItemType.Gauge).ThenByDescending(i => i.Type == ModelItemType.Pipe).ThenByDescending(i => i.Type == ModelItemType.Valve)
					.ThenBy(i => ((INuIdentifiable) i).DurableId.Instance).ToList().ForEach(AddClusteredPresentation);
			}
		}

		/// <summary>
		///     Returns the cluster leader of the item, or the item itself if it is not a cluster member.
		/// </summary>
		/// <param name="itemId"></param>
		private DurableId SearchBuddy(DurableId itemId)
		{
			// Returns the item's leader, or the item itself when it is a leader or in no cluster.
			EnsureClusterinitialized();
			DurableId isSattllite;

			linkNodeCache.TryGetValue(itemId, out isSattllite);

			return isSattllite ?? itemId;
		}

		/// <summary>
		///     Moves the given positions and trajectories from the old extent to the new extent
		/// </summary>
		/// <param name="schematicPositionCache"></param>
		/// <param name="schematicSurveyPositionCache"></param>
		/// <param name="oldGeographicExtent"></param>
		/// <param name="newGeographicExtent"></param>
		private void Relocate(Dictionary<DurableId, GeographicPoint> schematicPositionCache, Dictionary<DurableId, Tuple<DurableId, GeographicLine>> schematicSurveyPositionCache, GeographicExtent oldGeographicExtent, GeographicExtent newGeographicExtent)
		{
			// The parameters shadow the fields of the same names; they hold the positions captured
			// by the public Relocate, not the live caches.
			foreach (var id in schematicPositionCache.Keys)
			{
				MoveCache(id, schematicPositionCache, oldGeographicExtent, newGeographicExtent);
			}

			foreach (var id in schematicSurveyPositionCache.Keys)
			{
				MoveSurveyCache(id, schematicSurveyPositionCache, oldGeographicExtent, newGeographicExtent);
			}
		}

		/// <summary>
		///     Moves a cached position from the old extent to the new extent
		/// </summary>
		/// <param name="id"></param>
		/// <param name="positionCache"></param>
		/// <param name="oldGeographicExtent"></param>
		/// <param name="newGeographicExtent"></param>
		private void MoveCache(DurableId id, Dictionary<DurableId, GeographicPoint> positionCache, GeographicExtent oldGeographicExtent, GeographicExtent newGeographicExtent)
		{
			// Each captured position is projected from the old extent to the new one and written
			// back through the normal-view SetLocation, which queues it for saving.
			var old = positionCache[id];

			if (old != null)
			{
				var newValue = NetworkLayoutUtility.Project(old, oldGeographicExtent, newGeographicExtent, 0d, 0d);
				UpdatePosionOnMapLoad(id, newValue);
			}
		}

		private void MoveSurveyCache(DurableId id, Dictionary<DurableId, Tuple<DurableId, GeographicLine>> schematicSurveyPositionCache, GeographicExtent oldGeographicExtent, GeographicExtent newGeographicExtent)
		{
			// Only inner vertices are projected; end vertices of a connected flowline are replaced
			// by its moved equipment positions when SetTrajectory snaps the line.
			var geographicLine = schematicSurveyPositionCache[id].Item2;

			for (var x = 0; x < geographicLine.Points.Count; x++)
			{
				if (x > 0 && x < geographicLine.Points.Count - 1) // not firstPoint and not lastPoint
				{
					var oldValue = geographicLine.Points[x];
					var newValue = NetworkLayoutUtility.Project(oldValue, oldGeographicExtent, newGeographicExtent, 0d, 0d);
					geographicLine.SetPoint(newValue, x);
				}
			}

			// A line of two or fewer points has no inner vertex, so it is not written back.
			if (geographicLine.Points.Count > 2)
			{
				SetTrajectory(id, geographicLine, false);
			}
		}

		/// <summary>
		///     Invalidates and recomputes the network extent
		/// </summary>
		private void InvalidateLinkAndSnake()
		{
			// Drops the cached extent and snapshot, then rebuilds the extent from the current
			// positions unless relocation suppresses it.
			InvalidateLocationCache(); //External operation should invalidate network extent, which is used by Schematic Mapping transformer
			ComputeNetworkExtent();
		}

		/// <summary>
		///     Gets layout position schematicPositionCache for simple geographic survey
		/// </summary>
		/// <param name="trajectoryId"></param>
		/// <param name="isClustered"></param>
		/// <param name="startLocation"></param>
		/// <param name="endLocation"></param>
		private void GetConnectedLocations(DurableId trajectoryId, bool isClustered, out GeographicPoint startLocation, out GeographicPoint endLocation)
		{
			// Both outputs are null when the item is not a link or has no connection; each end is
			// null when no item is there or that item has no position.
			startLocation = null;
			endLocation = null;
			var mItem = GetModelItem(trajectoryId);

			if (mItem is Flowline || mItem is Connection)
			{
				var connections = GetConnections(((OdtDomainObjectBase) mItem).DurableId).ToList();

				if (!connections.Any())
				{
					return;
				}

				var c = connections.First();
				var startItemDroid = c.StartItemDroid;
				var endItemDroid = c.EndItemDroid;

				if (startItemDroid != null)
				{
					startLocation = GetLocation(startItemDroid, isClustered);
				}

				if (endItemDroid != null)
				{
					endLocation = GetLocation(endItemDroid, isClustered);
				}
			}
		}

		/// <summary>
		///     Gets trajectory for geographic survey
		/// </summary>
		/// <param name="itemId"></param>
		/// <param name="polyline"></param>
		/// <param name="isClustered"></param>
		/// <param name="autoAdjustTrajectory"></param>
		private bool GetAutoAdjustedSurvey(DurableId itemId, bool isClustered, GeographicLine polyline, out GeographicLine autoAdjustTrajectory)
		{
			// Returns true if an end of the line was moved to its equipment; the output line is
			// always a new line, empty when the input is empty and no two ends are known.
			autoAdjustTrajectory = new GeographicLine();
			var connections = GetConnections(itemId).ToList();
			DurableId startItemDroid = null;
			DurableId endItemDroid = null;

			if (connections.Any())
			{
				var c = connections.First();
				startItemDroid = c.StartItemDroid;
				endItemDroid = c.EndItemDroid;
			}

			var index = 0;
			var hasChanged = false;
			GeographicPoint startRoutePoint = null;
			GeographicPoint endRoutePoint = null;

			// In clustered mode each end item is replaced by its cluster leader, so clustered
			// lines attach to the leader's position.
			if (startItemDroid != null)
			{
				if (isClustered)
				{
					startItemDroid = ((OdtDomainObjectBase) GetModelItem(SearchBuddy(startItemDroid))).DurableId;
				}

				//Wire start point to current node
				startRoutePoint = (GeographicPoint) GetLocation(startItemDroid, isClustered).Clone();
				startRoutePoint.GeographicType = GeographicPointType.Start;
			}

			if (endItemDroid != null)
			{
				if (isClustered)
				{
					endItemDroid = ((OdtDomainObjectBase) GetModelItem(SearchBuddy(endItemDroid))).DurableId;
				}

				//Wire end point to current node
				endRoutePoint = (GeographicPoint) GetLocation(endItemDroid, isClustered).Clone();
				endRoutePoint.GeographicType = GeographicPointType.End;
			}

			// An empty survey with both ends known becomes a straight two-point line between the
			// end equipment.
			if (polyline.Points.Count == 0)
			{
				if (startItemDroid != null && endItemDroid != null)
				{
					//May be nature mode survey
					autoAdjustTrajectory.AddPoint(startRoutePoint);
					autoAdjustTrajectory.AddPoint(endRoutePoint);
					hasChanged = true;
				}
			}
			else
			{
				foreach (var pointOnRoute in polyline.Points)
				{
					var routePoint = pointOnRoute;

					// A vertex whose X/Y differs from its equipment is replaced by the equipment
					// position, keeping the vertex's original type. Example: line (0,0), (5,5),
					// (10,0) with start equipment at (1,0) and end at (10,0) gives (1,0), (5,5),
					// (10,0) and true.
					if (index == 0) //First point
					{
						if (startItemDroid != null && startRoutePoint != null)
						{
							startRoutePoint.GeographicType = polyline.Points[index].GeographicType;

							if (!startRoutePoint.EqualXY(pointOnRoute))
							{
								routePoint = startRoutePoint;
								hasChanged = true;
							}
						}
					}
					else if (index == polyline.Points.Count - 1) //Last point
					{
						if (endItemDroid != null && endRoutePoint != null)
						{
							endRoutePoint.GeographicType = polyline.Points[index].GeographicType;

							if (!endRoutePoint.EqualXY(pointOnRoute))
							{
								routePoint = endRoutePoint;
								hasChanged = true;
							}
						}
					}

					// AwareStart vertices are dropped in the normal view and kept in the clustered
					// view unless an end moved, in which case they are removed below.
					if (routePoint.GeographicType != GeographicPointType.AwareStart || isClustered)
					{
						autoAdjustTrajectory.AddPoint(routePoint);
					}

					index++;
				}

				if (hasChanged && isClustered) //Remove any aware start point
				{
					var temp = new GeographicLine();

					foreach (var getspoint in autoAdjustTrajectory.Points)
					{
						if (getspoint.GeographicType != GeographicPointType.AwareStart)
						{
							temp.AddPoint(getspoint);
						}
					}

					autoAdjustTrajectory = temp; //Reassign in local collection only , no effect on network
				}

				// ZAware is carried over only when nothing changed; a changed line keeps the
				// default of a new line.
				if (!hasChanged) //Preserve
				{
					autoAdjustTrajectory.ZAware = polyline.ZAware;
				}
			}

			return hasChanged;
		}

		/// <summary>
		///     Compute metrics of network geographic extent
		/// </summary>
		private void ComputeNetworkExtent()
		{
			// Skipped during relocation; Relocate rebuilds the extent once it finishes.
			if (suppressLocationCache)
			{
				return; //Don't compute network extent during relocation, it is recalculated once relocation completes
			}

			// Recomputes when invalidated or when the current extent is missing or not finite.
			// Example: positions (1,2) and (3,-1) give minx 1, miny -1, maxx 3, maxy 2.
			if (!isNetworkExtentDefinedFlag || networkExtent == null || networkExtent.HasInfinityOrNaN())
			{
				// Get the smallest Longitude and Latitude value of any point in the Network (stored in minX value)
				var minX = double.PositiveInfinity;
				var minY = double.PositiveInfinity;

				// Get the largest Longitude and Latitude value of any point in the Network (stored in maxX value)
				var maxX = double.NegativeInfinity;
				var maxY = double.NegativeInfinity;

				foreach (var geographicPoint in schematicPositionCache.Values)
				{
					if (!double.IsNaN(geographicPoint.X) && !double.IsNaN(geographicPoint.Y))
					{
						minX = Math.Min(geographicPoint.X, minX);
						minY = Math.Min(geographicPoint.Y, minY);

						maxX = Math.Max(geographicPoint.X, maxX);
						maxY = Math.Max(geographicPoint.Y, maxY);
					}
				}

				// With no valid position the bounds stay infinite, which is not NaN, so an extent
				// with infinite bounds is stored and HasInfinityOrNaN reports it as undefined.
				if (!double.IsNaN(minX) && !double.IsNaN(minY) && !double.IsNaN(maxX) && !double.IsNaN(maxY))
				{
					networkExtent = new GeographicExtent(null, minX, minY, maxX, maxY);
				}
				else
				{
					networkExtent = null;
				}

				isNetworkExtentDefinedFlag = true;
			}
		}

		/// <summary>
		///     Update extent with new point
		/// </summary>
		/// <param name="geographicPoint">New point to update extent</param>
		/// <param name="exist">true if the point exists in the network, otherwise false</param>
		private void AdjustExtent(GeographicPoint geographicPoint, bool exist)
		{
			// Nothing is adjusted while relocation is running.
			if (suppressLocationCache)
			{
				return;
			}

			// A point equal in X/Y to the last one handled is skipped, which avoids repeated work
			// during a drag that reports the same position.
			if (!geographicPoint.EqualXY(pointLocationChangedCache))
			{
				var isInside = networkExtent != null && networkExtent.IsInside(geographicPoint);
				// A full recompute runs when there is no extent, when an existing item moved
				// inside (the old position may have been on the border), or when a new item lies
				// outside; otherwise the box is grown to include the point. Example: box
				// (0,0,10,10) and an existing item moved to (12,5) give (0,0,12,10).
				var cond1 = networkExtent == null || (exist && isInside) || (!exist && !isInside);

				if (cond1)
				{
					isNetworkExtentDefinedFlag = false;
					ComputeNetworkExtent();
				}
				else
				{
					var minX = networkExtent.Minx;
					var minY = networkExtent.Miny;
					var maxX = networkExtent.Maxx;
					var maxY = networkExtent.Maxy;
					minX = Math.Min(geographicPoint.X, minX);
					minY = Math.Min(geographicPoint.Y, minY);
					maxX = Math.Max(geographicPoint.X, maxX);
					maxY = Math.Max(geographicPoint.Y, maxY);
					networkExtent = new GeographicExtent(null, minX, minY, maxX, maxY);
					isNetworkExtentDefinedFlag = true;
				}

				pointLocationChangedCache = geographicPoint;
			}
		}

		private void AdjustExtent(GeographicLine geographicLine, bool exist)
		{
			if (suppressLocationCache)
			{
				return;
			}

			if (!geographicLine.EqualTrajectory(pointsChangedCache, GeographicPointType.Mid))
			{
				// A full recompute runs when there is no extent or an existing line stays inside
				// or touching it; otherwise the box grows to cover every vertex, since a recompute
				// only counts node positions.
				var isInside = networkExtent == null || (exist && networkExtent.IsInsideOrTouching(geographicLine));

				if (isInside)
				{
					isNetworkExtentDefinedFlag = false;
					ComputeNetworkExtent();
				}
				else
				{
					var minX = networkExtent.Minx;
					var minY = networkExtent.Miny;
					var maxX = networkExtent.Maxx;
					var maxY = networkExtent.Maxy;

					foreach (var point in geographicLine.Points)
					{
						minX = Math.Min(point.X, minX);
						minY = Math.Min(point.Y, minY);
						maxX = Math.Max(point.X, maxX);
						maxY = Math.Max(point.Y, maxY);
					}

					networkExtent = new GeographicExtent(null, minX, minY, maxX, maxY);
					isNetworkExtentDefinedFlag = true;
				}
			}
		}

		/// <summary>
		///     Gets the current view extent adjusting the raw extent and avoiding (0, 0, 0, 0) values
		/// </summary>
		/// <param name="geographicExtent"></param>
		/// <param name="layoutExtent"></param>
		/// <param name="rawExtent"></param>
		/// <param name="usePreInsertExtent"></param>
		private void GetExtent(out GeographicExtent geographicExtent, out GeographicExtent layoutExtent, out GeographicExtent rawExtent, bool usePreInsertExtent)
		{
			// The geographic extent is the network extent; the layout extent comes from the layout
			// service, padded by GetLayoutExtent when it is degenerate.
			geographicExtent = GetExtent();

			layoutExtent = GetLayoutExtent(out rawExtent);
		}

		private GeographicExtent GetLayoutExtent(out GeographicExtent rawExtent)
		{
			// A valid layout extent, or any extent while the map size is unknown, is returned
			// unchanged.
			var layoutExtent = new GeographicExtent(networkLayoutService.GetExtent());
			rawExtent = null;

			if (rawMapExtent != null && !layoutExtent.IsValid())
			{
				rawExtent = layoutExtent;

				var hasInfinitePart = double.IsInfinity(layoutExtent.Minx) && double.IsInfinity(layoutExtent.Miny) && double.IsInfinity(layoutExtent.Maxx) && double.IsInfinity(layoutExtent.Maxy);

				// When the extent is not fully infinite but has width or height, the flat side is
				// derived from the map's aspect ratio; with neither, or fully infinite, the map
				// size extent is used as is.
				if (!hasInfinitePart && (!DataHelper.AlmostEqual(layoutExtent.Minx, layoutExtent.Maxx, DataHelper.MapTolerance) || !DataHelper.AlmostEqual(layoutExtent.Miny, layoutExtent.Maxy, DataHelper.MapTolerance)))
				{
					if (!DataHelper.AlmostEqual(layoutExtent.Minx, layoutExtent.Maxx, DataHelper.MapTolerance))
					{
						//Keep Horziontal Extent
						var extentWidth = Math.Abs(layoutExtent.Maxx - layoutExtent.Minx);
						var rawWidth = Math.Abs(rawMapExtent.Maxx - rawMapExtent.Minx);
						var rawHeight = Math.Abs(rawMapExtent.Maxy - rawMapExtent.Miny);
						// With nonzero width, the Y bounds move by half of rawHeight * width /
						// rawWidth, added to Miny and subtracted from Maxy.
						var at = extentWidth / rawWidth;
						var wayWidth = rawHeight * at;
						var extentSurfaceWidth = wayWidth / 2;
						var minViewY = layoutExtent.Miny + extentSurfaceWidth;
						var maxViewY = layoutExtent.Maxy - extentSurfaceWidth;
						layoutExtent.Miny = minViewY;
						layoutExtent.Maxy = maxViewY;
					}
					else if (!DataHelper.AlmostEqual(layoutExtent.Miny, layoutExtent.Maxy, DataHelper.MapTolerance))
					{
						//Vertical extent only, Keep horizontal extent
						var extentHeight = Math.Abs(layoutExtent.Maxy - layoutExtent.Miny);
						var rawWidth = Math.Abs(rawMapExtent.Maxx - rawMapExtent.Minx);
						var rawHeight = Math.Abs(rawMapExtent.Maxy - rawMapExtent.Miny);
						// Example for the height-only case: layout x 20..20, y 0..100 with a 200
						// by 100 map give ratio 1, slope 200 and x bounds -80..120.
						var ratio = extentHeight / rawHeight;
						var slope = rawWidth * ratio;
						var extentSurfaceHeight = slope / 2;
						var minViewX = layoutExtent.Minx - extentSurfaceHeight;
						var maxViewX = layoutExtent.Maxx + extentSurfaceHeight;
						layoutExtent.Minx = minViewX;
						layoutExtent.Maxx = maxViewX;
					}
				}
				else
				{
					layoutExtent = rawMapExtent;
				}
			}
			return layoutExtent;
		}

		/// <summary>
		///     Returns NetworkExtent as soon as first computing has been handled.
		/// </summary>
		/// <returns></returns>
		private GeographicExtent GetGeographicExtentLazyProperty()
		{
			// Computes the extent only when invalidated, so repeated reads reuse it.
			if (!isNetworkExtentDefinedFlag)
			{
				ComputeNetworkExtent();
			}

			return networkExtent;
		}

		private ModelItem GetModelItem(DurableId id)
		{
			// Callers treat a null result as an item that no longer exists.
			return FacadeAccessor.Resolve<ModelItem>(id);
		}

		#endregion

		#region Save Cache On Flush

		/// <summary>
		///     saves staging data onto the model
		/// </summary>
		/// <param name="forceSave"></param>
		private void SaveCacheOnFlush(bool forceSave)
		{
			if (forceSave)
			{
				// The forced counter is raised before the request counter, so the task started or
				// re-run by this request sees it.
				Interlocked.Increment(ref flushStateChangedCount);
			}

			// Only the request that raises the counter from 0 to 1 starts a task; later requests
			// just raise it, which makes the running task loop once more.
			if (Interlocked.Increment(ref flushQueueOperationCount) != 1)
			{
				return;
			}

			Interlocked.Exchange(ref flushQueueOperationTask, Task.Factory.StartNew(FlushQueue, cancellationToken));
		}

		/// <summary>
		/// Record subsequent position updates
		/// </summary>
		private void AddToFlushQueue(DurableId itemId)
		{
			Tuple<DurableId, GeographicPoint> tupleToAdd;

			// Nodes queue a clone of their normal position; flowlines queue a clone of their
			// clustered trajectory, which must already be cached, so callers store the value
			// before enqueuing.
			if (!(GetModelItem(itemId) is Flowline))
			{
				tupleToAdd = new Tuple<DurableId, GeographicPoint>(itemId, (GeographicPoint) schematicPositionCache[itemId].Clone());
				flushQueue.Enqueue(tupleToAdd);
			}
			else
			{
				var tule = new Tuple<DurableId, GeographicLine>(itemId, (GeographicLine) schematicClusteredSurveyPositionCache[itemId].Item2.Clone());
				flushStateChangeQueue.Enqueue(tule);
			}
		}

		private void FlushQueue()
		{
			// Surface location handlers are suspended while writing, so the service's own writes
			// are not processed as external changes during the flush.
			using (subscriptions.Suspend())
			{
				int oldCount;

				do
				{
					oldCount = flushQueueOperationCount;
					// Consumes every forced request made so far in one go.
					var forceQueue = Interlocked.Exchange(ref flushStateChangedCount, 0) != 0;

					FlushSchematicPositionCache(forceQueue);
					ProcessStateChangedQueue(forceQueue);
				}
				while (Interlocked.CompareExchange(ref flushQueueOperationCount, 0, oldCount) != oldCount);
			}
		}

		private void ProcessStateChangedQueue(bool force)
		{
			lock (flushLockObject)
			{
				ConcurrentQueue<Tuple<DurableId, GeographicLine>> queue = flushStateChangeQueue;

				if (force)
				{
					// A forced pass queues every clustered trajectory, so each flowline is
					// compared with the model and rewritten if it differs.
					foreach (var offlineTrajectory in schematicClusteredSurveyPositionCache.Keys)
					{
						var tuple = new Tuple<DurableId, GeographicLine>(offlineTrajectory, (GeographicLine) schematicClusteredSurveyPositionCache[offlineTrajectory].Item2.Clone());
						queue.Enqueue(tuple);
					}
				}

				// All queued trajectories are written in one transaction committed at the end.
				using (var tr = NuDataManager.NewTransaction())
				{
					while (queue.Count > 0)
					{
						Tuple<DurableId, GeographicLine> qd;

						if (queue.TryDequeue(out qd))
						{
							var id = qd.Item1;
							var trajectory = qd.Item2;
							var flowLine = GetModelItem(id) as Flowline;

							if (flowLine == null)
							{
								continue;
							}

							var su = SimpleGeographicSurveyAccessor.GetFacadeAccessor(domainObjectHost);
							var existingTrajectory = GetSchematicSurveyFromModel(flowLine.DurableId);

							// A trajectory equal to what the model already holds is skipped
							// without locking anything.
							if (existingTrajectory.EqualTrajectory(trajectory, GeographicPointType.Mid))
							{
								continue;
							}

							// Existing survey records are deleted and recreated from the new
							// vertices rather than edited in place.
							foreach (var simpleGeographicSurvey in flowLine.SimpleGeographicSurveys.ToList())
							{
								tr.Lock(simpleGeographicSurvey);
								su.Delete(simpleGeographicSurvey);
							}

							tr.Lock(flowLine);
							var count = trajectory.Points.Count;
							var measuredDistances = new double[count];
							var horizontalDistances = new double[count];

							// Distances are computed on the ellipsoid after converting the
							// projected vertices to geographic coordinates; without valid X/Y both
							// distance arrays stay zero-filled.
							if (trajectory.HasValidXYCoordinates)
							{
								var geographicCoordinates = GetGeographicCoordinates(trajectory);
								ServiceDirectory.GetService<ICoordinateConversionService>().ConvertFromProjectedToGeographic(ref geographicCoordinates);

								var srvc = new VincentyDistanceMeasurementService();
								srvc.ComputeCumulativeDistancesAlongEllipsoid(geographicCoordinates, trajectory.HasValidZCoordinates, out measuredDistances, out horizontalDistances);
							}

							AddSimpleGeographicSurveys(su, flowLine, trajectory, measuredDistances, horizontalDistances);

							tr.Lock(flowLine.Section);

							// A flowline without a section gets a new pipe so the length below has
							// somewhere to go.
							if (DataHelper.IsNullObject(flowLine.Section))
							{
								var pipe1 = PipeAccessor.GetFacadeAccessor(domainObjectHost).Create(flowLine.DataSource);
								flowLine.Section = pipe1;
							}

							// The section length is set to the last entry of the horizontal
							// distances, the cumulative value at the final vertex.
							flowLine.Section.Length = horizontalDistances.Last();

							// Simple flowlines whose geothermal survey is invalid get one
							// regenerated from the new geometry.
							if (!flowLine.DetailedModel && !flowLine.IsValid(flowLine.GeoSurveys))
							{
								flowLine.GenerateGeothermalSurveyForSimpleModel();
							}
						}
					}

					tr.Commit();
				}
			}
		}

		private static double[,] GetGeographicCoordinates(GeographicLine line)
		{
			var pointCount = line.Points.Count;
			// Z is included only when the line has valid Z. Example: three vertices with valid Z
			// give a 3 by 3 array, otherwise 3 by 2.
			var coordinateCount = line.HasValidZCoordinates ? 3 : 2;
			var coordinates = new double[pointCount, coordinateCount];

			for (var i = 0; i < pointCount; i++)
			{
				var point = line.Points[i];
				coordinates[i, 0] = point.X;
				coordinates[i, 1] = point.Y;

				if (line.HasValidZCoordinates)
				{
					coordinates[i, 2] = point.Z;
				}
			}

			return coordinates;
		}

		private static void AddSimpleGeographicSurveys(Accessor<SimpleGeographicSurvey, IImplSimpleGeographicSurvey> simpleGeographicSurveyAccessor, Flowline flowline, GeographicLine polyline, IList<double> horizontalDistances, IList<double> measuredDistances)
		{
			if (simpleGeographicSurveyAccessor == null)
			{
				throw new ArgumentNullException("simpleGeographicSurveyAccessor");
			}

			if (horizontalDistances == null)
			{
				throw new ArgumentNullException("horizontalDistances");
			}

			if (measuredDistances == null)
			{
				throw new ArgumentNullException("measuredDistances");
			}

			// One survey record is created per vertex, in order; both distance lists must hold at
			// least as many entries as the line has vertices.
			var count = polyline.Points.Count;

			for (var i = 0; i < count; i++)
			{
				var point = polyline.Points[i];
				var geoSurvey = simpleGeographicSurveyAccessor.Create(flowline.DataSource);
				geoSurvey.Flowline = flowline;
				// Wellhead, start and end vertices are marked as vertices; any other type is not.
				geoSurvey.IsVertex = point.GeographicType == GeographicPointType.Wellhead ||
								 point.GeographicType == GeographicPointType.Start ||
								 point.GeographicType == GeographicPointType.End;
				geoSurvey.Longitude = point.X;
				geoSurvey.Latitude = point.Y;
				geoSurvey.Elevation = point.Z;
				geoSurvey.HorizontalDistance = horizontalDistances[i];
				geoSurvey.MeasuredDistance = measuredDistances[i];
			}
		}

		/// <summary>
		///     Saves staging data onto the model
		/// </summary>
		private void FlushSchematicPositionCache(bool force)
		{
			lock (flushLockObject)
			{
				// A forced pass queues a snapshot of every cached normal position.
				if (force)
				{
					foreach (var geographicPoint in schematicPositionCache.Keys)
					{
						var tupleToAdd = new Tuple<DurableId, GeographicPoint>(geographicPoint, (GeographicPoint) schematicPositionCache[geographicPoint].Clone());
						flushQueue.Enqueue(tupleToAdd);
					}
				}

				//Exchange the queue to handle any fast moving links
				var queue = Interlocked.Exchange(ref flushQueue, new ConcurrentQueue<Tuple<DurableId, GeographicPoint>>());
				var processAgain = new List<Tuple<DurableId, GeographicPoint>>();

				using (var tr = NuDataManager.NewTransaction())
				{
					Tuple<DurableId, GeographicPoint> flushQueueTuple;

					while (queue.TryDequeue(out flushQueueTuple))
					{
						// Each position is written in its own transaction inside the outer one;
						// false means a lock failed and the position is kept for retry.
						if (!UpdateDomainModel(flushQueueTuple))
						{
							processAgain.Add(flushQueueTuple);
						}
					}

					tr.Commit();
				}

				//We should re-queue the incomplete tasks after we dump the local queue onto the model
				foreach (var tuple in processAgain)
				{
					flushQueue.Enqueue(tuple);
				}
			}
		}

		private bool UpdateDomainModel(Tuple<DurableId, GeographicPoint> flushQueueTuple)
		{
			var itemId = flushQueueTuple.Item1;
			var geographicPoint = flushQueueTuple.Item2;
			var item = GetModelItem(itemId);

			// Missing items, links and null positions report success so they are dropped from the
			// queue, not retried.
			if (item == null)
			{
				return true;
			}

			if (item is Flowline || item is Connection)
			{
				return true;
			}

			if (geographicPoint == null)
			{
				return true;
			}

			var equipment = item as Equipment;
			var nodeMeasurementPoint = item as NodalMeasurementPoint;

			if (equipment != null || nodeMeasurementPoint != null)
			{
				DurableId surfaceLocationHolderId;

				SurfaceLocation surfaceLocation;

				if (equipment != null)
				{
					surfaceLocationHolderId = ((OdtDomainObjectBase) equipment).DurableId;
					surfaceLocation = equipment.Location as SurfaceLocation;
				}
				else
				{
					surfaceLocationHolderId = ((OdtDomainObjectBase) nodeMeasurementPoint).DurableId;
					surfaceLocation = nodeMeasurementPoint.Location as SurfaceLocation;
				}

				// A holder without a surface location gets a new one in the network's data source.
				if (DataHelper.IsNullObject(surfaceLocation) || surfaceLocation == null)
				{
					surfaceLocation = SurfaceLocationAccessor.GetFacadeAccessor(domainObjectHost).Create(network.DataSource);
				}

				// Only positions differing from the stored surface location are written, using the
				// comparison mode selected by false.
				if (!geographicPoint.EqualXYZ(surfaceLocation, false))
				{
					using (var transaction = NuDataManager.NewTransaction())
					{
						if (!TryToLockSurfaceLocation(transaction, equipment, nodeMeasurementPoint, surfaceLocation))
						{
							return false;
						}

						// Only schematic longitude and latitude are written; the point's Z and the
						// physical coordinates are left unchanged.
						surfaceLocation.SchematicLongitude = geographicPoint.X;
						surfaceLocation.SchematicLatitude = geographicPoint.Y;

						GeographicPoint test;

						// A position missing from the cache, for example after the item was
						// removed, is put back so later reads find it.
						if (!schematicPositionCache.TryGetValue(itemId, out test))
						{
							var l = geographicPoint;
							schematicPositionCache.AddOrUpdate(itemId, geographicPoint, (key, old) => l);
						}

						if (equipment != null)
						{
							equipment.Location = (EquipmentLocation) surfaceLocation;
						}
						else
						{
							nodeMeasurementPoint.Location = (EquipmentLocation) surfaceLocation;
						}

						var surfaceLocationHolder = surfaceLocationHolderId;
						// Records which holder owns this surface location so
						// SurfaceLocationChanged can route external edits back to the item.
						surfaceLocationEquipmentCache.AddOrUpdate(((OdtDomainObjectBase) surfaceLocation).DurableId, surfaceLocationHolder, (key, old) => surfaceLocationHolder);

						transaction.Commit();
					}
				}
			}

			return true;
		}
		
		/// <summary>
		/// Maps a layout point into the network extent, the reverse of ProjectFromGeographic.
		/// </summary>
		private GeographicPoint ProjectToGeoGraphic(GeographicPoint schematicPoint, GeographicExtent defaultExtent = null)
		{
			GeographicExtent geographicExtent, layoutExtent, rawExtent;
			GetExtent(out geographicExtent, out layoutExtent, out rawExtent, false);

			// With a default extent, the projection uses the pre-insert snapshot; the default
			// extent becomes its layout side only when no valid snapshot exists yet, otherwise it
			// is ignored.
			if (defaultExtent != null)
			{
				UpdateExtentForPreInsert(defaultExtent, geographicExtent);
				layoutExtent = _preInsertNetworkViewExtent;
				geographicExtent = _preInsertSchematicExtent;
			}

			NetworkLayoutUtility.ExpandLayoutExtentIfNeeded(layoutExtent); //Expand mapping extent only if it is needed

			var gip = NetworkLayoutUtility.Project(schematicPoint, layoutExtent, geographicExtent, 0d, 0d);
			return gip;
		}

		#endregion

		#endregion
	}
}
