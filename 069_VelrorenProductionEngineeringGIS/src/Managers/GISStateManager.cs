/*
 * Drives the GIS network view's editing modes by building module states out of behaviors and
 * handing them to a shared module state manager under transition ids. Install must run first: it
 * stores the canvas, model and services, builds a clustered and a schematic strategy provider, and
 * registers the basic transition. SwitchClusteringMode then registers the default,
 * add-internal-point and split-flowline transitions for the chosen provider and returns to the
 * default state. Each GoTo method assembles a fresh state for one mode and moves to it, while a
 * flag remembers whether that mode was an internal point edit.
 */
using System;
using System.Windows.Forms;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GISNetwork.Interactions;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.GISNetwork.StateTransitions;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using MoveNodeInteraction = Velroren.Production.Engineering.GISNetwork.Interactions.MoveNodeInteraction;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public class GISStateManager : IGISStateManager
    {
        #region Constants

        /// <summary>
        /// Key for the DefaultStateTransitionHandler that SwitchClusteringMode registers.
        /// </summary>
        public static readonly Id DefaultStateTransitionId = default(Id);
        /// <summary>
        /// Key for a plain ManagedStateTransition registered in Install with no behaviors, used by
        /// modes whose GoTo method builds every behavior itself.
        /// </summary>
        public static readonly Id BasicTransitionId = new Id(1);
        /// <summary>
        /// Key for a transition that adds an AddInternalPointBehavior built from the provider
        /// chosen in SwitchClusteringMode.
        /// </summary>
        public static readonly Id AddInternalPointTransitionId = new Id(2);
        /// <summary>
        /// Key for a transition that adds the split-flowline behavior built from the provider
        /// chosen in SwitchClusteringMode.
        /// </summary>
        public static readonly Id SplitFlowlineTransitionId = new Id(3);

        #endregion

        #region Fields

        /// <summary>
        /// Created once in the constructor, then shared with every transition and with the
        /// behaviors that need to change or cancel state.
        /// </summary>
        private readonly IModuleStateManager stateManager;
        /// <summary>
        /// Produces a new empty state for each mode change, so behaviors are never carried over
        /// between modes.
        /// </summary>
        private readonly IFactory<IManagedModuleState> stateFactory;
        /// <summary>
        /// One engine per manager, shared by the default transition handler and by the
        /// SelectInteraction of both providers, so selection and display use the same equipment
        /// clusters.
        /// </summary>
        private readonly IGeographicClusterEngine<Equipment> clusterEngine =
            new GeographicClusterEngine<Equipment>(new EquipmentClusterRules());
        private ICanvas canvas;
        private IModel model;
        private IKeyboardWrapper keyboard;
        private IVisualizationStrategyProvider clusteredStrategyProvider;
        private IVisualizationStrategyProvider unclusteredStrategyProvider;
        private IPresentationService presentationService;
        private ISettingsModel settingsModel;
        private IStateService stateService;
        private IResourceService resourceService;
        private IViewService viewService;
        private IVisualDictionary visualDictionary;
        private DurableId networkDurableId;
        /// <summary>
        /// True only while the current state came from an add, split or delete internal point mode;
        /// read by GoToDefaultStateIfInsertOrDeleteNode.
        /// </summary>
        private bool isInsertOrDeleteNode;
        private IZoomToFitStrategy zoomToFitStrategy;
        #endregion

        #region Constructor

        /// <summary>
        /// Parameterless form that wires the factories to ModuleStateManager and ManagedState.
        /// </summary>
        public GISStateManager() : this(
            new Factory<IModuleStateManager>(CreateModuleStateManager),
            new Factory<IManagedModuleState>(CreateManagedState))
        {
        }

        public GISStateManager(
            IFactory<IModuleStateManager> stateManagerFactory,
            IFactory<IManagedModuleState> stateFactory)
        {
            // The state manager is built here rather than in Install, so Register calls are only
            // valid after construction and all later states share this one instance.
            stateManager = stateManagerFactory.CreateInstance();
            this.stateFactory = stateFactory;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Must be called before any other public method, since they all read the fields set here.
        /// </summary>
        public void Install(IModel model, ICanvas canvas, ISettingsModel settingsModel,
            IVisualDictionary visualDictionary, IPresentationService presentationService, IStateService stateService,
            IResourceService resourceService, IViewService viewService, IZoomToFitStrategy zoomToFitStrategy, DurableId networkDurableId)
        {
            this.canvas = canvas;
            this.model = model;
            this.settingsModel = settingsModel;
            // A single keyboard wrapper is shared by every behavior that reads modifier keys.
            keyboard = new KeyboardWrapper();
            this.presentationService = presentationService;
            this.stateService = stateService;
            this.resourceService = resourceService;
            this.viewService = viewService;
            this.visualDictionary = visualDictionary;
            this.networkDurableId = networkDurableId;
            this.zoomToFitStrategy = zoomToFitStrategy;
            // Both providers are built up front so switching clustering only re-registers
            // transitions; viewService must already be stored above because the provider builders
            // read that field.
            clusteredStrategyProvider = CreateClusteredStrategyProvider(settingsModel, visualDictionary,
                presentationService);
            unclusteredStrategyProvider = CreateUnclusteredStrategyProvider(settingsModel, visualDictionary,
                presentationService);
            // Registers the basic transition with no behaviors, so states moved to under this id
            // contain only the behaviors the GoTo method registered.
            stateManager.Register(BasicTransitionId, new ManagedStateTransition());
        }

        /// <summary>
        /// Builds a zoom-to-area mode with the given cursor, panning, cancel and an IconifyBehavior
        /// using the zoom-to-fit strategy.
        /// </summary>
        public void GoToZoomAreaState(Cursor cursor)
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(new ZoomAreaBehavior(model, canvas, stateManager, keyboard));
            state.RegisterBehavior(new CursorBehavior(canvas.EventHandlerHost, canvas.CursorStack, cursor));
            state.RegisterBehavior(CreatePanBehavior());
            state.RegisterBehavior(CreateCancelBehavior());
            state.RegisterBehavior(new IconifyBehavior(canvas, zoomToFitStrategy));
            // Goes straight to the state manager instead of the private MoveTo, so
            // isInsertOrDeleteNode keeps whatever value it had before.
            stateManager.MoveTo(BasicTransitionId, state);
        }

        /// <summary>
        /// For example, passing true selects the ClusteredStateTransition provider; the two lambdas
        /// capture that provider, so later add-point and split modes use whichever provider was
        /// chosen by the most recent call.
        /// </summary>
        public void SwitchClusteringMode(bool isClustered)
        {
            var strategyProvider = isClustered ? clusteredStrategyProvider : unclusteredStrategyProvider;
            // Each call registers again under the same three ids, with the handler receiving the
            // provider picked above.
            stateManager.Register(DefaultStateTransitionId,
                new DefaultStateTransitionHandler(model, canvas, settingsModel, clusterEngine, strategyProvider,
                                           presentationService, stateService, resourceService, zoomToFitStrategy, visualDictionary, networkDurableId));
            stateManager.Register(AddInternalPointTransitionId,
                CreateManagedStateTransition(() => CreateAddInternalPointBehavior(strategyProvider)));
            stateManager.Register(SplitFlowlineTransitionId,
                CreateManagedStateTransition(() => CreateSplitFlowlineBehavior(strategyProvider)));
            // Ends every switch in the default state, whatever mode was active before.
            stateManager.MoveToDefaultState();
        }

        public void GoToDefaultStateIfInsertOrDeleteNode()
        {
            // Leaves any other mode untouched; only states entered through MoveTo with true make
            // this return to default.
            if (isInsertOrDeleteNode == false) return;

            stateManager.MoveToDefaultState();
        }

        /// <summary>
        /// Insert-node mode: the supplied strategy handles the placement, with cursor, pan and
        /// cancel behaviors alongside.
        /// </summary>
        public void GoToInsertNodeState(Cursor cursor, IInsertNodeStrategy onInsert)
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(new InsertNodeBehavior(canvas.EventHandlerHost, stateManager, keyboard, onInsert));
            state.RegisterBehavior(new CursorBehavior(canvas.EventHandlerHost, canvas.CursorStack, cursor));
            state.RegisterBehavior(CreatePanBehavior());
            state.RegisterBehavior(CreateCancelBehavior());
            // Iconification is turned on before the move, as in every insert and internal point
            // mode below.
            canvas.ToggleIconification(true);
            // Passes no flag, so isInsertOrDeleteNode becomes false.
            MoveTo(BasicTransitionId, state);
        }

        /// <summary>
        /// Builds a multi-segment connection mode that also registers a PickBehavior on the canvas.
        /// </summary>
        public void GoToInsertConnectionState(IConnectionBuilderStrategy onInsert)
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(new InsertMultipleSegmentConnectionBehavior(canvas.EventHandlerHost, model, stateManager, keyboard, onInsert));
            state.RegisterBehavior(CreatePanBehavior());
            state.RegisterBehavior(CreateCancelBehavior());
            state.RegisterBehavior(CreatePickBehavior());
            canvas.ToggleIconification(true);
            MoveTo(BasicTransitionId, state);
        }

        /// <summary>
        /// Same as the connection mode, but with the single-segment connection behavior and cancel
        /// registered before pan.
        /// </summary>
        public void GoToInsertConnectorState(IConnectionBuilderStrategy insertStrategy)
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(new InsertSingleSegmentConnectionBehavior(canvas.EventHandlerHost, model, stateManager, keyboard, insertStrategy));
            state.RegisterBehavior(CreateCancelBehavior());
            state.RegisterBehavior(CreatePanBehavior());
            state.RegisterBehavior(CreatePickBehavior());
            canvas.ToggleIconification(true);
            MoveTo(BasicTransitionId, state);
        }

        /// <summary>
        /// The state holds only cursor, cancel and pan; the add-point behavior itself comes from
        /// the transition registered under AddInternalPointTransitionId.
        /// </summary>
        public void GoToAddInternalNodeState()
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(CreateCursorBehavior(Cursors.Cross));
            state.RegisterBehavior(CreateCancelBehavior());
            state.RegisterBehavior(CreatePanBehavior());
            canvas.ToggleIconification(true);
            // True marks this as an internal point edit so GoToDefaultStateIfInsertOrDeleteNode
            // will leave it.
            MoveTo(AddInternalPointTransitionId, state, true);
        }

        /// <summary>
        /// Mirrors GoToAddInternalNodeState, but the transition id supplies the split-flowline
        /// behavior.
        /// </summary>
        public void GoToSplitFlowlineState()
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(CreateCursorBehavior(Cursors.Cross));
            state.RegisterBehavior(CreateCancelBehavior());
            state.RegisterBehavior(CreatePanBehavior());
            canvas.ToggleIconification(true);
            MoveTo(SplitFlowlineTransitionId, state, true);
        }

        /// <summary>
        /// Unlike the add and split modes, the delete behavior is built here and the basic
        /// transition is used, yet the flag is still set to true.
        /// </summary>
        public void GoToDeleteInternalNodeState(IMoveConnectionStrategy updateStrategy)
        {
            var state = stateFactory.CreateInstance();
            state.RegisterBehavior(new DeleteInternalPointBehavior(canvas.EventHandlerHost, model, stateManager, keyboard, updateStrategy));
            state.RegisterBehavior(CreateCursorBehavior(Cursors.Cross));
            state.RegisterBehavior(CreateCancelBehavior());
            state.RegisterBehavior(CreatePanBehavior());
            canvas.ToggleIconification(true);
            MoveTo(BasicTransitionId, state, true);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The flag is written after the move, so if the state manager throws the flag keeps its
        /// old value.
        /// </summary>
        private void MoveTo(Id stateId, IManagedModuleState state, bool isInsertOrDeleteNode = false)
        {
            stateManager.MoveTo(stateId, state);
            this.isInsertOrDeleteNode = isInsertOrDeleteNode;
        }

        private static IManagedModuleState CreateManagedState()
        {
            return new ManagedState();
        }

        private static IModuleStateManager CreateModuleStateManager()
        {
            return new ModuleStateManager();
        }

        /// <summary>
        /// Takes factories, not behaviors, and registers each one on the transition, so the
        /// behavior is built by the transition rather than here.
        /// </summary>
        private static IManagedStateTransition CreateManagedStateTransition(params Func<IBehavior>[] behaviors)
        {
            var transition = new ManagedStateTransition();
            EnumerableExtensions.ForEach(behaviors, transition.Register);
            return transition;
        }

        /// <summary>
        /// Pan behavior needs the canvas itself as well as its event host and cursor stack.
        /// </summary>
        private PanBehavior CreatePanBehavior()
        {
            return new PanBehavior(canvas.EventHandlerHost, canvas.CursorStack, keyboard, canvas);
        }

        private CancelBehavior CreateCancelBehavior()
        {
            return new CancelBehavior(canvas.EventHandlerHost, stateManager);
        }

        private PickBehavior CreatePickBehavior()
        {
            return new PickBehavior(canvas);
        }

        private CursorBehavior CreateCursorBehavior(Cursor cursor)
        {
            return new CursorBehavior(canvas.EventHandlerHost, canvas.CursorStack, cursor);
        }

        /// <summary>
        /// Builds one set of interaction objects and wraps them in a ClusteredStateTransition.
        /// </summary>
        private IVisualizationStrategyProvider CreateClusteredStrategyProvider(
            ISettingsModel settingsModel,
            IVisualDictionary visualDictionary,
            IPresentationService presentationService)
        {
            var moveNodeInteraction = new MoveNodeInteraction(settingsModel, visualDictionary,
                presentationService);
            var moveConnectionInteraction = new MoveConnectionInteraction(visualDictionary,
                presentationService);
            var splitFlowlineInteration = new SplitFlowlineInteration(visualDictionary, presentationService,
                                                                      viewService);
            var selectInteraction = new SelectInteraction(settingsModel, visualDictionary, clusterEngine);
            var editInteraction = new EditInteraction(settingsModel, visualDictionary);
            var annotationInteraction = new AnnotationInteraction(settingsModel, visualDictionary,
                presentationService);
            var moveCommentInteraction = new MoveCommentInteraction(visualDictionary, presentationService);
            return new ClusteredStateTransition(moveNodeInteraction, moveConnectionInteraction,
                splitFlowlineInteration,
                selectInteraction, editInteraction, annotationInteraction, moveCommentInteraction);
        }

        /// <summary>
        /// Builds the same interaction set as the clustered provider, with new instances, but wraps
        /// it in a SchematicStateTransition.
        /// </summary>
        private IVisualizationStrategyProvider CreateUnclusteredStrategyProvider(
            ISettingsModel settingsModel,
            IVisualDictionary visualDictionary,
            IPresentationService presentationService)
        {
            var moveNodeInteraction = new MoveNodeInteraction(settingsModel, visualDictionary,
                presentationService);
            var moveConnectionInteraction = new MoveConnectionInteraction(visualDictionary,
                presentationService);
            var splitFlowlineInteration = new SplitFlowlineInteration(visualDictionary, presentationService,
                                                                      viewService);
            var selectInteraction = new SelectInteraction(settingsModel, visualDictionary, clusterEngine);
            var editInteraction = new EditInteraction(settingsModel, visualDictionary);
            var annotationInteraction = new AnnotationInteraction(settingsModel, visualDictionary,
                presentationService);
            var moveCommentInteraction = new MoveCommentInteraction(visualDictionary, presentationService);
            return new SchematicStateTransition(moveNodeInteraction, moveConnectionInteraction,
                splitFlowlineInteration,
                selectInteraction, editInteraction, annotationInteraction, moveCommentInteraction);
        }

        /// <summary>
        /// Called from the lambda in SwitchClusteringMode, so a new behavior is made from the
        /// captured provider's add-point strategy each time the factory runs.
        /// </summary>
        private AddInternalPointBehavior CreateAddInternalPointBehavior(
            IVisualizationStrategyProvider strategyProvider)
        {
            return new AddInternalPointBehavior(canvas.EventHandlerHost, model, stateManager, keyboard,
                                                strategyProvider.GetAddInternalPointStrategy());
        }
        /// <summary>
        /// Reuses the AddInternalPointBehavior type and differs only in taking the provider's
        /// split-flowline strategy.
        /// </summary>
        private AddInternalPointBehavior CreateSplitFlowlineBehavior(
            IVisualizationStrategyProvider strategyProvider)
        {
            return new AddInternalPointBehavior(canvas.EventHandlerHost, model, stateManager, keyboard,
                                                strategyProvider.GetSplitFlowlineStrategy());
        }
        #endregion
    }
}
