/*
 * Drives a map view of a production network: it links domain network data, visual model objects
 * and a drawing canvas, and routes user commands from the settings model into map interaction
 * states. The constructor wires services and subscribes to settings, clipboard, state and
 * layout-sync events. InstallCanvas must run next: it sets up interactions, feature managers,
 * result managers and layers, then loads the initial visuals. After that, geographic presentation
 * events keep a keyed dictionary of presentation items current. The same events feed the node,
 * line and comment handlers through a shared visual transaction, and they refresh selection and
 * cut highlighting. Shape-file import runs as a cancellable background task that reports to the
 * shared progress object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Velroren.Production.Common.Visualization.Basemaps.Impl;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.GISNetwork.Interactions;
using Velroren.Production.Engineering.GISNetwork.Layers;
using Velroren.Production.Engineering.GISNetwork.Managers;
using Velroren.Production.Engineering.GISNetwork.MapObject;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Ribbon;
using Viz = Velroren.Production.Common.Visualization;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.GISNetwork.Events;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Model.Impl;
using Cursor = System.Windows.Forms.Cursor;
using Comment = Velroren.Production.Engineering.Model.StandardDomain.Comment;
using IConnection = Velroren.Production.Common.Visualization.Model.IConnection;
using IComment = Velroren.Production.Common.Visualization.Model.IComment;
using Point = System.Windows.Point;
using CoordinateSystem = Velroren.Production.Engineering.GISNetwork.Data.CoordinateSystem;



namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// View model for the geographic map of one Network. It does not work until InstallCanvas has
    /// been called, because most managers and the canvas field are assigned there. It can save its
    /// context through GetContextStream and place a purely logical network onto the map through
    /// RelocateLogicalToGeographical.
    /// </summary>
    public class GISNetworkViewModel : DomainObjectViewModel<Network>, IContextRestorer, IRelocateLogicalToGeographical
    {
        #region Private Members - Instance

        private readonly IClipboardService clipboardService;
        /// <summary>
        /// Stream of geographic presentation changes for the network. It is subscribed to in the
        /// constructor and connected in CheckoutVisuals.
        /// </summary>
        private readonly GeographicEventStream geographicEventStream;
        /// <summary>
        /// Holds the node, line and comment handlers in that order. OnGeographicPresentation calls
        /// each of them with the same batch and the same visual transaction.
        /// </summary>
        private readonly List<IGISItemHandler> handlers;
        /// <summary>
        /// Current geographic presentation items keyed by DurableId. Added and updated items
        /// overwrite their entry and removed items delete it, so each id has at most one entry.
        /// </summary>
        private readonly IDictionary<DurableId, IGeographicPresentation> gisPresentationItems;
        private readonly GISRibbonFocusIssueResolver ribbonFocusIssueResolver;
        private readonly IGISManagerFactory managerFactory;
        private readonly Network network;
        private readonly IPresentationService presentationService;
        private readonly IResourceService resourceService;
        private readonly ISettingsModel settingsModel;
        private readonly IGISStateManager stateManager;
        private readonly IStateService stateService;
        private readonly IViewService viewService;
        private readonly IPresentationLayoutSyncService presentationLayoutSyncService;
       private readonly IWellLayoutSyncService wellLayoutSyncService;
        private readonly IVisualDictionary visualDictionary;
        private readonly IVisualsManager visualsManager;
        /// <summary>
        /// Assigned in InstallCanvas. Members that draw, measure bounds or set the reference point
        /// all depend on it.
        /// </summary>
        private ICanvas canvas;
        private ElevationPointsFeatureManager elevationPointsFeatureManager; 
        private GISCommentsFeatureManager gisCommentsFeatureManager;
        /// <summary>
        /// Backing value for hasCutItems, which reports whether gisPresentationItems holds any
        /// entry.
        /// </summary>
        private bool hasGisPresentationItems;
        private bool hasLoaded;
        private KeyPressedObserver keyPressedObserver;
        private MouseUpObserver mouseUpObserver;
        private NetworkFeatureManager networkFeatureManager;
        private IProfileResultService profileResultService;
        private IProfileResultService annotationResultService;
        private IRelocateNetworkManager relocateNetworkManager; 
        /// <summary>
        /// Token source for the shape-file import currently running. It is replaced on each import,
        /// and the previous one is disposed first.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private IViewPortManager viewPortManager;
        private IElevationManager elevationManager;
        private IBaseLayerManager layerManager;
        /// <summary>
        /// Last base map received by OnBaseMapChanged. It is compared with the next base map to
        /// decide whether features must be redrawn.
        /// </summary>
        private BaseMap saved_BaseMap;
        private IAnnotationResultDisplayManager annotationResultDisplayManager;
        private StatusBarViewModel statusBarViewModel;
        private GalleryDefinition LayersGalleryDefinitionValue;
        private GalleryDefinition BaseMapGalleryDefinitionValue;
        /// <summary>
        /// Stays true until the first geographic presentation event has been handled. It limits the
        /// one-off cut-item refresh to that first event.
        /// </summary>
        private bool waitForCanvasBoundUpdate = true;


        #endregion Private Members - Instance

        #region Constructors

        /// <summary>
        /// Convenience constructor. It pulls the shared services from ServiceDirectory and creates
        /// fresh default managers, handlers and a concurrent item dictionary. Everything is then
        /// passed to the full constructor.
        /// </summary>
        public GISNetworkViewModel(
          Network network,
          ISettingsModel settingsModel,
          IModel model) : this(
            network,
            settingsModel,
            model,
            ServiceDirectory.GetService<IStateService>(),
            ServiceDirectory.GetService<IResourceService>(),
            ServiceDirectory.GetService<IClipboardService>(),
            new GISStateManager(),
            new GISManagerFactory(),
            new VisualsManager(),
            new VisualDictionary(model),
            new GeographicEventStream(network),
            new GISNodeHandler(),
            new GISLineHandler(),
            new GISCommentHandler(),
            new ConcurrentDictionary<DurableId, IGeographicPresentation>(),
            ServiceDirectory.GetService<IPresentationService>(),
            ServiceDirectory.GetService<IViewService>(),
            ServiceDirectory.GetService<IPresentationLayoutSyncService>(),
            ServiceDirectory.GetService<IWellLayoutSyncService>()
            )
        {
        }

        /// <summary>
        /// Full constructor with every dependency injected, so each collaborator can be replaced,
        /// for example by test doubles.
        /// </summary>
        public GISNetworkViewModel(
          Network network,
          ISettingsModel settingsModel,
          IModel model,
          IStateService stateService,
          IResourceService resourceService,
          IClipboardService clipboardService,
          IGISStateManager stateManager,
          IGISManagerFactory managerFactory,
          IVisualsManager visualsManager,
          IVisualDictionary visualDictionary,
          GeographicEventStream geographicEventStream,
          IGISItemHandler nodeHandler,
          IGISItemHandler lineHandler,
          IGISItemHandler commentHandler,
          IDictionary<DurableId, IGeographicPresentation> gisPresentationItems,
          IPresentationService presentationService,
          IViewService viewService,
          IPresentationLayoutSyncService presentationLayoutSyncService,
           IWellLayoutSyncService wellLayoutSyncService)
          : base(network)
        {
            this.network = network;
            this.settingsModel = settingsModel;
            // Content passed to RegisterContent is tied to this view model's lifetime. The same
            // pattern is used throughout for managers, observers and subscriptions.
            StatusBarViewModel = RegisterContent(new StatusBarViewModel());
            this.managerFactory = managerFactory;
            this.stateManager = stateManager;
            this.stateService = stateService;
            this.clipboardService = clipboardService;
            this.resourceService = resourceService;
            this.visualsManager = RegisterContent(visualsManager);
            VizModel = RegisterContent(model);
            this.visualDictionary = visualDictionary;
            this.viewService = viewService;
            this.presentationLayoutSyncService = presentationLayoutSyncService;
            this.wellLayoutSyncService = wellLayoutSyncService;
            // The handler order here, node then line then comment, is the order in which
            // OnGeographicPresentation runs them on each batch.
            handlers = new List<IGISItemHandler>();
            handlers.Add(nodeHandler);
            handlers.Add(lineHandler);
            handlers.Add(commentHandler);
            this.gisPresentationItems = gisPresentationItems;           
            this.presentationService = presentationService;
            // Must come after settingsModel, clipboardService, stateService and
            // presentationLayoutSyncService are assigned, because the subscriptions attach to
            // those objects right away.
            RegisterPresentationLayoutSubscriptions();
            this.geographicEventStream = RegisterContent(geographicEventStream);
            // The handler is attached here, before CheckoutVisuals calls Connect on the stream, so
            // it is in place before the stream is connected.
            RegisterContent(geographicEventStream.Subscribe(OnGeographicPresentation));
            // Runs during construction, so the workspace coordinate system is switched before any
            // canvas or visual is created.
            SetWebMercatorCoordinateSystem();
            this.ribbonFocusIssueResolver = RegisterContent(new GISRibbonFocusIssueResolver());
        }

        #endregion Constructors

        /// <summary>
        /// Reacts to base map switches. The first notification only records the base map. Later
        /// ones redraw annotations, network features, comments and elevation points only when the
        /// new base map's style differs from the previous one. For example, a switch that keeps the
        /// same style just updates saved_BaseMap. The managers called here are assigned in
        /// InstallCanvas.
        /// </summary>
        private void OnBaseMapChanged(object sender, EventArgs<BaseMap> e)
        {
            // With no earlier base map there is nothing to compare against, so nothing is redrawn.
            if (saved_BaseMap == null)
            {
                saved_BaseMap = e.Data;
                return;
            }
            if (e.Data.IsStyleChanged(saved_BaseMap))
            {
                annotationResultDisplayManager.ScheduleUpdateAnnotationResults();
                networkFeatureManager.ReinstallFeatures(settingsModel);
                gisCommentsFeatureManager.UpdateFeature(settingsModel);
                elevationPointsFeatureManager.UpdateElevationPointsFeature(settingsModel);
            }
            // Recorded in every case, so the next comparison is made against the most recent base
            // map.
            saved_BaseMap = e.Data;
        }

        #region Public Properties
        public override ImageSource Image => ImageKey.Map.ToImageSource(ImageSizes.Size16);

        public StatusBarViewModel StatusBarViewModel
        {
            get
            {
                return this.statusBarViewModel;
            }
            private set
            {
                this.statusBarViewModel = value;
            }
        }

        /// <summary>
        /// Set only when InstallCanvas finds both gallery definitions, and stays null otherwise.
        /// </summary>
        internal IOverlayManager Overlay { get; private set; }


        public override string Title => CoreStrings.MapViewer;

        public IModel VizModel { get; private set; }

        /// <summary>
        /// Must be set before InstallCanvas, together with BaseMapGalleryDefinition, for the layer,
        /// bookmark and base map managers to be created.
        /// </summary>
        public GalleryDefinition LayersGalleryDefinition
        {
            get { return this.LayersGalleryDefinitionValue; }
            set { this.LayersGalleryDefinitionValue = value; }
        }

        public GalleryDefinition BaseMapGalleryDefinition
        {
            get { return this.BaseMapGalleryDefinitionValue; }
            set { this.BaseMapGalleryDefinitionValue = value; }
        }



        /// <summary>
        /// Reports whether any geographic presentation items are present. OnCopyEvent uses it as
        /// the CanExecute answer.
        /// </summary>
        private bool hasCutItems
        {
            get { return this.hasGisPresentationItems; }
            set
            {
                // Only a real change triggers work, so repeated events with the same result do not
                // flood the dispatcher.
                if (this.hasGisPresentationItems != value)
                {
                    this.hasGisPresentationItems = value;
                    // Queued at Normal dispatcher priority so WPF re-queries the CanExecute state
                    // of its commands after the flag changes.
                    this.BeginInvoke(
                        new Action(CommandManager.InvalidateRequerySuggested),
                        DispatcherPriority.Normal);
                }
            }
        }

        #endregion Public Properties

        #region IContextRestorer
        /// <summary>
        /// Serializes a context object built from the network into bytes, so the view can later be
        /// restored for the same network.
        /// </summary>
        public byte[] GetContextStream()
        {
            GISNetworkModelContext osdModelContext = new GISNetworkModelContext(network);
            return StreamSerializer.Serialize(osdModelContext);
        }
        #endregion IContextRestorer

        #region IGeographicalNetworkViewService
        /// <summary>
        /// Delegates to the mouse-up observer created in InitializeInteractions, so it must not be
        /// called before InstallCanvas.
        /// </summary>
        public Viz.Primitives.Coordinates2D<Viz.Primitives.ModelCT> GetLastMouseUpLocation()
        {
            return this.mouseUpObserver.GetLastMouseUpLocation();
        }

        /// <summary>
        /// Returns the centre of the visible canvas bounds as the midpoint of the minimum and
        /// maximum corners. For example, min (0, 10) and max (100, 30) give (50, 20).
        /// </summary>
        public System.Windows.Point GetViewPortCenter()
        {
            var bounds = this.canvas.GetViewBounds();
            var min = bounds.Min;
            var max = bounds.Max;
            double x = (min.X + max.X) / 2;
            double y = (min.Y + max.Y) / 2;

            return new System.Windows.Point(x, y);
        }

        public void ResetLastMouseUpLocation()
        {
            this.mouseUpObserver.ResetLastMouseUpLocation();
        }
        #endregion IGeographicalNetworkViewService


       /// <summary>
       /// Sets up the whole map for a canvas. The steps run in a fixed order. Bounds and
       /// interactions come first, because InitializeInteractions creates the viewPortManager
       /// handed to stateManager.Install. Feature managers come before the result managers that
       /// take networkFeatureManager. Both result services exist before CheckoutVisuals connects
       /// them. Layer management is added only when both gallery definitions are set.
       /// </summary>
       public void InstallCanvas(ICanvas canvas)
        {
            this.canvas = canvas;

            // The world bound from settings becomes the canvas extent, flattened to z = 0 at both
            // corners.
            var extent = settingsModel.WorldBound;
            this.canvas.InitializeBounds(
              new Viz.Primitives.Bounds<Viz.Primitives.Coordinates3D<Viz.Primitives.ModelCT>>(
                new Viz.Primitives.Coordinates3D<Viz.Primitives.ModelCT>(extent.Minx, extent.Miny, 0),
                new Viz.Primitives.Coordinates3D<Viz.Primitives.ModelCT>(extent.Maxx, extent.Maxy, 0)));
            InitializeInteractions();

            this.stateManager.Install(
              VizModel,
              this.canvas,
              settingsModel,
              visualDictionary,
              presentationService,
              stateService,
              resourceService,
              viewService,
              viewPortManager,
              DataSource.DurableId);


            visualsManager.Install(VizModel);

            RegisterFeatureManagers(
              new NetworkFeatureManager(VizModel, canvas, settingsModel, stateManager, CurrentDispatcher),
              new ElevationPointsFeatureManager(VizModel, canvas, settingsModel,  CurrentDispatcher),
              new GISCommentsFeatureManager(VizModel, canvas, settingsModel,  CurrentDispatcher)
            );
            InitializedProfileResultManager();
            InitializeAnnotationResltManager();
            CheckoutVisuals();
            // Runs after the visuals are checked out and centres the canvas reference point on the
            // network's geographic extent.
            UpdateVisualCoordinateReferencePointForSandBox();

            this.RegisterContent<INodeLablesManager>(
              managerFactory.CreateNodeLabelsManager(settingsModel, networkFeatureManager));

            this.elevationManager =
              RegisterContent<IElevationManager>(
                managerFactory.CreateElevationManager(network, settingsModel, presentationService, new DispatcherWrapper(CurrentDispatcher)));


            // Without both gallery definitions, no base layers, bookmarks, base maps or icon
            // scaling are set up, and layerManager and Overlay stay unassigned.
            if (LayersGalleryDefinition != null && BaseMapGalleryDefinition != null)
            {
                var layerRootManager = new LayerRootManager(this.canvas);
                var reporter = new WebRequestErrorReporter();
                // RegisterDisposable is used so the manager instance can be both tied to this view
                // model's lifetime and passed on in the same expression.
                var tileLayerManager = this.RegisterDisposable(new TileLayerManager(canvas, VizModel, layerRootManager,reporter));
                var imageLayerManager = this.RegisterDisposable(new ImageLayerManager(canvas, VizModel, layerRootManager, reporter));
                var polygonLayerManager = this.RegisterDisposable(new PolygonLayerManager(VizModel, layerRootManager));
                this.layerManager =
                  this.RegisterContent<IBaseLayerManager>(
                    new BaseLayerManager(
                      new DispatcherWrapper(CurrentDispatcher),
                      LayersGalleryDefinition,
                      settingsModel,
                      viewService,
                      this.networkFeatureManager,
                      new LayerFactory(),
                      new GISLayerCandidateFinder(WorkspaceDataRoot.Current.Model),
                      imageLayerManager,
                      tileLayerManager,
                      polygonLayerManager
                      ));

                // The reporter is created before the managers it reports for, so it receives them
                // afterwards through these setters.
                reporter.SetLayerManager(this.layerManager);
                this.RegisterContent(
                   new BookmarkManager(
                    settingsModel,
                    viewService,
                    this.canvas,
                    WorkspaceDataRoot.Current.Model));
                var baseMapManager = this.RegisterContent(
                   new BaseMapManager(
                    new DispatcherWrapper(CurrentDispatcher),
                    BaseMapGalleryDefinition,
                    settingsModel,
                    tileLayerManager,
                    this.network.Model.GISSettings));

                reporter.SetBaseMapManager(baseMapManager);
                this.Overlay = this.RegisterContent(
                   new IconScaleController(
                    canvas,
                    settingsModel));


            }
        }

        /// <summary>
        /// Passes the concrete canvas view to the ribbon focus resolver created in the constructor.
        /// </summary>
        public void SetCanvasViewObject(Viz.Drawing.Impl.Canvas canvas)
        {
            this.ribbonFocusIssueResolver.SetCanvasViewObject(canvas);
        }

        /// <summary>
        /// Places the network on the map only when it has no geometry at all. The guard returns as
        /// soon as any node has a physical or schematic location, or any line has vertexes. So a
        /// network with even one located node is never relocated automatically.
        /// </summary>
        public void RelocateLogicalToGeographical()
        {
            //If we has got any position information, return.
            if (gisPresentationItems.Values.OfType<IGeographicNode>().Any(x => x.HasPhysicalLocation || x.HasSchematicLocation) || gisPresentationItems.Values.OfType<IGeographicLine>().Any(x => x.HasVertexes))
                return;

            //The first time we need to do a initial relocation.
            relocateNetworkManager.InitialLocateIfRequired();
        }

        /// <summary>
        /// Registers the object like any other content, then returns the same instance so a call
        /// can be assigned and registered in one expression.
        /// </summary>
        internal T RegisterDisposable<T>(T disposable) where T : IDisposable
        {
            this.RegisterContent(disposable);
            return disposable;
        }

        /// <summary>
        /// Needs the viewPortManager created in InitializeInteractions.
        /// </summary>
        internal void ZoomToFitView()
        {
            this.viewPortManager.ZoomToFit();
        }

        /// <summary>
        /// Needs the layerManager, which exists only when both gallery definitions were set before
        /// InstallCanvas.
        /// </summary>
        internal void InitializeBaseLayers()
        {
            this.layerManager.InitializeLayers();
        }

        /// <summary>
        /// Sets the ids of all current geographic presentation items as the input context, with
        /// this view model as the source.
        /// </summary>
        internal void ApplyInputContext()
        {
            this.stateService.SetInputContext(this.gisPresentationItems.Keys, this);
        }

        /// <summary>
        /// Makes Web Mercator the workspace coordinate system. It compares the identifier strings
        /// and returns early when they already match, so no transaction is opened in the common
        /// case. Otherwise both the workspace root and its coordinate system are locked before the
        /// value is written and committed. Any failure is reported as an error message and is not
        /// rethrown.
        /// </summary>
        private void SetWebMercatorCoordinateSystem()
        {
            var webMercatorCs = CoordinateSystem.GetWebMercator();
            var wkt = webMercatorCs.ToOceanCrsId();
            if (WorkspaceDataRoot.Current.CoordSystem == wkt)
                return;

            try
            {
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(WorkspaceDataRoot.Current);
                    transaction.Lock(WorkspaceDataRoot.Current.CoordSystem);
                    WorkspaceDataRoot.Current.CoordSystem = wkt;
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                MapUtilities.ShowMessage(
                   JournalEntrySeverity.Error,
                  "Could not set workspace coordinate system to Web Mercator: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the canvas input handling and the managers that depend on the canvas. The
        /// mouse-up and key observers are created only when their fields are still null, so a
        /// repeated call does not register them twice. The wheel handler, cursor observer and
        /// managers are created anew on each call.
        /// </summary>
        private void InitializeInteractions()
        {
            // Wheel events are handled by a zoom interaction factory on the canvas, with a 20
            // millisecond interval given to the handler.
            var mouseWheelScrolledHandler = RegisterContent(new MouseWheelScrolledHandler(
              TimeSpan.FromMilliseconds(20),
              new ZoomInteractionFactory((IZoomable)canvas, 0.0909)));
            mouseWheelScrolledHandler.Install(canvas.EventHandlerHost);
            if (mouseUpObserver == null)
                RegisterContent(mouseUpObserver = new MouseUpObserver(canvas.EventHandlerHost.MouseUp, canvas));
            if (keyPressedObserver == null)
                RegisterContent(keyPressedObserver = new KeyPressedObserver(
                  canvas.EventHandlerHost.GlobalKeyBeginPress,
                  canvas));

            // Feeds mouse-move positions into the status bar view model.
            RegisterContent(new CursorCoordinateChangedObserver(
              canvas.EventHandlerHost.MouseMove,
              canvas,
              StatusBarViewModel));

            this.relocateNetworkManager = RegisterContent(managerFactory.CreateRelocateNetworkManager(
              presentationService, network, settingsModel, canvas, viewService, new DispatcherWrapper(CurrentDispatcher)));

            // The viewport manager is assigned here, before InstallCanvas hands it to
            // stateManager.Install.
            this.viewPortManager = RegisterContent(managerFactory.CreateViewPortManager(
              network, canvas, settingsModel, presentationService, wellLayoutSyncService, stateService));

            this.RegisterContent(managerFactory.CreateWellLayoutSyncManager(
              new DispatcherWrapper(CurrentDispatcher), viewService, wellLayoutSyncService, this));


        }

        /// <summary>
        /// Sets hasLoaded when called with disposing true, then defers to the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.hasLoaded && disposing)
            {
                this.hasLoaded = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the three feature managers and ties their lifetime to this view model. The other
        /// display managers built in InstallCanvas take networkFeatureManager, so this must run
        /// before them.
        /// </summary>
        internal void RegisterFeatureManagers(NetworkFeatureManager networkFeatureManager, ElevationPointsFeatureManager elevationPointsFatureManager, GISCommentsFeatureManager GISCommentsFeatureManager)
        {
            this.networkFeatureManager = RegisterContent(networkFeatureManager);
            this.elevationPointsFeatureManager = RegisterContent(elevationPointsFatureManager);
            this.gisCommentsFeatureManager = RegisterContent(GISCommentsFeatureManager);
        }

        /// <summary>
        /// Answers the CanExecute query with whether any geographic presentation items exist.
        /// </summary>
        private void OnCopyEvent(object sender, CanExecuteEventArgs e)
        {
            e.CanExecute = this.hasCutItems;
        }



        /// <summary>
        /// After a logical-to-geographical layout sync finishes, the viewport is refitted to the
        /// input context only if at least one synced id is in that context. Syncs that touch none
        /// of the current context leave the view alone.
        /// </summary>
        private void ToPresentationLayoutSync_FinishOnDataChangeEventHandler(object sender, EventArgs<IEnumerable<DurableId>> e)
        {
            if (this.stateService.InputContext.Intersect(e.Data).Any())
                this.viewPortManager.SetViewPortToItems(this.stateService.InputContext);
        }

        /// <summary>
        /// Handles state changes and returns unless the key equals the expected string. Sources
        /// that add or pick items leave the viewport where it is, and others refit it to the input
        /// context. The visual selection follows the input context unless the source is of the
        /// Commands type.
        /// </summary>
        private void GoToState_GISItem(ActionEventArgs<string, object, object> e)
        {
            var key = e.Key;

            if (key != "Here the previous ")
                return;

            if (!IsAddingGISItemState(e))
                this.viewPortManager.SetViewPortToItems(this.stateService.InputContext as IEnumerable<DurableId>);

            if (!(e.Source is Velroren.Production.Engineering.UI.Commands))
                UpdateVisualsManagerSelectionWithGisPresentationItems();
        }

        /// <summary>
        /// Lists the sources that count as in-map editing or selection. The three insert
        /// interactions, selection, context menu, this view model and the labels view all qualify,
        /// and they keep the viewport from being moved.
        /// </summary>
        private bool IsAddingGISItemState(ActionEventArgs<string, object, object> e)
        {
            return e.Source is SelectInteraction ||
                   e.Source is InsertNodeInteraction ||
                   e.Source is InsertConnectionInteraction ||
                   e.Source is InsertConnectorInteraction ||
                   e.Source is ContextMenuBehavior ||
                   e.Source is GISNetworkViewModel ||
                   (e.Source is ViewType && (ViewType)e.Source == ViewType.LabelsView);
        }

        /// <summary>
        /// Maps the input context's durable ids to visual ids and makes them the visual selection.
        /// Ids with no visual are handled by TryGetVizIds.
        /// </summary>
        private void UpdateVisualsManagerSelectionWithGisPresentationItems()
        {
            var vizIds = this.visualDictionary.TryGetVizIds(this.stateService.InputContext as IEnumerable<DurableId>);
            this.visualsManager.SetSelection(vizIds);
        }

        /// <summary>
        /// Marks as cut the visuals of the items currently cut to the clipboard, using the same id
        /// mapping as the selection.
        /// </summary>
        private void UpdateVisualsManagerCutItemsWithGisPresentationItems()
        {
            var cutDurableIds = this.clipboardService.GetCutItems();
            this.visualsManager.SetCutItems(this.visualDictionary.TryGetVizIds(cutDurableIds));
        }

        /// <summary>
        /// Node display is switched on before the add-internal-node state starts, so the user can
        /// see the nodes being worked on.
        /// </summary>
        private void InitiateInsertInternalNodeState(object sender, EventArgs eventArgs)
        {
            settingsModel.IsGISNodesChecked = true;
            stateManager.GoToAddInternalNodeState();
        }

        private void InitiateSplitFlowlieneState(object sender, EventArgs eventArgs)
        {
            stateManager.GoToSplitFlowlineState();
        }

        /// <summary>
        /// Like the insert case, node display is switched on first. The delete state receives a
        /// move-connection interaction built from the visual dictionary and presentation service.
        /// </summary>
        private void InitiateDeleteInternalNodeState(object sender, EventArgs eventArgs)
        {
            this.settingsModel.IsGISNodesChecked = true;
            stateManager.GoToDeleteInternalNodeState(new MoveConnectionInteraction(this.visualDictionary, presentationService));
        }

        private void InitiateCaptureElevationState(object sender, EventArgs eventArgs)
        {
            this.elevationManager.CaptureElevation();
        }

        /// <summary>
        /// Shows the import dialog and, when it returns true, builds the network on a background
        /// task. Progress is set to indeterminate with an abort action, and any previous token
        /// source is disposed and replaced. While the task runs, presentation layout sync is
        /// disabled through its scope. Build failures, cancellation and exceptions each set their
        /// own progress message, and failures also show an error.
        /// </summary>
        private void ImportNetwork_ShapeFileEventHandler(object sender, EventArgs e)
        {
            var importViewModel = new ImportShapeFileNetworkViewModel(this.network);
            if (this.viewService.ShowDialog<ImportShapeFileNetworkView>(importViewModel, DialogMode.Modeless))
            {
                this.SetProgress(true, this.Abort_ShapeFileImportEvent);
                var builder = importViewModel.NetworkBuilder;
                if (this.cancellationTokenSource != null)
                    this.cancellationTokenSource.Dispose();
                //Do initial relocate if needed otherwise if theInternals nodes excluded, manager can;t do any relocation since dense point of  internal node is missing
                RelocateLogicalToGeographical();
                // The same token is passed both to the builder and to StartNew. A cancellation
                // before the task starts therefore prevents it from running at all.
                this.cancellationTokenSource = new CancellationTokenSource();
                Task importTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Layout sync stays disabled until the build returns or throws, because
                        // the scope is disposed on leaving the using block.
                        using (this.presentationLayoutSyncService.DisableScope())
                        {
                            string error;
                            // The builder gets the settings, a callback that clears the cancel
                            // action, a callback that writes progress messages, and the token. A
                            // false return carries an error text for the message.
                            if (!builder.BuildNetwork(importViewModel.GetSettings(), out error, this.Reset_ShapeFileProgressEvent, _ => this.stateService.SynchronousProgress.Message = _, this.cancellationTokenSource.Token))
                            {
                                this.stateService.SynchronousProgress.Message = CoreStrings.ImportShapeFileFailed;
                                MapUtilities.ShowMessage(
                                   JournalEntrySeverity.Error,
                                  string.Format(CoreStrings.ImportShapeFileFailedWithError, (object)error));
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        this.stateService.SynchronousProgress.Message = CoreStrings.ImportShapeFileCancelled;
                    }
                    catch (Exception ex)
                    {
                        this.stateService.SynchronousProgress.Message = CoreStrings.ImportShapeFileFailed;
                        MapUtilities.ShowMessage(
                           JournalEntrySeverity.Error,
                           string.Format(CoreStrings.ImportShapeFileFailedWithError, (object)ex));
                    }
                }, cancellationTokenSource.Token);

                // Registering the task ties it to this view model's lifetime.
                this.RegisterTask(importTask);

                // Progress is cleared only when the import task ran to completion. The body
                // catches its own exceptions, so that is its usual outcome. The second
                // continuation has default options and runs after the first one finishes or is
                // cancelled, so the zoom-to-fit follows the import in every case.
                importTask.ContinueWith(task => this.SetProgress(false, null), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default)
                          .ContinueWith(task => this.ZoomToFitView());

            }
        }

        /// <summary>
        /// Cancel action for the progress display. It signals the token, and it also clears the
        /// progress at once when the progress object already reports being finished.
        /// </summary>
        private void Abort_ShapeFileImportEvent()
        {
            this.cancellationTokenSource.Cancel();
            if (this.stateService.SynchronousProgress != null && this.stateService.SynchronousProgress.IsFinished)
            {
                this.SetProgress(false, null);
            }
        }

        /// <summary>
        /// Enters an insert state for the requested item type. The first switch picks the cursor
        /// image key: named keys for some types, otherwise the enum value's name. The second switch
        /// picks the interaction. Connectors clear cluster display and use the connector
        /// interaction. Connections and flowlines use the connection interaction. Every other type
        /// uses node insertion with the cursor. For example, Injector gets the Injector image
        /// cursor and the node insertion state.
        /// </summary>
        private void InsertModelItem(object sender, EventArgs<ICreateNetworkItem> eventArgs)
        {
            var createNetwork = eventArgs.Data;

            String Cursorkeys;
            switch (createNetwork.ModelItemType)
            {
                case ModelItemType.Connector:
                case ModelItemType.Connection:
                case ModelItemType.Flowline:
                    Cursorkeys = ImageKey.LinkInvalid.Key;
                    break;
                case ModelItemType.Injector:
                    Cursorkeys = ImageKey.Injector.Key;
                    break;
                case ModelItemType.User_Above_Grade:
                    Cursorkeys = ImageKey.UserSurfaceEquipment.Key;
                    break;

                case ModelItemType.Engine_Keywords_Surface:
                    Cursorkeys = ImageKey.EngineKeywordsSurface.Key;
                    break;
                case ModelItemType.Cellar:
                    Cursorkeys = ImageKey.SpotReport.Key;
                    break;

                default:
                    Cursorkeys = createNetwork.ModelItemType.ToString();
                    break;

            }
            Cursor insertCursor= this.resourceService.CreateFormsCursor(Cursorkeys);

            switch (createNetwork.ModelItemType)
            {
                case ModelItemType.Connector:
                    settingsModel.IsClusterChecked = false;
                    // Cluster display is switched off before inserting a connector.
                    this.stateManager.GoToInsertConnectorState(
                      new InsertConnectorInteraction(visualDictionary, presentationService, stateService));
                    break;

                case ModelItemType.Connection:
                case ModelItemType.Flowline:
                    this.stateManager.GoToInsertConnectionState(
                      new InsertConnectionInteraction(
                        network,
                        visualDictionary,
                        createNetwork.ModelItemType,
                        presentationService,
                        stateService, RelocateLogicalToGeographical));
                    break;

                default:
                    this.stateManager.GoToInsertNodeState(
                    insertCursor,
                     new InsertNodeInteraction(network, presentationService, createNetwork,
                                    stateService, RelocateLogicalToGeographical));
                    break;
            }
        }

        /// <summary>
        /// Switches comment display on, then reuses the node insertion state with a comment cursor
        /// and a comment interaction.
        /// </summary>
        private void InsertGISCommentEvent(object sender, EventArgs eventArgs)
        {
            this.settingsModel.IsGISCommentsChecked = true;
            Cursor cursor = this.resourceService.CreateFormsCursor(ImageKey.GISComment.Key);

            this.stateManager.GoToInsertNodeState(
              cursor,
              new InsertCommentInteraction(
                network,
                presentationService,
                stateService,
                RelocateLogicalToGeographical));
        }


        /// <summary>
        /// Writes both progress fields together. Passing true with a cancel action starts
        /// indeterminate progress that can be aborted, and passing false with null ends it.
        /// </summary>
        private void SetProgress(bool isIndeterminate, Action cancelAction)
        {
            this.stateService.SynchronousProgress.IsIndeterminate = isIndeterminate;
            this.stateService.SynchronousProgress.CancelAction = cancelAction;
        }

        /// <summary>
        /// Passed to the network builder as a callback. It removes the cancel action from the
        /// progress display.
        /// </summary>
        private void Reset_ShapeFileProgressEvent()
        {
            this.stateService.SynchronousProgress.CancelAction = null;
        }
             #region GIS Map
        /// <summary>
        /// The extent in the event is not used. It only switches to the zoom-area state with its
        /// cursor.
        /// </summary>
        private void SetZoomArea(object sender, EventArgs<IExtent> e)
        {
            Cursor cursor = this.resourceService
                .CreateFormsCursor(ImageKey.ZoomArea.Key);
            this.stateManager.GoToZoomAreaState(cursor);
        }

        /// <summary>
        /// Shows or hides internal nodes according to the current settings value, not the value
        /// carried by the event.
        /// </summary>
        private void ShowConnectorLines_Checked(object sender, EventArgs<bool> e)
        {
            networkFeatureManager.SetInternalNodesVisibility(settingsModel.IsGISNodesChecked);
        }

        private void ShowGISComments_Checked(object sender, EventArgs<bool> e)
        {
            gisCommentsFeatureManager.UpdateFeature(settingsModel);
        }

        /// <summary>
        /// Cluster mode affects both network features and elevation points, so both are refreshed
        /// from the settings.
        /// </summary>
        private void DisplayClusterMap_Checked(object sender, EventArgs<bool> e)
        {
            networkFeatureManager.UpdateNetworkFeatures(settingsModel);
            elevationPointsFeatureManager.UpdateElevationPointsFeature(settingsModel);
        }

        private void ShowElevationPoints_Checked(object sender, EventArgs<bool> e)
        {
            elevationPointsFeatureManager.UpdateElevationPointsFeature(settingsModel);
        }

        /// <summary>
        /// Any clipboard cut change recomputes the cut highlighting from the full set of cut items,
        /// not just the changed entries.
        /// </summary>
        private void OnCutEvent(object sender, EventArgs<Dictionary<DurableId, bool>> e)
        {
            UpdateVisualsManagerCutItemsWithGisPresentationItems();
        }

        /// <summary>
        /// Each subscription takes the target object, the handler, and attach and detach lambdas.
        /// The subscriptions are registered so they end with this view model's lifetime. The
        /// handlers call managers that InstallCanvas creates, so these events are expected after
        /// the canvas is installed.
        /// </summary>
        private void RegisterPresentationLayoutSubscriptions()
        {
            this.RegisterSubscription(
                new StandardEventSubscription<IPresentationLayoutSyncService, EventArgs<IEnumerable<DurableId>>>(
                    presentationLayoutSyncService,
                    this.ToPresentationLayoutSync_FinishOnDataChangeEventHandler,
                    sync => sync.LogicalSyncToGeographicalFinished += this.ToPresentationLayoutSync_FinishOnDataChangeEventHandler,
                    sync => sync.LogicalSyncToGeographicalFinished -= this.ToPresentationLayoutSync_FinishOnDataChangeEventHandler));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs<ICreateNetworkItem>>(
                    this.settingsModel,
                    InsertModelItem,
                    settings => settings.InsertModelItemModeEvent += InsertModelItem,
                    settings => settings.InsertModelItemModeEvent -= InsertModelItem));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs>(
                    settingsModel,
                   ImportNetwork_ShapeFileEventHandler,
                    settings => settings.ImportNetworkFromShapeFileEvent += ImportNetwork_ShapeFileEventHandler,
                    settings => settings.ImportNetworkFromShapeFileEvent -= ImportNetwork_ShapeFileEventHandler));
            // Uses OnCopyEvent to answer the CanRelocateNetworkEvent query.
            RegisterSubscription(
    new StandardEventSubscription<ISettingsModel, CanExecuteEventArgs>(
        this.settingsModel,
        OnCopyEvent,
        settings => settings.CanRelocateNetworkEvent += OnCopyEvent,
        settings => settings.CanRelocateNetworkEvent -= OnCopyEvent));


            RegisterSubscription(
               new StandardEventSubscription<ISettingsModel, EventArgs>(
                   settingsModel,
                  InitiateDeleteInternalNodeState,
                   settings => settings.DeleteInternalNodeEvent += InitiateDeleteInternalNodeState,
                   settings => settings.DeleteInternalNodeEvent -= InitiateDeleteInternalNodeState));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs>(
                    settingsModel,
                    InitiateInsertInternalNodeState,
                    settings => settings.AddInternalNodeEvent += InitiateInsertInternalNodeState,
                    settings => settings.AddInternalNodeEvent -= InitiateInsertInternalNodeState));
            RegisterSubscription(
               new StandardEventSubscription<ISettingsModel, EventArgs>(
                   settingsModel,
               InitiateSplitFlowlieneState,
                   settings => settings.SplitFlowlineEvent += InitiateSplitFlowlieneState,
                   settings => settings.SplitFlowlineEvent -= InitiateSplitFlowlieneState));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs>(
                    settingsModel,
                    InsertGISCommentEvent,
                    settings => settings.AddGISCommentEvent += InsertGISCommentEvent,
                    settings => settings.AddGISCommentEvent -= InsertGISCommentEvent));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs<IExtent>>(
                    settingsModel,
                    SetZoomArea,
                    settings => settings.ZoomAreaEvent += SetZoomArea,
                    settings => settings.ZoomAreaEvent -= SetZoomArea));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs>(
                    settingsModel,
                    InitiateCaptureElevationState,
                    settings => settings.CaptureElevationEvent += InitiateCaptureElevationState,
                    settings => settings.CaptureElevationEvent -= InitiateCaptureElevationState));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                    settingsModel,
                    DisplayClusterMap_Checked,
                    settings => settings.IsClusterCheckedChanged += DisplayClusterMap_Checked,
                    settings => settings.IsClusterCheckedChanged -= DisplayClusterMap_Checked));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                    settingsModel,
                    ShowElevationPoints_Checked,
                    settings => settings.IsElevationPointsCheckedChanged += ShowElevationPoints_Checked,
                    settings => settings.IsElevationPointsCheckedChanged -= ShowElevationPoints_Checked));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                    settingsModel,
                    ShowConnectorLines_Checked,
                    settings => settings.IsGISNodesCheckedChanged += ShowConnectorLines_Checked,
                    settings => settings.IsGISNodesCheckedChanged -= ShowConnectorLines_Checked));
            RegisterSubscription(
                new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(
                    settingsModel,
                    ShowGISComments_Checked,
                    settings => settings.IsGISCommentsCheckedChanged += ShowGISComments_Checked,
                    settings => settings.IsGISCommentsCheckedChanged -= ShowGISComments_Checked));
            // Receives every state change. GoToState_GISItem filters them by key and source.
            RegisterSubscription(
                new StateChangedSubscription<ActionEventArgs<string, object, object>>(
                    this.stateService,
                    GoToState_GISItem));
            RegisterSubscription(
                new StandardEventSubscription<IClipboardService, EventArgs<Dictionary<DurableId, bool>>>(
                    this.clipboardService,
                    OnCutEvent,
                    service => service.ClipboardCutChanged += OnCutEvent,
                    service => service.ClipboardCutChanged -= OnCutEvent));
            this.RegisterDisposable(
                new StandardEventSubscription<ISettingsModel, EventArgs<BaseMap>>(
                    this.settingsModel,
                    OnBaseMapChanged,
                    settings => settings.BaseMapChanged += OnBaseMapChanged,
                    settings => settings.BaseMapChanged -= OnBaseMapChanged));

        }


        #region GIS Map Utility functions

        /// <summary>
        /// Creates the branch-set profile result service for the default workspace root. One
        /// profile display manager and one flow-direction display manager are both built on it,
        /// together with networkFeatureManager, which must already be set.
        /// </summary>
        private void InitializedProfileResultManager()
        {
            this.profileResultService = this.RegisterContent<IProfileResultService>(ProfileResultService.CreateBranchSetProfileResultService(ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot));
            this.RegisterContent<IProfileResultDisplayManager>(managerFactory.CreateProfileResultDisplayManager(
                                                profileResultService,
                                                settingsModel,
                                                visualDictionary,
                                                networkFeatureManager));
          // The flow-direction manager also takes the geographic event stream, so it follows the
          // same presentation changes as this view model.
          this.RegisterContent<IFlowDirectionDisplayManager>(managerFactory.CreateFlowDirectionDisplayManager(
                                                            this.profileResultService,
                                                            this.stateService,
                                                            this.presentationService,
                                                            networkFeatureManager, 
                                                            visualDictionary,
                                                            settingsModel,
                                                            this.network,
                                                            this.geographicEventStream));
        }

        /// <summary>
        /// Creates the annotation result service and its display manager. The manager is kept in a
        /// field because OnBaseMapChanged asks it to reschedule annotation updates.
        /// </summary>
        private void InitializeAnnotationResltManager()
        {
            this.annotationResultService = this.RegisterContent<IProfileResultService>(ProfileResultService.CreateAnnotationResultService(ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot));
            this.RegisterContent<IAnnotationResultDisplayManager>(this.annotationResultDisplayManager = managerFactory.CreateAnnotationResultDisplayManager(
                                                annotationResultService,
                                                this.stateService,
                                                this.presentationService,
                                                networkFeatureManager,
                                                visualDictionary,
                                                settingsModel,
                                                this.network,
                                                this.geographicEventStream));
        }

        /// <summary>
        /// Loads the initial visuals. Flowlines become connections. Equipment of the surface
        /// elevation types is split so that comments become comment visuals and everything else
        /// becomes nodes. Only after that are the result services and the geographic event stream
        /// connected. The connection registered here is tied to this view model's lifetime.
        /// </summary>
        private void CheckoutVisuals()
        {
            var flowlineIds = this.presentationService.GetAllFlowlineDurableIds().ToList();
            CheckoutConnections(flowlineIds, new VisualLineCheckoutFactory());

            var equipments = new List<Equipment>();
            foreach (ModelItemType type in ModelItemTypeExtensions.SurfaceElevationEquipmentTypes)
                equipments.AddRange(this.presentationService.GetAll(type).OfType<Equipment>());

            CheckoutNodes(equipments.Where(x => !(x is Comment)), new VisualNodeCheckoutFactory());
            CheckoutComments(equipments.OfType<Comment>(), new VisualCommentCheckoutFactory());

            this.profileResultService.Connect();
            this.annotationResultService.Connect();
            this.RegisterContent(this.geographicEventStream.Connect());
        }

        /// <summary>
        /// Adds or checks out one connection visual per id inside a single visual transaction. An
        /// empty list returns early without opening a transaction.
        /// </summary>
        private void CheckoutConnections(IList<DurableId> durableIds, IVisualCheckoutFactory<Velroren.Production.Common.Visualization.Model.IConnection> factory)
        {
            if (!durableIds.Any())
                return;

            using (var transaction = this.visualDictionary.CreateVisualTransaction())
            {
                foreach (var durableId in durableIds)
                {
                    bool added;
                    transaction.AddOrCheckout<IConnection>(durableId, factory, out added);
                }
            }
        }

        /// <summary>
        /// Adds or checks out a node visual for each equipment item in one transaction. A schematic
        /// location is copied only when the location is a SurfaceLocation whose schematic longitude
        /// and latitude are both non-NaN. Otherwise the node's schematic location is left as it
        /// was.
        /// </summary>
        private void CheckoutNodes(IEnumerable<Equipment> equipments, IVisualCheckoutFactory<INode> factory)
        {
            if (!equipments.Any())
                return;

            using (var transaction = this.visualDictionary.CreateVisualTransaction())
            {
                foreach (var equipment in equipments)
                {
                    bool added;
                    var node = transaction.AddOrCheckout<INode>(equipment.DurableId, factory, out added);
                    var location = equipment.Location as SurfaceLocation;
                    if (location != null && !DataHelper.IsNaN(location.SchematicLongitude) && !DataHelper.IsNaN(location.SchematicLatitude))
                        node.SchematicLocation = new Velroren.Production.Common.Visualization.Primitives.Coordinates2D<ModelCT>(location.SchematicLongitude, location.SchematicLatitude);
                }
            }
        }

        /// <summary>
        /// Adds or checks out a comment visual per comment in one transaction.
        /// ConvertToVisualComment then fills each one from its domain comment. An empty sequence
        /// opens no transaction.
        /// </summary>
        private void CheckoutComments(IEnumerable<Model.StandardDomain.Comment> comments, IVisualCheckoutFactory<Velroren.Production.Common.Visualization.Model.IComment> factory)
        {
            if (!comments.Any())
                return;

            using (var transaction = this.visualDictionary.CreateVisualTransaction())
            {
                foreach (var comment in comments)
                {
                    bool added;
                    var visualComment = transaction.AddOrCheckout<IComment>(comment.DurableId, factory, out added);
                    GISCommentHandler.ConvertToVisualComment(comment, visualComment);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the canvas reference point to the centre of the network's geographic extent, using
        /// the cluster flag from settings. For example, corners (10, 20) and (30, 40) give (20,
        /// 30). If either corner is invalid, the point falls back to (0, 0).
        /// </summary>
        private void UpdateVisualCoordinateReferencePointForSandBox()
        {
            bool isCluster = settingsModel.IsClusterChecked;
            Point mincoord, maxcoord;
            presentationService.GetGeographicExtent(network, isCluster, out mincoord, out maxcoord);
            Velroren.Production.Common.Visualization.Primitives.Coordinates2D<ModelCT> coordinatesregPoint = mincoord.IsValid() && maxcoord.IsValid() ?
                                                                                                            new Velroren.Production.Common.Visualization.Primitives.Coordinates2D<ModelCT>((maxcoord.X+mincoord.X)/2, (maxcoord.Y + mincoord.Y)/2) :
                                                                                                               new Velroren.Production.Common.Visualization.Primitives.Coordinates2D<ModelCT>(0, 0);
            this.canvas.SetCoordinateReferencePoint(coordinatesregPoint);
        }
        #endregion GIS Map

        /// <summary>
        /// Applies one batch of presentation changes. It upserts added and updated items into the
        /// dictionary by key, removes removed keys, and updates the hasCutItems flag. All three
        /// handlers run in one visual transaction that is disposed after they finish. Next,
        /// disposable transaction tags of the batch's markers are disposed. Selection and
        /// iconification are refreshed only when items were added or removed.
        /// </summary>
        private void OnGeographicPresentation(IRepositoryEvent<IGeographicPresentation, IGeographicMarker> input)
        {

            // Updated items are assigned by key just like added ones, so the dictionary holds the
            // latest presentation for each id.
            foreach (var item in input.AddedItems.Concat(input.UpdatedItems))
                this.gisPresentationItems[item.Key] = item;

            foreach (var item in input.RemovedItems)
                this.gisPresentationItems.Remove(item.Key);

            hasCutItems = gisPresentationItems.Any();

            using (var transaction = this.visualDictionary.CreateVisualTransaction())
            {
                // Each handler receives added and updated items together as one sequence, with
                // removals passed separately.
                this.handlers.ForEach(_ => _.Execute(input.AddedItems.Concat(input.UpdatedItems), input.RemovedItems, transaction));
            }

            //Dispose the marker transactions.
            foreach (var disposable in input.AssociatedMarkers.Select(marker => marker.Transaction.Tag).OfType<IDisposable>())
            {
                disposable.Dispose();
            }

            // A batch with only updates skips the selection refresh and the iconification toggle.
            if (input.AddedItems.Any() || input.RemovedItems.Any())
            {
                this.UpdateVisualsManagerSelectionWithGisPresentationItems();
                this.canvas.ToggleIconification(true);
            }

            // On the first batch only, cut highlighting is applied if that batch added items. The
            // flag is then cleared even when nothing was added.
            if (this.waitForCanvasBoundUpdate)
            {
                if (input.AddedItems.Any())
                    UpdateVisualsManagerCutItemsWithGisPresentationItems();

                this.waitForCanvasBoundUpdate = false;
            }
        }
    }
}
