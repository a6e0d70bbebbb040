/*
 * Gathers helpers for the GIS network view: a null-tolerant task idle check, a serialization
 * binder that renames persisted type and assembly names, and two providers that supply editing
 * strategies for either a clustered or a schematic layout. DefaultStateTransitionHandler is where
 * the providers are used. Its Enter method asks the injected provider for each strategy, builds
 * the canvas behaviors around them and registers them on the default module state. It then enters
 * that state and returns a disposable that leaves it. The provider decides which layout-specific
 * wrappers the move, comment and internal-point behaviors see, so choosing which provider to
 * inject is what switches the editing mode.
 */
namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    /// <summary>
    /// Extension helpers for System.Threading.Tasks.Task.
    /// </summary>
    internal static class TaskExtensions
    {
        /// <summary>
        /// Returns true when no task has been assigned or the task has finished; IsCompleted is
        /// also true for faulted and cancelled tasks, so a failed task counts as idle. This lets
        /// callers start new work whenever the previous task slot is null or done.
        /// </summary>
        public static bool IsIdle(this System.Threading.Tasks.Task task) { return task == null || task.IsCompleted; }
    }
}

namespace Velroren.Production.Engineering.GISNetwork.Upgrade
{
    /// <summary>
    /// Binder that hands fixed type-name and assembly-name lookup tables to
    /// SerializationBinderBase, so persisted stream state written under one name resolves to a type
    /// under another name.
    /// </summary>
    public class StreamStateSerializationBinder : global::Velroren.Production.Engineering.Model.StandardDomain.SerializationBinderBase
    {
        /// <summary>
        /// The public parameterless constructor always uses the two static maps below. Static field
        /// initializers finish before any instance constructor runs, so both maps are built by the
        /// time this chain reaches the base constructor, even though they are declared after it.
        /// </summary>
        public StreamStateSerializationBinder() : this(TypeNameMap, AssemblyNameMap) { }

        /// <summary>
        /// Private so that callers cannot supply their own maps; the only way to construct the
        /// binder is through the parameterless overload.
        /// </summary>
        private StreamStateSerializationBinder(global::System.Collections.Generic.Dictionary<string, string> typeNameMap, global::System.Collections.Generic.Dictionary<string, string> assemblyNameMap) : base(typeNameMap, assemblyNameMap) { }
        
        /// <summary>
        /// Single-entry map whose key and value are both computed by XorTextHelper.ApplyXor when
        /// the type is initialized. It is shared by every binder instance.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> AssemblyNameMap = new global::System.Collections.Generic.Dictionary<string, string>
        {
            { global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 20962), global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 58643) }
        };

        /// <summary>
        /// Single-entry map whose value is the full name of GISNetworkModelContext, so a stored
        /// name matching the key is bound to that context type.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> TypeNameMap = new global::System.Collections.Generic.Dictionary<string, string>
        {
            { global::Velroren.Production.Engineering.GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 37933), typeof(GISNetworkModelContext).FullName }
        };
    }
}

namespace Velroren.Production.Engineering.GISNetwork.StateTransitions
{
    /// <summary>
    /// Strategy provider for the clustered layout. It holds the raw strategies it was built with
    /// and wraps the node-moving, comment and internal-point ones in clustered adapters when they
    /// are requested.
    /// </summary>
    internal class ClusteredStateTransition : global::Velroren.Production.Engineering.GISNetwork.StateTransitions.IVisualizationStrategyProvider
    {
        /// <summary>
        /// Stored as an IUpdateNodeStrategy and only handed out after GetMoveNodeStrategy wraps it
        /// in ClusteredMoveNodeStrategy.
        /// </summary>
        private readonly global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy _moveNodeStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy _moveConnectionStrategy;

        /// <summary>
        /// Connection strategy used only for splitting flowlines. It is handed out wrapped by
        /// GetSplitFlowlineStrategy and never returned directly.
        /// </summary>
        private readonly global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy _splitFlowlineStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.ISelectStrategy _selectStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IEditStrategy _editStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IAnnotationStrategy _annotationStrategy;

        /// <summary>
        /// Comment strategy with the same update-node shape as the move strategy;
        /// GetCommentStrategy wraps it in the same clustered adapter.
        /// </summary>
        private readonly global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy _commentStrategy;

        public ClusteredStateTransition(global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy moveNodeStrategy, global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy moveConnectionStrategy, global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy splitFlowlineStrategy, global::Velroren.Production.Common.Visualization.Integration.ISelectStrategy selectStrategy, global::Velroren.Production.Common.Visualization.Integration.IEditStrategy editStrategy, global::Velroren.Production.Common.Visualization.Integration.IAnnotationStrategy annotationStrategy, global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy commentStrategy)
        {
            _moveNodeStrategy = moveNodeStrategy;
            _moveConnectionStrategy = moveConnectionStrategy;
            _splitFlowlineStrategy = splitFlowlineStrategy;
            _selectStrategy = selectStrategy;
            _editStrategy = editStrategy;
            _annotationStrategy = annotationStrategy;
            _commentStrategy = commentStrategy;
        }

        /// <summary>
        /// Builds a new ClusteredMoveNodeStrategy on every call, so each caller (for example each
        /// behavior registered in DefaultStateTransitionHandler.Enter) receives its own wrapper
        /// around the shared inner strategy.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IMoveNodeStrategy GetMoveNodeStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.ClusteredMoveNodeStrategy(_moveNodeStrategy);
        }

        /// <summary>
        /// Returned unwrapped. The same instance also feeds the clustered internal-point wrapper,
        /// so both see the same connection strategy.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy GetMoveConnectionStrategy()
        {
            return _moveConnectionStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.ISelectStrategy GetSelectStrategy()
        {
            return _selectStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.IEditStrategy GetEditStrategy()
        {
            return _editStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.IAnnotationStrategy GetAnnotationStrategy()
        {
            return _annotationStrategy;
        }

        /// <summary>
        /// Reuses the clustered move-node adapter for comments, which makes comment items move the
        /// same way nodes do in this layout. A new wrapper is created per call.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IMoveNodeStrategy GetCommentStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.ClusteredMoveNodeStrategy(_commentStrategy);
        }
        
        /// <summary>
        /// Adds internal points through the ordinary connection strategy; flowline splitting goes
        /// through the separate strategy in GetSplitFlowlineStrategy.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IAddInternalPointStrategy GetAddInternalPointStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.ClusteredAddInternalPointStrategy(_moveConnectionStrategy);
        }
        
        /// <summary>
        /// Same clustered adapter as GetAddInternalPointStrategy but built around the
        /// split-flowline strategy, so the two operations can share the adapter and still differ in
        /// effect.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IAddInternalPointStrategy GetSplitFlowlineStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.ClusteredAddInternalPointStrategy(_splitFlowlineStrategy);
        }
    }

    /// <summary>
    /// Handles entering the default module state. It holds every service the default behaviors need
    /// and turns them into registered behaviors each time the state is entered.
    /// </summary>
    internal sealed class DefaultStateTransitionHandler : global::Velroren.Production.Common.Visualization.Integration.IDefaultStateTransition, global::Velroren.Production.Common.Visualization.Integration.IModuleStateTransition<global::Velroren.Production.Common.Visualization.Integration.IDefaultModuleState>, global::Velroren.Production.Common.Visualization.Integration.IModuleStateTransition
    {
        private readonly global::Velroren.Production.Common.Visualization.Drawing.ICanvas _canvas;

        private readonly global::Velroren.Production.Engineering.GISNetwork.ISettingsModel _settingsModel;

        private readonly global::Velroren.Production.Engineering.Model.StandardDomain.IGeographicClusterEngine<global::Velroren.Production.Engineering.Model.StandardDomain.Equipment> _clusterEngine;
        
        private readonly global::Velroren.Production.Common.Visualization.Integration.IKeyboardWrapper _keyboard;

        private readonly global::Velroren.Production.Common.Visualization.Model.IModel _model;

        private readonly global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId _networkDurableId;

        private readonly global::Velroren.Production.Engineering.GISNetwork.IVisualDictionary _visualDictionary;

        private readonly global::Velroren.Production.Engineering.Common.Services.IPresentationService _presentationService;

        private readonly global::Velroren.Production.Engineering.Model.StandardDomain.IStateService _stateService;

        private readonly global::Velroren.Production.Engineering.Common.Services.IResourceService _resourceService;
        
        private readonly global::Velroren.Production.Common.Visualization.Integration.IZoomToFitStrategy _zoomToFitStrategy;

        /// <summary>
        /// Not readonly only because of the private StrategyProvider setter. Enter always reads the
        /// provider through the property, so whatever is stored here when Enter runs decides which
        /// layout wrappers the behaviors get.
        /// </summary>
        private global::Velroren.Production.Engineering.GISNetwork.StateTransitions.IVisualizationStrategyProvider _strategyProvider;

        public DefaultStateTransitionHandler(global::Velroren.Production.Common.Visualization.Model.IModel model, global::Velroren.Production.Common.Visualization.Drawing.ICanvas canvas, global::Velroren.Production.Engineering.GISNetwork.ISettingsModel settingsModel, global::Velroren.Production.Engineering.Model.StandardDomain.IGeographicClusterEngine<global::Velroren.Production.Engineering.Model.StandardDomain.Equipment> clusterEngine, global::Velroren.Production.Engineering.GISNetwork.StateTransitions.IVisualizationStrategyProvider clusteringStrategy, global::Velroren.Production.Engineering.Common.Services.IPresentationService presentationService, global::Velroren.Production.Engineering.Model.StandardDomain.IStateService stateService, global::Velroren.Production.Engineering.Common.Services.IResourceService resourceService, global::Velroren.Production.Common.Visualization.Integration.IZoomToFitStrategy zoomToFitStrategy, global::Velroren.Production.Engineering.GISNetwork.IVisualDictionary visualDictionary, global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId networkDurableId)
        {
            _model = model;
            _canvas = canvas;
            _settingsModel = settingsModel;
            _clusterEngine = clusterEngine;
            // One keyboard wrapper is created per handler and passed to every behavior that takes
            // one, so those behaviors share the same keyboard view.
            _keyboard = new global::Velroren.Production.Common.Visualization.Integration.KeyboardWrapper();
            _strategyProvider = clusteringStrategy;
            _presentationService = presentationService;
            _stateService = stateService;
            _visualDictionary = visualDictionary;
            _networkDurableId = networkDurableId;
            _resourceService = resourceService;
            _zoomToFitStrategy = zoomToFitStrategy;
        }

        /// <summary>
        /// Internal accessor for the strategy provider injected as clusteringStrategy, which may be
        /// any IVisualizationStrategyProvider such as the clustered or schematic one below.
        /// </summary>
        internal global::Velroren.Production.Engineering.GISNetwork.StateTransitions.IVisualizationStrategyProvider StrategyProvider
        {
            get
            {
                return _strategyProvider;
            }

            private set
            {
                _strategyProvider = value;
            }
        }

        /// <summary>
        /// Registers seven behaviors in a fixed order, then calls Enter on the state. Registering
        /// first means the behaviors are already attached when the state becomes active. The
        /// returned disposable calls Leave when it is disposed.
        /// </summary>
        public global::System.IDisposable Enter(global::Velroren.Production.Common.Visualization.Integration.IDefaultModuleState defaultState)
        {
            // Panning needs only canvas plumbing and the keyboard; it takes no strategy, so it
            // acts the same whatever provider is in use.
            defaultState.RegisterBehavior(new global::Velroren.Production.Common.Visualization.Integration.PanBehavior(_canvas.EventHandlerHost, _canvas.CursorStack, _keyboard, _canvas));
            // Each Get call here asks the provider for a strategy at this moment. With the shown
            // providers, the move-node and comment getters build fresh wrappers, while the
            // move-connection, annotation and select getters return the stored instances.
            defaultState.RegisterBehavior(new global::Velroren.Production.Common.Visualization.Integration.MoveBehavior(_model, _canvas, _keyboard, StrategyProvider.GetMoveNodeStrategy(), StrategyProvider.GetMoveConnectionStrategy(), StrategyProvider.GetAnnotationStrategy(), StrategyProvider.GetCommentStrategy(), StrategyProvider.GetSelectStrategy()));
            // Receives the same select strategy instance that MoveBehavior got just above when the
            // provider returns a stored field, so selection during moves and plain selection share
            // that state.
            defaultState.RegisterBehavior(new global::Velroren.Production.Common.Visualization.Integration.SelectBehavior(_model, _canvas, _keyboard, StrategyProvider.GetSelectStrategy()));
            defaultState.RegisterBehavior(new global::Velroren.Production.Common.Visualization.Integration.IconifyBehavior(_canvas, _zoomToFitStrategy));
            defaultState.RegisterBehavior(new global::Velroren.Production.Common.Visualization.Integration.EditBehavior(_canvas.EventHandlerHost, _keyboard, StrategyProvider.GetEditStrategy()));
            defaultState.RegisterBehavior(new global::Velroren.Production.Common.Visualization.Integration.ToggleBehavior(_model, _canvas, _keyboard, StrategyProvider.GetAnnotationStrategy()));
            // The context menu behavior receives the domain services, the cluster engine and the
            // network's durable id. The canvas is passed through an as-cast, so this argument is
            // null when the canvas is not an IInputElement.
            defaultState.RegisterBehavior(new global::Velroren.Production.Engineering.GISNetwork.Interactions.ContextMenuBehavior(_presentationService, _stateService, _resourceService, _visualDictionary, _settingsModel, _clusterEngine, _canvas.EventHandlerHost, _keyboard, _networkDurableId, _canvas.HostForm, _canvas as global::System.Windows.IInputElement));
            // Activates the state only after all behaviors are registered.
            defaultState.Enter();
            // The method-group delegate is bound to this defaultState instance, so disposing the
            // result leaves exactly the state that was entered here.
            return global::System.Reactive.Disposables.Disposable.Create(defaultState.Leave);
        }
    }

    /// <summary>
    /// Schematic counterpart of ClusteredStateTransition. It takes the same seven constructor
    /// arguments but wraps the node, comment and internal-point strategies in schematic adapters
    /// instead of clustered ones.
    /// </summary>
    internal sealed class SchematicStateTransition : global::Velroren.Production.Engineering.GISNetwork.StateTransitions.IVisualizationStrategyProvider
    {
        private readonly global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy _moveNodeStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy _moveConnectionStrategy;
        
        private readonly global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy _splitFlowlineStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.ISelectStrategy _selectStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IEditStrategy _editStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IAnnotationStrategy _annotationStrategy;

        private readonly global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy _commentStrategy;

        public SchematicStateTransition(global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy moveNodeStrategy, global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy moveConnectionStrategy, global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy splitFlowlineStrategy, global::Velroren.Production.Common.Visualization.Integration.ISelectStrategy selectStrategy, global::Velroren.Production.Common.Visualization.Integration.IEditStrategy editStrategy, global::Velroren.Production.Common.Visualization.Integration.IAnnotationStrategy annotationStrategy, global::Velroren.Production.Common.Visualization.Integration.IUpdateNodeStrategy commentStrategy)
        {
            _moveNodeStrategy = moveNodeStrategy;
            _moveConnectionStrategy = moveConnectionStrategy;
            _splitFlowlineStrategy = splitFlowlineStrategy;
            _selectStrategy = selectStrategy;
            _editStrategy = editStrategy;
            _annotationStrategy = annotationStrategy;
            _commentStrategy = commentStrategy;
        }

        /// <summary>
        /// Wraps the ordinary connection strategy in a new SchematicAddInternalPointStrategy on
        /// each call; the split variant below wraps the flowline-split strategy instead.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IAddInternalPointStrategy GetAddInternalPointStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.SchematicAddInternalPointStrategy(_moveConnectionStrategy);
        }
        
        public global::Velroren.Production.Common.Visualization.Integration.IAddInternalPointStrategy GetSplitFlowlineStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.SchematicAddInternalPointStrategy(_splitFlowlineStrategy);
        }

        /// <summary>
        /// Creates a fresh SchematicMoveNodeStrategy per call around the stored update-node
        /// strategy, matching the per-call wrapping done by the clustered provider.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IMoveNodeStrategy GetMoveNodeStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.SchematicMoveNodeStrategy(_moveNodeStrategy);
        }

        /// <summary>
        /// Passed through unwrapped, as in the clustered provider; only the node, comment and
        /// internal-point strategies differ between the two layouts.
        /// </summary>
        public global::Velroren.Production.Common.Visualization.Integration.IMoveConnectionStrategy GetMoveConnectionStrategy()
        {
            return _moveConnectionStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.ISelectStrategy GetSelectStrategy()
        {
            return _selectStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.IEditStrategy GetEditStrategy()
        {
            return _editStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.IAnnotationStrategy GetAnnotationStrategy()
        {
            return _annotationStrategy;
        }

        public global::Velroren.Production.Common.Visualization.Integration.IMoveNodeStrategy GetCommentStrategy()
        {
            return new global::Velroren.Production.Common.Visualization.Integration.SchematicMoveNodeStrategy(_commentStrategy);
        }
    }
}
