/*
 * Backs a network schematic view in one of two modes, chosen by the constructor that runs: the
 * whole network, or a single branch anchored at one well head. The constructors subscribe to
 * layout, state, simulation-operation, study, result and equipment events. StartSessionCommand
 * then registers the presentation subscription, whose handler OnPresentationChanged splits added,
 * removed and changed items into nodes and links and re-raises them as view events. The first
 * presentation event marks the view initialized, and only after that can flow directions be
 * refreshed from simulation results. Display settings are stored as options on the data source's
 * model, and two id sets of surface equipment and flowlines are kept current to decide
 * HasGISLocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Infrastructure;
using FlowDirection = Velroren.Production.Engineering.Model.StandardDomain.FlowDirection;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// View model for the network schematic. Through IContextRestorer its network can be serialized
    /// into a context stream by GetContextStream.
    /// </summary>
    public class LogicalNetworkViewModel : DomainObjectViewModel<Network>, IContextRestorer
    {
        /// <summary>
        /// Required by every constructor, which throws ArgumentNullException when it is null.
        /// Creation, connection checks, GIS extents and flow-direction lookups all go through it.
        /// </summary>
        private readonly IPresentationService _presentationService;

        /// <summary>
        /// Holds the subscription that StartSession registered, so that running StartSession again
        /// unregisters the old one first and leaves only one live presentation handler.
        /// </summary>
        private ISubscription _presentationSubscription;

        /// <summary>
        /// Backing store for FlowDirections. It is null until UpdateFlowDirections first runs, and
        /// after that it is a dictionary, which is empty when no simulation operation is available.
        /// </summary>
        private Dictionary<DurableId, FlowDirection> _equipmentIdToFlowDirectionMap;

        /// <summary>
        /// Assigned only by the single-branch constructor. Whether it is null is what
        /// IsSingleBranch reports, and it is also the anchor that SetLocalContext leaves out of the
        /// selection view model.
        /// </summary>
        private readonly DurableId _wellHeadId;

        /// <summary>
        /// Backing field for HasGISLocation, which OnPresentationChanged recomputes after each
        /// presentation event it handles.
        /// </summary>
        private bool hasGisLocation;

        /// <summary>
        /// Captured only in the network-mode constructor. The layout and result handlers check it
        /// for null, which is the case in single-branch mode.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// One-shot flag read by OnPresentationChanged: while it is true, the next presentation
        /// event is ignored and the flag is cleared.
        /// </summary>
        private bool _skipPresentationChanged;
        /// <summary>
        /// Assigned only by the network-mode constructors, so in single-branch mode Network,
        /// GetContextStream and the GIS rescale methods see null here.
        /// </summary>
        private readonly Network _network;

        private readonly IViewService _viewService;

        /// <summary>
        /// Created for the default view of the network and used to place nodes, to read and set the
        /// visible region and to decide whether nodes need relocating.
        /// </summary>
        private INetworkLayoutService _layoutService;

        /// <summary>
        /// May be null. In that case SetAppInputContext returns at once and no state-change
        /// subscription is registered.
        /// </summary>
        private IStateService _stateService;

        private ICommand _insertElementCommand;

        /// <summary>
        /// Ids of the items last selected through SetLocalContext, kept as an array copy of the
        /// list that was passed in.
        /// </summary>
        private DurableId[] _singleBranchSelectedItemIds;

        /// <summary>
        /// View model of the primary selected item. Its setter hands the registration of content
        /// from the old value to the new one.
        /// </summary>
        private ViewModel _singleBranchSelectedItemViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalNetworkViewModel"/> class.
        /// </summary>
        /// <param name="network">The <see cref="Network"/>.</param>
        public LogicalNetworkViewModel(Network network)
            : this(ServiceDirectory.GetService<IPresentationService>(), ServiceDirectory.GetService<IViewService>(), network, ServiceDirectory.GetService<IStateService>())
        {
            // The network field is also set by the constructor this one chains to, and Network
            // and the GIS methods depend on it.
            _network = network;
        }

        /// <summary>
        /// Ids of surface-elevation equipment. This set and the flowline set below are filled from
        /// both presentation events and domain create and delete events, and
        /// LayoutLayoutUtility.HasGISLocation reads the two together.
        /// </summary>
        private readonly HashSet<DurableId> surfaceEquipment = new HashSet<DurableId>();
        private readonly HashSet<DurableId> flowlines = new HashSet<DurableId>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalNetworkViewModel"/> class for Advanced page.
        /// </summary>
        /// <param name="presentationService">The <see cref="IPresentationService"/>.</param>
        /// <param name="viewService">The <see cref="IViewService"/>.</param>
        /// <param name="network">The <see cref="Network"/>.</param>
        /// <param name="stateService">The <see cref="IStateService"/>.</param>
        public LogicalNetworkViewModel(
            IPresentationService presentationService,
            IViewService viewService,
            Network network,
            IStateService stateService)
            : base(network)
        {
            if (presentationService == null)
            {
                throw new ArgumentNullException("presentationService");
            }

            _presentationService = presentationService;
            _viewService = viewService;
            _network = network;

            // The layout service's LayoutChanged event is routed to LayoutService_LayoutChanged,
            // which re-raises it as PositionChangedEvent with the ids that moved.
            _layoutService = ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView);
            _viewService = ServiceDirectory.GetService<IViewService>();
            RegisterSubscription(new LayoutChangedSubscription(_layoutService, LayoutService_LayoutChanged));

            // Both subscriptions watch the equipment accessor of the network's host. They keep the
            // surface-equipment and flowline sets current when domain objects are created or
            // deleted.
            var host = ((IDomainObject)network).FacadeAccessor.Host;
            RegisterContent(new AccessorCreatedSubscription(EquipmentAccessor.GetFacadeAccessor(host) as AbstractOdtFacadeAccessor, OnEquipmentCreated));
            RegisterContent(new AccessorDeletedSubscription(EquipmentAccessor.GetFacadeAccessor(host) as AbstractOdtFacadeAccessor, OnEquipmentDeleted));

            // Captures the constructing thread's dispatcher, so that handlers fired on other
            // threads can post themselves back to that thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
            // The operation, study, state and result services are each optional. A subscription is
            // added only for those the service directory returns, and each one leads to a refresh
            // of the flow directions.
            var service = ServiceDirectory.GetService<IOperationService>(typeof(NetworkSimOperation));
            if (service != null)
            {
                RegisterSubscription(new OperationFinishedSubscription(service, OnOperationServiceFinished, true));
            }

            var studyService = ServiceDirectory.GetService<IStudyService>();
            if (studyService != null)
            {
                RegisterSubscription(new CurrentStudyChangedSubscription(studyService, OnCurrentStudyChanged));
            }

            _stateService = stateService;
            if (stateService != null)
            {
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateServiceChanged));
            }

            var resultService = ServiceDirectory.GetService<IResultService>();
            if (resultService != null)
            {
                RegisterSubscription(new ResultsChangedSubscription(resultService, OnResultChanged));
            }

            // Executing the command starts a network-mode session: it may first rescale GIS
            // coordinates, then subscribes to presentation events for surface equipment types.
            this.StartSessionCommand = new RelayCommand(param =>
            {
                this.StartSession(network);
            });
        }

        /// <summary>
        /// Single-branch constructor that gets the presentation and state services from the service
        /// directory.
        /// </summary>
        public LogicalNetworkViewModel(WellHead well)
            : this(ServiceDirectory.GetService<IPresentationService>(), well, ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalNetworkViewModel"/> class for Single Branch page.
        /// </summary>
        /// <param name="presentationService">The <see cref="IPresentationService"/>.</param>
        /// <param name="well">The <see cref="WellHead"/>.</param>
        /// <param name="stateService">The <see cref="IStateService"/>.</param>
        public LogicalNetworkViewModel(IPresentationService presentationService, WellHead well, IStateService stateService)
            : base(well.Network)
        {
            if (presentationService == null)
            {
                throw new ArgumentNullException("presentationService");
            }

            _presentationService = presentationService;
            // Setting _wellHeadId switches this instance into single-branch mode, which changes
            // IsSingleBranch, the display-setting getters and the input-context behaviour.
            this.WellHead = well;
            this._wellHeadId = well.DurableId;

            // The layout service uses the default view of the well's network, so positions are
            // shared with the full network view.
            _layoutService = ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(well.Network.DefaultView);
            RegisterSubscription(new LayoutChangedSubscription(_layoutService, LayoutService_LayoutChanged));

            // Executing the command starts a session scoped to this well's branch instead of the
            // whole network.
            this.StartSessionCommand = new RelayCommand(param =>
            {
                this.StartSession(well);
            });

            _stateService = stateService;
            if (stateService != null)
            {
                // Single-branch mode uses its own state handler, which raises view events and does
                // not refresh flow directions.
                RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, StateService_OnStateChangedForSingleWell));
            }

            // Optional source of node add and remove notifications, forwarded unchanged through
            // NodesAddedRemovedEvent.
            var odtSvc = ServiceDirectory.GetService<INodesAddedRemovedService>();
            if (odtSvc != null)
            {
                RegisterSubscription(new NodesAddedRemovedSubscription(odtSvc, this.OnNodesAddedRemoved));
            }
        }

        public WellHead WellHead { get; }

        #region Event
        public event EventHandler RefreshRequestEvent;

        public event EventHandler ForceRedrawEvent;

        public event EventHandler SingleWellTypeChangedEvent;

        public event EventHandler<EventArgs<IEnumerable<DurableId>>> PositionChangedEvent;

        public event EventHandler<EventArgs<IEnumerable<PresentationItemEventInfo>>> NodesAddedEvent;

        public event EventHandler<EventArgs<DurableId>> JunctionConvertedEvent;

        public event EventHandler<EventArgs<IEnumerable<DurableId>>> NodesRemovedEvent;

        public event EventHandler<EventArgs<IEnumerable<PresentationItemEventInfo>>> NodesUpdatedEvent;

        public event EventHandler<EventArgs<IEnumerable<PresentationItemEventInfo>>> LinksAddedEvent;

        public event EventHandler<EventArgs<IEnumerable<DurableId>>> LinksRemovedEvent;

        public INodeInfoProvider NodeInfoProvider
        {
            get;
            set;
        }

        public event EventHandler<EventArgs<IEnumerable<PresentationItemEventInfo>>> LinksUpdatedEvent;

        public event EventHandler FlowDirectionsUpdatedEvent;

        public event EventHandler InitializationCompletedEvent;

        public event EventHandler<PresentationEventArgs> PresentationChangedEvent;

        public event EventHandler<NodesAddedRemovedEventArgs> NodesAddedRemovedEvent;
        #endregion

        #region States
        public bool IgnoreSelected { get; private set; }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// True only for instances built by the single-branch constructors, because only they
        /// assign _wellHeadId.
        /// </summary>
        public bool IsSingleBranch => _wellHeadId != null;

        /// <summary>
        /// Network mode gives true, a single branch whose well is of the advanced type gives true,
        /// and any other single branch gives false. The connection checks and GridStyle pass this
        /// value on.
        /// </summary>
        public bool IsNetworkOrAdvanced => !IsSingleBranch || (WellHead != null && WellHead.IsAdvancedType());

        public DurableId SingleBranchAnchor => _wellHeadId;
        #endregion

        #region Commands
        public ICommand StartSessionCommand { get; private set; }

        public ICommand InsertElementCommand
        {
            get => _insertElementCommand;
            set
            {
                _insertElementCommand = value;
                this.OnPropertyChanged(nameof(InsertElementCommand));
            }
        }

        public DurableId[] SingleBranchSelectedItemIds
        {
            get => _singleBranchSelectedItemIds;
            private set
            {
                _singleBranchSelectedItemIds = value;
                this.OnPropertyChanged(nameof(SingleBranchSelectedItemIds));
            }
        }

        /// <summary>
        /// The old view model is unregistered as content before the new one is registered, so this
        /// instance keeps at most one of them as content at a time. Setting the same instance again
        /// does nothing.
        /// </summary>
        public ViewModel SingleBranchSelectedItemViewModel
        {
            get => _singleBranchSelectedItemViewModel;
            private set
            {
                if (_singleBranchSelectedItemViewModel != value)
                {
                    if (SingleBranchSelectedItemViewModel != null)
                    {
                        UnregisterContent(SingleBranchSelectedItemViewModel);
                    }

                    _singleBranchSelectedItemViewModel = value;

                    if (SingleBranchSelectedItemViewModel != null)
                    {
                        RegisterContent(SingleBranchSelectedItemViewModel);
                    }

                    this.OnPropertyChanged(nameof(SingleBranchSelectedItemViewModel));
                }
            }
        }

        #endregion

        #region Properties
        public override string Title => CoreStrings.NetworkSchematicViewer;

        public override ImageSource Image =>
            UI.ImageKey.Network.ToImageSource(ImageSizes.Small);

        public Dictionary<DurableId, FlowDirection> FlowDirections
        {
            get => _equipmentIdToFlowDirectionMap;
            private set
            {
                _equipmentIdToFlowDirectionMap = value;
                OnPropertyChanged(nameof(FlowDirections));
            }
        }

        public int OverviewHeight => 115;

        public int OverviewWidth => 241;

        /// <summary>
        /// Set to true by every SaveDisplaySettings call, even when no value changed or the model
        /// is null.
        /// </summary>
        public bool ResetTool { get; set; }

        public bool ShowOverview
        {
            // The overview is always hidden in single-branch mode, whatever is stored. The setter
            // still saves the value.
            get => !IsSingleBranch && GetDisplaySettings(LogicalNetworkParameter.ShowOverview);
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.ShowOverview, value);
            }
        }

        public int GridSize
        {
            // Stored as a double option with a default of 25. Convert.ToInt32 rounds to the
            // nearest integer, with ties going to the even number, so a stored 24.6 reads as 25
            // and 12.5 reads as 12.
            get => Convert.ToInt32(GetDisplaySettings(LogicalNetworkParameter.GridSize, 25.0));
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.GridSize, value);
            }
        }

        public int GridStyle
        {
            // Reads as 0 for a single branch that is not of the advanced type. Otherwise it is the
            // stored value, defaulting to 3.
            get => IsNetworkOrAdvanced ? Convert.ToInt32(GetDisplaySettings(LogicalNetworkParameter.GridStyle, 3.0)) : 0;
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.GridStyle, value);
            }
        }

        public bool ShowNodeLabels
        {
            // Node labels, link labels and profile directions always read as true in single-branch
            // mode. Their setters still write the stored option.
            get => IsSingleBranch || GetDisplaySettings(LogicalNetworkParameter.ShowNodeLabels, true);
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.ShowNodeLabels, value);
            }
        }

        public bool ShowLinkLabels
        {
            get => IsSingleBranch || GetDisplaySettings(LogicalNetworkParameter.ShowLinkLabels, true);
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.ShowLinkLabels, value);
            }
        }

        public double IconSize
        {
            get => this.GetDisplaySettings(LogicalNetworkParameter.IconSize, 1.0);
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.IconSize, value);
            }
        }

        public bool ShowProfileDirections
        {
            get => IsSingleBranch || GetDisplaySettings(LogicalNetworkParameter.ShowProfileDirections, true);
            set
            {
                SaveDisplaySettings(LogicalNetworkParameter.ShowProfileDirections, value);
            }
        }

        public bool ShowFlowDirections
        {
            // Always false for a single branch. Otherwise it reads a model bool option, which is
            // false when the model or the option is missing.
            get => IsSingleBranch ? false : DataSource.Model?.GetBoolOption("topic://ResultsFlowDirections") ?? false;
        }

        public bool HasGISLocation
        {
            get => hasGisLocation;
            set
            {
                // Acts only on an actual change. Re-querying commands on the dispatcher lets
                // commands whose CanExecute depends on GIS location update their enabled state.
                if (hasGisLocation != value)
                {
                    this.hasGisLocation = value;

                    // We should call the InvalidateRequerySuggested method in the UI context (normal level).
                    this.BeginInvoke(
                        () => CommandManager.InvalidateRequerySuggested(),
                        DispatcherPriority.Normal);
                }
            }
        }
        #endregion

        public ICommand IconSizeIncreaseCommand { get; set; }

        public ICommand IconSizeDecreaseCommand { get; set; }

        public ICommand IconSizeResetCommand { get; set; }

        public ICommand ZoomAreaCommand { get; set; }

        public ICommand ZoomInCommand { get; set; }

        public ICommand ZoomOutCommand { get; set; }

        public ICommand ZoomToFitCommand { get; set; }

        public ICommand PrintCommand { get; set; }

        #region Area

        public Network Network => this._network;

        internal INetworkLayoutService LayoutService => _layoutService;
        #endregion

        /// <summary>
        /// Recalculates the layout.
        /// </summary>
        public void RecalcLayout()
        {
            // Only raises RefreshRequestEvent. The layout is recalculated by whatever subscribes
            // to it.
            this.RefreshRequestEvent?.Invoke(this, EventArgs.Empty);
        }

        internal void UpdateLayer(NetworkLayerType type, bool isChecked)
        {
            // The layer visibility is stored as a bool option keyed by the layer type. "Layers" is
            // raised in addition to the change notice named after the type.
            this.SaveDisplaySettings(type, isChecked);
            this.OnPropertyChanged("Layers");
        }

        public DurableId Create(ICreateNetworkItem networkItemFactory, Point position, bool promptForTemplate = true)
        {
            // Creation and placement share one transaction, so the new item and its location are
            // committed together.
            using (var transaction = NuDataManager.NewTransaction())
            {
                DurableId id = _presentationService.Create(this.DataSource, networkItemFactory, promptForTemplate);

                // Placement is skipped when creation returns no id or either coordinate is NaN.
                // For example, a position of (NaN, 40) keeps the location the layout service would
                // give by default.
                if (id != null && !double.IsNaN(position.X) && !double.IsNaN(position.Y))
                {
                    _layoutService.SetNodeLocation(id.Resolve<ModelItem>(), position);
                }

                transaction.Commit();

                return id;
            }
        }

        public bool CanStartConnection(DurableId itemDroid, ModelItemPort itemPort)
        {
            // The three connection methods delegate to the presentation service and add
            // IsNetworkOrAdvanced, so the rules can differ between simple single-branch views and
            // the rest.
            return _presentationService.CanStartConnection(itemDroid, itemPort, IsNetworkOrAdvanced);
        }

        public bool CanCompleteConnection(DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort)
        {
            return _presentationService.CanCompleteConnection(fromItem, fromPort, toItem, toPort, IsNetworkOrAdvanced);
        }

        public bool Connect(ModelItemType connectionType, DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, out DurableId link)
        {
            return _presentationService.Connect(connectionType, fromItem, fromPort, toItem, toPort, IsNetworkOrAdvanced, out link);
        }

        public void SetLocalContext(List<DurableId> selectedEquipmentDroids, DurableId primaryEquipmentDroid)
        {
            // A null list clears the selection ids. Otherwise the list is copied to an array, so
            // later changes to the caller's list have no effect here.
            SingleBranchSelectedItemIds = selectedEquipmentDroids == null ? null : selectedEquipmentDroids.ToArray();
            var viewService = ServiceDirectory.GetService<IViewService>();
            // A null primary id, or the anchor well itself, yields no selected view model. Any
            // other id is resolved to a model item and given a view model for the main target.
            var item = primaryEquipmentDroid == null || primaryEquipmentDroid == _wellHeadId ? null : primaryEquipmentDroid.Resolve<ModelItem>();
            SingleBranchSelectedItemViewModel = item == null ? null : viewService.CreateViewModel(item, ViewTarget.Main);
        }

        public byte[] GetContextStream()
        {
            // Serializes a model context built from the network. In single-branch mode that
            // network is null.
            return StreamSerializer.Serialize(new LogicalNetworkModelContext(this._network));
        }

        public void SetAppInputContext(List<DurableId> selectedEquipmentDroids, DurableId primaryEquipmentDroid)
        {
            // IgnoreSelected is true while a push to the state service is under way, so this check
            // stops a nested call from pushing the selection again.
            if (this.IgnoreSelected || this._stateService == null)
            {
                return;
            }

            var loweredOrderList = new List<DurableId>();

            // Moves the primary id to the end and keeps the others in order. For selected [A, B,
            // C] with primary B the result is [A, C, B]. A primary id that is not in the list is
            // still appended. When the primary id is null or the list is empty, the result stays
            // empty.
            if (primaryEquipmentDroid != null && selectedEquipmentDroids.Count > 0)
            {
                foreach (var selectedItem in selectedEquipmentDroids)
                {
                    if (selectedItem != primaryEquipmentDroid)
                    {
                        loweredOrderList.Add(selectedItem);
                    }
                }

                loweredOrderList.Add(primaryEquipmentDroid);
            }

            // The finally block resets IgnoreSelected on every path, including the early return
            // and any exception thrown by the state service.
            try
            {
                this.IgnoreSelected = true;

                // Only network mode pushes an input context. A single branch sets and clears the
                // flag but sends nothing.
                if (!this.IsSingleBranch)
                {
                    if (loweredOrderList.Count == 0)
                    {
                        // An empty ordering clears the input context by sending null rather than
                        // an empty list.
                        this._stateService.SetInputContext((IEnumerable<DurableId>)null, this);
                        return;
                    }

                    this._stateService.SetInputContext(loweredOrderList, this);
                }
            }
            finally
            {
                this.IgnoreSelected = false;
            }
        }

        /// <summary>
        /// Sets the borders of the calculated part of the network.
        /// </summary>
        /// <param name="viewScale">The current diagram's zoom scale regarding the initial zoom percent.</param>
        /// <param name="topLeft">The top left corner of the network.</param>
        /// <param name="bottomRight">The bottom right corner of the network.</param>
        public void SetVisibleRegion(
            double viewScale,
            Point topLeft,
            Point bottomRight)
        {
            // Without a layout service the region is not stored. GetVisibleRegion then reports a
            // scale of 1 and NaN corners.
            if (_layoutService != null)
            {
                _layoutService.SetVisibleRegion(viewScale, topLeft, bottomRight);
            }
        }

        /// <summary>
        /// Gets the borders of the calculated part of the network.
        /// </summary>
        /// <param name="viewScale">The current diagram's zoom scale regarding the initial zoom percent.</param>
        /// <param name="topLeft">The top left corner of the network.</param>
        /// <param name="bottomRight">The bottom right corner of the network.</param>
        public void GetVisibleRegion(
            out double viewScale,
            out Point topLeft,
            out Point bottomRight)
        {
            if (_layoutService != null)
            {
                _layoutService.GetVisibleRegion(out viewScale, out topLeft, out bottomRight);
            }
            else
            {
                viewScale = 1;
                // NaN corners mark the region as unknown to callers.
                topLeft = new Point(double.NaN, double.NaN);
                bottomRight = new Point(double.NaN, double.NaN);
            }
        }

        /// <summary>
        /// Reversing swaps forward and backward, and any other direction becomes unknown. Without
        /// reversing, the direction is returned unchanged.
        /// </summary>
        internal static FlowDirection AdjustDirection(bool reverse, FlowDirection direction)
        {
            if (reverse)
            {
                switch (direction)
                {
                    case FlowDirection.forward:
                        return FlowDirection.backward;
                    case FlowDirection.backward:
                        return FlowDirection.forward;
                    default:
                        return FlowDirection.unknown;
                }
            }

            return direction;
        }

        private void StartSession(object context)
        {
            // Removing the previous subscription first means repeated command execution never
            // leaves two handlers feeding OnPresentationChanged.
            if (_presentationSubscription != null)
            {
                this.UnregisterSubscription(_presentationSubscription);
                _presentationSubscription = null;
            }

            var presentationEventService = ServiceDirectory.GetService<IPresentationEventService>();

            if (context is Network)
            {
                // Any relocation happens before the subscription exists, so the first presentation
                // events already carry the rescaled positions.
                this.PreCreateAction();
                _presentationSubscription = this.RegisterSubscription(
                    new PresentationEventSubscription(presentationEventService, OnPresentationChanged, ModelItemTypeExtensions.SurfaceEquipmentTypes));
            }
            else if (context is WellHead)
            {
                // In single-branch mode no relocation is attempted. A context of any other type
                // ends with no active subscription.
                _presentationSubscription = this.RegisterSubscription(
                    new WellHeadBranchPresentationEventSubscription(presentationEventService, OnPresentationChanged, (WellHead)context));
            }
        }

        private void PreCreateAction()
        {
            // The layout service decides whether the network's nodes need moving from geographic
            // into logical space. If not, the positions are left as they are.
            if (!_layoutService.RequireRelocate(this._network))
            {
                return;
            }

            this.RescaleFromGISToLogical();
        }

        public void RescaleToGIS()
        {
            // Rescales only after the user confirms the warning.
            if (this._viewService.Warn(CoreStrings.RescaleToGIS, CoreStrings.RescaleToGISWarningMessage))
            {
                this.RescaleFromGISToLogical();
            }
        }

        public void RescaleFromGISToLogical()
        {
            // Uses the geographic extent of non-cluster nodes, excluding internal nodes. If either
            // corner is invalid, nothing is changed.
            _presentationService.GetGeographicNonClusterWithoutInternalNodesExtent(_network, out Point geographicTopLeft, out Point geographicBottomRight);
            if (!geographicTopLeft.IsValid() || !geographicBottomRight.IsValid())
            {
                return;
            }

            this.GetVisibleRegion(out var viewScale, out Point logicalTopLeft, out Point logicalBottomRight);
            // The target is the visible logical region shrunk by 5% of its size on each side. For
            // a region from (0,0) to (1000,500), wf is 50 and hf is 25, so the target runs from
            // (50,25) to (950,475).
            const double scale = 0.05;
            double wf = (logicalBottomRight.X - logicalTopLeft.X) * scale;
            double hf = (logicalBottomRight.Y - logicalTopLeft.Y) * scale;

            var targetExtent = new LayoutExtent(
                logicalTopLeft.X + wf,
                logicalTopLeft.Y + hf,
                logicalBottomRight.X - wf,
                logicalBottomRight.Y - hf);

            _presentationService.GeographicToLogical(
                _network,
                geographicTopLeft.X,
                geographicTopLeft.Y,
                geographicBottomRight.X,
                geographicBottomRight.Y,
                targetExtent);

            NuLogger.Info(CoreStrings.ResacleNetworkFromGISToLogical);
        }

        private void UpdateFlowDirectionResults()
        {
            // Nothing happens before the first presentation event. OnPresentationChanged sets
            // IsInitialized and then calls this method itself.
            if (!this.IsInitialized)
            {
                return;
            }

            // Results are looked up only while flow directions are shown and a latest valid
            // execution exists. Otherwise the map is cleared.
            if (this.ShowFlowDirections
                && this._presentationService.GetLatestValidExecution(out var execution, out var operation))
            {
                var service = ServiceDirectory.GetService<IResultService>();
                var results = service.Query(
                    execution,
                    new ResultAccessor.QueryCriteria { ResultType = "NetworkSimulationBranchSetProfileResult" },
                    null,
                    new TabularDataItemAccessor.QueryCriteria(),
                    new ArrayDimensionAccessor.QueryCriteria());
                // When the query returns no results, the previous FlowDirections are kept, but
                // FlowDirectionsUpdatedEvent is still raised below.
                if (results.Count > 0)
                {
                    this.UpdateFlowDirections(results, operation);
                }
            }
            else
            {
                this.UpdateFlowDirections(new List<Result>(), null);
            }

            FlowDirectionsUpdatedEvent?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateFlowDirections(ICollection<Result> results, NetworkSimOperation operation)
        {
            // With no operation the map is replaced by an empty one. Otherwise directions are
            // built from the results for the operation's data source id.
            if (operation == null)
            {
                this.FlowDirections = new Dictionary<DurableId, FlowDirection>();
                return;
            }

            this.FlowDirections = ResultsUtils.GetFlowDirections(results, operation.DataSource.Id);
        }

        #region Intialization-Related
        private double GetDisplaySettings(object parameter, double defaultValue)
        {
            // The key is the full type name of LogicalNetworkParameter, a colon and the
            // parameter's text, for example "<full type name>:GridSize". A missing model or an
            // unset option returns the default.
            var key = $"{typeof(LogicalNetworkParameter)}:{parameter}";

            double? value = default;
            var model = this.DataSource.Model;

            if (model != null)
            {
                value = model.GetDefaultOption(key);
            }

            return value == null ? defaultValue : Convert.ToDouble(value);
        }

        /// <summary>
        /// Bool counterpart of the reader above, with the same key format. The default is false
        /// when the caller gives none.
        /// </summary>
        private bool GetDisplaySettings(object parameter, bool defaultValue = false)
        {
            var key = $"{typeof(LogicalNetworkParameter)}:{parameter}";

            bool? value = default;
            var model = this.DataSource.Model;

            if (model != null)
            {
                value = model.GetBoolOption(key);
            }

            return value == null ? defaultValue : Convert.ToBoolean(value);
        }

        private void SaveDisplaySettings(object parameter, bool val)
        {
            var key = $"{typeof(LogicalNetworkParameter)}:{parameter}";

            var model = this.DataSource.Model;
            if (model != null)
            {
                var oldValue = model.GetBoolOption(key);
                // The option is written only when it is unset or different. The change notice is
                // named after parameter.ToString(), which matches the property of the same name,
                // such as ShowOverview or GridSize.
                if (oldValue == null || oldValue.Value != val)
                {
                    model.SetBoolOption(key, val);
                    this.OnPropertyChanged(parameter.ToString());
                }
            }
            // ResetTool is raised whether or not anything was written, so the view resets its tool
            // after every save.
            this.ResetTool = true;
            this.OnPropertyChanged(() => this.ResetTool);
        }

        /// <summary>
        /// Double counterpart used by GridSize, GridStyle and IconSize. It follows the same
        /// write-on-change rule and raises ResetTool unconditionally.
        /// </summary>
        private void SaveDisplaySettings(object parameter, double val)
        {
            var key = $"{typeof(LogicalNetworkParameter)}:{parameter}";

            var model = this.DataSource.Model;
            if (model != null)
            {
                var oldValue = model.GetDefaultOption(key);
                if (oldValue == null || oldValue.Value != val)
                {
                    model.SetDefaultOption(key, val);
                    this.OnPropertyChanged(parameter.ToString());
                }
            }

            this.ResetTool = true;
            this.OnPropertyChanged(() => this.ResetTool);
        }
        #endregion

        #region Events Handling
        private void OnNodesAddedRemoved(object sender, NodesAddedRemovedEventArgs e)
        {
            this.NodesAddedRemovedEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Single-branch topics map to view events. A JunctionConvertedTo event whose data is not a
        /// DurableId is ignored. Unknown topics are ignored.
        /// </summary>
        private void StateService_OnStateChangedForSingleWell(ActionEventArgs<string, object, object> e)
        {
            switch (e.Key)
            {
                case "topic://WellStatusChanged":
                    this.SingleWellTypeChangedEvent?.Invoke(this, e);
                    break;
                case "topic://JunctionConvertedTo":
                    var source = e.Data as DurableId;
                    if (source != null && this.JunctionConvertedEvent != null)
                    {
                        this.JunctionConvertedEvent.Invoke(this, new EventArgs<DurableId>(source));
                    }

                    break;
                case "topic://WellPortsChanged":
                    this.ForceRedrawEvent?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Network-mode topics: a change to the flow-direction option reloads the directions, and a
        /// well port change refreshes that well's node before the forced redraw.
        /// </summary>
        private void OnStateServiceChanged(ActionEventArgs<string, object, object> e)
        {
            switch (e.Key)
            {
                case "topic://ResultsFlowDirections":
                    this.UpdateFlowDirectionResults();
                    break;
                case "topic://WellPortsChanged":
                    this.UpdateWellPorts(e.Source);
                    this.ForceRedrawEvent?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        private void UpdateWellPorts(object source)
        {
            // Only WellHead sources are handled. The node lookup is skipped when no
            // NodeInfoProvider is set or it returns no node.
            if (!(source is WellHead well))
            {
                return;
            }

            var node = this.NodeInfoProvider?.GetNode(well.DurableId);
            node?.UpdatePorts();
        }

        private void OnOperationServiceFinished(
            object sender,
            OperationStatusEventArgs e)
        {
            // When called off the captured dispatcher's thread, the same handler is posted back
            // asynchronously and the refresh runs on the second call.
            if (Dispatcher.CurrentDispatcher != null && !this._dispatcher.CheckAccess())
            {
                this._dispatcher.BeginInvoke(
                    new Action<object, OperationStatusEventArgs>(this.OnOperationServiceFinished),
                    new object[] { sender, e });
                return;
            }

            this.UpdateFlowDirectionResults();
        }

        private void OnCurrentStudyChanged(object sender, EventArgs e)
        {
            if (Dispatcher.CurrentDispatcher != null && !this._dispatcher.CheckAccess())
            {
                this._dispatcher.BeginInvoke(
                    new Action<object, DataEventArgs<Study>>(this.OnCurrentStudyChanged),
                    new object[] { sender, e });
                return;
            }

            this.UpdateFlowDirectionResults();
        }

        private void OnResultChanged(object sender, ResultsChangedEventArgs e)
        {
            // Both the dispatcher null check and the thread check come first, so the marshalled
            // call runs this method again from the top on the UI thread.
            if (this._dispatcher != null && !this._dispatcher.CheckAccess())
            {
                this._dispatcher.BeginInvoke(new Action<object, ResultsChangedEventArgs>(this.OnResultChanged), new object[] { sender, e });
                return;
            }

            // Only results changes that cleared at least one task trigger a flow-direction
            // refresh.
            if (!e.TasksCleared.Any())
            {
                return;
            }

            this.UpdateFlowDirectionResults();
        }

        private void LayoutService_LayoutChanged(object sender, LayoutChangedEventArgs e)
        {
            if (this._dispatcher != null && !this._dispatcher.CheckAccess())
            {
                this._dispatcher.BeginInvoke(new Action<object, LayoutChangedEventArgs>(LayoutService_LayoutChanged), new object[] { sender, e });
                return;
            }

            // Events without changed items raise nothing.
            if (e.ChangedItems == null)
            {
                return;
            }

            if (this.PositionChangedEvent != null)
            {
                this.PositionChangedEvent.Invoke(this, new EventArgs<IEnumerable<DurableId>>(e.ChangedItems));
            }
        }

        private void OnPresentationChanged(object sender, PresentationEventArgs args)
        {
            // Reads and clears the one-shot skip flag, so a skip request swallows exactly one
            // event.
            bool CanContinue()
            {
                if (_skipPresentationChanged)
                {
                    _skipPresentationChanged = false;
                    return false;
                }

                return true;
            }

            if (!CanContinue())
            {
                return;
            }

            if (args.NewItems != null)
            {
                // Divide returns the link items and puts the remaining node items in newNodes.
                var newlinks = args.NewItems.Divide(i => i.Presentation.Type.IsLink(), out var newNodes).ToList();
                if (this.NodesAddedEvent != null && newNodes.Any())
                {
                    // The surface-equipment set is updated here only when NodesAddedEvent has a
                    // subscriber.
                    this.UpdateSurfaceEquipment(newNodes, Enumerable.Empty<PresentationItemEventInfo>());
                    // OrderBy is stable and sorts false before true, so DummyLink items go last
                    // and the others keep their order. [DummyLink, Well, Junction] becomes [Well,
                    // Junction, DummyLink].
                    newNodes = newNodes.OrderBy(o => o.Presentation.Type == ModelItemType.DummyLink).ToList();
                    this.NodesAddedEvent.Invoke(this, new EventArgs<IEnumerable<PresentationItemEventInfo>>(newNodes));
                }

                if (this.LinksAddedEvent != null && newlinks.Any())
                {
                    this.UpdateFlowlines(newlinks, Enumerable.Empty<PresentationItemEventInfo>());
                    this.LinksAddedEvent.Invoke(this, new EventArgs<IEnumerable<PresentationItemEventInfo>>(newlinks));
                }

                // POST CREATE ACTION
                // For single well, zoom to fit, it can prevent the well head and the flowline be offset.
                if (newNodes.Any() && this.IsSingleBranch)
                {
                    // Posting at ApplicationIdle lets the new nodes render before zoom-to-fit
                    // measures them.
                    this.BeginInvoke(() =>
                    {
                        this.ZoomToFitCommand?.Execute(null);

                        // This method is just called when the page loading,
                        // Since when the ZoomToFit is executed, the NetworkPage.ZoomToFitResults is not value, need redraw once to update the results.
                        this.ForceRedrawEvent?.Invoke(this, EventArgs.Empty);
                    }, DispatcherPriority.ApplicationIdle);
                }
            }

            if (args.OldItems != null)
            {
                // Removed and changed items are split the same way. Listeners get only the ids of
                // removed items but the full event info of changed ones.
                var dellinks = args.OldItems.Divide(i => i.Presentation.Type.IsLink(), out var delNodes).ToList();
                if (this.NodesRemovedEvent != null && delNodes.Any())
                {
                    this.UpdateSurfaceEquipment(Enumerable.Empty<PresentationItemEventInfo>(), delNodes);
                    this.NodesRemovedEvent.Invoke(this, new EventArgs<IEnumerable<DurableId>>(delNodes.Select(i => i.Presentation.DurableId)));
                }

                if (this.LinksRemovedEvent != null && dellinks.Any())
                {
                    this.UpdateFlowlines(Enumerable.Empty<PresentationItemEventInfo>(), dellinks);
                    this.LinksRemovedEvent.Invoke(this, new EventArgs<IEnumerable<DurableId>>(dellinks.Select(i => i.Presentation.DurableId)));
                }
            }

            if (args.ChangedItems != null)
            {
                var changedLinks = args.ChangedItems.Divide(i => i.Presentation.Type.IsLink(), out var changedNodes).ToList();
                if (this.NodesUpdatedEvent != null && changedNodes.Any())
                {
                    changedNodes = changedNodes.OrderBy(o => o.Presentation.Type == ModelItemType.DummyLink).ToList();
                    this.NodesUpdatedEvent.Invoke(this, new EventArgs<IEnumerable<PresentationItemEventInfo>>(changedNodes));
                }

                if (this.LinksUpdatedEvent != null && changedLinks.Any())
                {
                    this.LinksUpdatedEvent.Invoke(this, new EventArgs<IEnumerable<PresentationItemEventInfo>>(changedLinks));
                }
            }

            if (this.PresentationChangedEvent != null)
            {
                this.PresentationChangedEvent.Invoke(this, args);
            }

            // On the first handled event IsInitialized is set before UpdateFlowDirectionResults is
            // called, because that method returns early while it is false.
            // InitializationCompletedEvent is then raised once.
            if (!this.IsInitialized)
            {
                this.OnPropertyChanged(nameof(this.FlowDirections));
                this.IsInitialized = true;
                this.UpdateFlowDirectionResults();

                if (this.InitializationCompletedEvent != null)
                {
                    this.InitializationCompletedEvent.Invoke(this, EventArgs.Empty);
                }
            }

            // Recomputed after every handled event from the two id sets kept by the update methods
            // and the equipment handlers.
            HasGISLocation = LayoutUtility.HasGISLocation(this.surfaceEquipment, this.flowlines);

            StateMessageDisplayHelper.SetToWorkspaceReadyMessage();
        }

        private void UpdateFlowlines(IEnumerable<PresentationItemEventInfo> newlinks, IEnumerable<PresentationItemEventInfo> oldlinks)
        {
            // Only flowline or riser presentations are tracked. Adding an id already present and
            // removing an absent one both have no effect.
            foreach (var id in
                newlinks.Where(x => x.Presentation.Type.IsFlowlineOrRiser()).Select(x => x.Presentation.DurableId))
            {
                if (!this.flowlines.Contains(id))
                {
                    this.flowlines.Add(id);
                }
            }

            foreach (var id in oldlinks.Where(x => x.Presentation.Type.IsFlowlineOrRiser()).Select(x => x.Presentation.DurableId))
            {
                if (this.flowlines.Contains(id))
                {
                    this.flowlines.Remove(id);
                }
            }
        }

        private void UpdateSurfaceEquipment(IEnumerable<PresentationItemEventInfo> newNodes, IEnumerable<PresentationItemEventInfo> oldNodes)
        {
            // Only presentations whose type is in SurfaceElevationEquipmentTypes enter or leave
            // the set.
            foreach (var node in newNodes.Where(x => ModelItemTypeExtensions.SurfaceElevationEquipmentTypes.Contains(x.Presentation.Type)).Select(x => x.Presentation.DurableId))
            {
                if (!this.surfaceEquipment.Contains(node))
                {
                    this.surfaceEquipment.Add(node);
                }
            }

            foreach (var node in oldNodes.Where(x => ModelItemTypeExtensions.SurfaceElevationEquipmentTypes.Contains(x.Presentation.Type)).Select(x => x.Presentation.DurableId))
            {
                if (this.surfaceEquipment.Contains(node))
                {
                    this.surfaceEquipment.Remove(node);
                }
            }
        }

        #region GIS Location
        private bool IsFromSameDataSource(DurableId durableId)
        {
            // Compares the Source part of the ids, so objects from another data source are left
            // out of the GIS id sets.
            return this.DataSource.DurableId.Source.Equals(durableId.Source);
        }

        private bool IsSurfaceElevationEquipment(Equipment equipment)
        {
            // An equipment item without a presentation counts as not being surface-elevation
            // equipment.
            var presentation = _presentationService.GetPresentation(equipment.DurableId);
            return presentation == null ? false : ModelItemTypeExtensions.SurfaceElevationEquipmentTypes.Contains(presentation.Type);
        }

        /// <summary>
        /// Get flowline or riser from a group of events.
        /// </summary>
        /// <param name="e">The events.</param>
        /// <returns>flowline or riser.</returns>
        private IEnumerable<Flowline> GetFlowlineOrRiserFromDomainObjectEventGroup(DomainObjectEventGroup e)
        {
            // Keeps only Flowline objects from domain-object events whose ids come from this data
            // source.
            return e.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<Flowline>().Where(x => this.IsFromSameDataSource(x.DurableId));
        }

        /// <summary>
        /// Get equipment from a group of events.
        /// </summary>
        /// <param name="e">The events.</param>
        /// <returns>Equipment.</returns>
        private IEnumerable<Equipment> GetEquipmentFromDomainObjectEventGroup(DomainObjectEventGroup e)
        {
            return e.OfType<DomainObjectEventArgs>().Select(x => x.AffectedObject).OfType<Equipment>().Where(x => this.IsFromSameDataSource(x.DurableId));
        }

        /// <summary>
        /// Get elevation equipment from a group of events.
        /// </summary>
        /// <param name="e">The events.</param>
        /// <returns>elevation equipment.</returns>
        private IEnumerable<Equipment> GetSurfaceEquipmentFromDomainObjectEventGroup(DomainObjectEventGroup e)
        {
            // Narrows the same-source equipment to surface-elevation types by looking up each
            // item's presentation.
            return this.GetEquipmentFromDomainObjectEventGroup(e).Where(this.IsSurfaceElevationEquipment);
        }

        private void OnEquipmentDeleted(object sender, DomainObjectEventGroup e)
        {
            // Deletion removes any same-source equipment id without checking its type, since
            // removing an id not in the set changes nothing.
            foreach (var item in this.GetEquipmentFromDomainObjectEventGroup(e))
            {
                if (this.surfaceEquipment.Contains(item.DurableId))
                {
                    this.surfaceEquipment.Remove(item.DurableId);
                }
            }

            foreach (var item in this.GetFlowlineOrRiserFromDomainObjectEventGroup(e))
            {
                if (this.flowlines.Contains(item.DurableId))
                {
                    this.flowlines.Remove(item.DurableId);
                }
            }
        }

        private void OnEquipmentCreated(object sender, DomainObjectEventGroup e)
        {
            // Creation adds only surface-elevation equipment, matching what the presentation path
            // adds.
            foreach (var item in this.GetSurfaceEquipmentFromDomainObjectEventGroup(e))
            {
                if (!this.surfaceEquipment.Contains(item.DurableId))
                {
                    this.surfaceEquipment.Add(item.DurableId);
                }
            }

            foreach (var item in this.GetFlowlineOrRiserFromDomainObjectEventGroup(e))
            {
                if (!this.flowlines.Contains(item.DurableId))
                {
                    this.flowlines.Add(item.DurableId);
                }
            }
        }
        #endregion

        #endregion
    }
}
