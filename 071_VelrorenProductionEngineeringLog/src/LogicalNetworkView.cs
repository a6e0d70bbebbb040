using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.LogicalNetwork.Automation;
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>The kinds of diagram a view shows: the whole network, or a single well's branch.</summary>
    public enum CanvasTypes
    {
        Network,
        SingleBranch,
        Advanced,
    }

    /// <summary>
    /// The schematic network diagram: a view over a <see cref="LogicalNetworkViewModel"/> that hosts
    /// the GoDiagram <see cref="Canvas"/> and builds its nodes and links from the presentations the
    /// view model reports, and moves, updates and removes them as the model changes.
    /// </summary>
    public class LogicalNetworkView : UserControl, INodeInfoProvider
    {
        private static readonly Cursor ConnectCursor = Cursors.Cross;
        private static readonly Cursor NoConnectCursor = Cursors.No;
        private static readonly Cursor ZoomAreaCursor = Cursors.SizeAll;

        private readonly HashSet<DurableId> _linksWithFlowArrow = new HashSet<DurableId>();
        private LogicalNetworkViewModel _viewModel;
        private bool _isReady;

        public LogicalNetworkView()
            : this(CanvasTypes.Network)
        {
        }

        protected LogicalNetworkView(CanvasTypes canvasType)
        {
            CanvasType = canvasType;
            WindowsFormsHostControl = new WindowsFormsHost();
            Content = WindowsFormsHostControl;
            ZoomToFitCommand = new RelayCommand(_ => Canvas?.ZoomToFit());
            DataContextChanged += OnDataContextChanged;
            GotFocus += (s, e) => Active = this;
            Loaded += (s, e) => Active = this;
            PreviewKeyDown += (s, e) => Canvas?.OnDiagramPreviewKeyDown(e);
        }

        /// <summary>The diagram view the network ribbon commands act on: the one last loaded or focused.</summary>
        internal static LogicalNetworkView Active { get; private set; }

        public event EventHandler<EventArgs> IsReadyChanged;

        public CanvasTypes CanvasType { get; }

        public WindowsFormsHost WindowsFormsHostControl { get; }

        public Canvas Canvas { get; private set; }

        public ConcurrentDictionary<DurableId, NodeBase> NodeCache { get; } = new ConcurrentDictionary<DurableId, NodeBase>();

        public ConcurrentDictionary<DurableId, LinkBase> LinkCache { get; } = new ConcurrentDictionary<DurableId, LinkBase>();

        public ConcurrentDictionary<DurableId, NodalPointCallout> NodalPointCache { get; } = new ConcurrentDictionary<DurableId, NodalPointCallout>();

        public Cursor ArrowCursor => Cursors.Arrow;

        public Cursor CanConnectCursor => ConnectCursor;

        public Cursor CannotConnectCursor => NoConnectCursor;

        public Cursor ZoomArea => ZoomAreaCursor;

        public ICommand ZoomToFitCommand { get; }

        /// <summary>When set, every node is placed again from the layout on the next position change.</summary>
        public bool NeedToUpdateNodeLocations { get; set; }

        public bool IsReady
        {
            get => _isReady;
            private set
            {
                if (_isReady == value)
                    return;
                _isReady = value;
                IsReadyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual Canvas NewCanvas => new Canvas(this, true);

        public NodeBase GetNode(DurableId id) => id != null && NodeCache.TryGetValue(id, out var node) ? node : null;

        public LinkBase GetLink(DurableId id) => id != null && LinkCache.TryGetValue(id, out var link) ? link : null;

        /// <summary>
        /// Creates the network item at the point; a nodal point is then joined to the equipment it
        /// was placed on.
        /// </summary>
        public DurableId Create(ICreateNetworkItem networkItemFactory, Point position, DurableId nodalPointOwner)
        {
            if (_viewModel == null)
                return null;
            var id = _viewModel.Create(networkItemFactory, position);
            if (id != null && nodalPointOwner != null && networkItemFactory.ModelItemType == ModelItemType.NodalPoint)
                ServiceDirectory.GetService<IPresentationService>()?.ConnectNodalPoint(nodalPointOwner, id);
            return id;
        }

        /// <summary>Draws the well nodes again after a well's status (producer, injector, active) changed.</summary>
        public static void HandleWellStatusChanged(LogicalNetworkView view, EventArgs e)
        {
            foreach (var node in view.NodeCache.Values.Where(n => n.IsWell))
                node.Invalidate(false);
            view.Canvas?.UpdateImage();
        }

        /// <summary>Builds the diagram node of a presentation, by its model item type; null for types the diagram does not draw.</summary>
        internal NodeBase CreateNode(IPresentation presentation, INetworkLayoutService layoutService)
        {
            var document = Canvas.Document;
            switch (presentation.Type)
            {
                case ModelItemType.Source:
                    return new SourceNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Sink:
                    return new SinkNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Well:
                case ModelItemType.WellHead:
                    return new WellNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Junction:
                    return new JunctionNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Choke:
                    return new ChokeNode(document, Canvas, presentation, layoutService);
                case ModelItemType.CheckValve:
                    return new CheckValveNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Compressor:
                    return new CompressorNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Expander:
                    return new ExpanderNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Equipment:
                case ModelItemType.GenericEquipment:
                    return new GenericEquipmentNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Pump:
                case ModelItemType.GenericPump:
                    return new GenericPumpNode(document, Canvas, presentation, layoutService);
                case ModelItemType.HeatExchanger:
                    return new HeatExchangerNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Injector:
                case ModelItemType.InjectionPoint:
                    return new InjectionPointNode(document, Canvas, presentation, layoutService);
                case ModelItemType.MultiphaseBooster:
                    return new MultiphaseBoosterNode(document, Canvas, presentation, layoutService);
                case ModelItemType.MultiplierAdder:
                    return new MultiplierAdderNode(document, Canvas, presentation, layoutService);
                case ModelItemType.SpotReport:
                    return new SpotReportNode(document, Canvas, presentation, layoutService);
                case ModelItemType.TwoPhaseSeparator:
                    return new TwoPhaseSeparatorNode(document, Canvas, presentation, layoutService);
                case ModelItemType.ThreePhaseSeparator:
                    return new ThreePhaseSeparatorNode(document, Canvas, presentation, layoutService);
                case ModelItemType.UserEquipment:
                case ModelItemType.UserSurfaceEquipment:
                    return new UserEquipmentNode(document, Canvas, presentation, layoutService);
                case ModelItemType.Keyword:
                case ModelItemType.EngineKeywordsSurface:
                    return new EngineKeywordsNode(document, Canvas, presentation, layoutService);
                default:
                    return null;
            }
        }

        /// <summary>Builds the diagram link of a connection's presentation: flowlines and risers by their type, any other connection as a connector.</summary>
        internal LinkBase CreateLink(IPresentation presentation, INetworkLayoutService layoutService)
        {
            switch (presentation.Type)
            {
                case ModelItemType.Flowline:
                case ModelItemType.FlowLine:
                    return new FlowlineLink(Canvas, presentation, layoutService);
                case ModelItemType.Riser:
                    return new RiserLink(Canvas, presentation, layoutService);
                default:
                    return new ConnectorLink(Canvas, presentation, layoutService);
            }
        }

        protected override AutomationPeer OnCreateAutomationPeer() => new LogicalNetworkViewAutomationPeer(this);

        /// <summary>Takes the new view model: creates the canvas once, hands the diagram's commands to the view model and starts its session.</summary>
        protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_viewModel != null)
            {
                Detach(_viewModel);
                ClearDiagram();
                _viewModel = null;
            }

            if (!(e.NewValue is LogicalNetworkViewModel viewModel))
                return;

            if (Canvas == null)
            {
                Canvas = NewCanvas;
                Canvas.SetupContextMenu();
                WindowsFormsHostControl.Child = Canvas;
                Canvas.VisibleRegionChangedEvent += PersistCanvasVisibleRegion;
                Canvas.SelectionChangedEvent += OnCanvasSelectionChanged;
            }

            _viewModel = viewModel;
            Attach(viewModel);
            Canvas.IconSize = (float)viewModel.IconSize;
            ApplyDisplaySettings();
            viewModel.StartSessionCommand.Execute(null);
        }

        /// <summary>Saves the part of the network the canvas shows, so the view opens there again.</summary>
        protected virtual void PersistCanvasVisibleRegion(object sender, EventArgs e)
        {
            if (_viewModel == null || Canvas == null)
                return;
            var extent = Canvas.DocExtent;
            _viewModel.SetVisibleRegion(Canvas.DocScale, new Point(extent.Left, extent.Top), new Point(extent.Right, extent.Bottom));
        }

        protected virtual void OnWellStatusChanged(object sender, EventArgs e)
        {
            HandleWellStatusChanged(this, e);
        }

        private void Attach(LogicalNetworkViewModel viewModel)
        {
            viewModel.NodeInfoProvider = this;
            viewModel.ZoomInCommand = new RelayCommand(_ => Canvas.ZoomIn());
            viewModel.ZoomOutCommand = new RelayCommand(_ => Canvas.ZoomOut());
            viewModel.ZoomAreaCommand = new RelayCommand(_ => Canvas.ZoomRegion());
            viewModel.ZoomToFitCommand = ZoomToFitCommand;
            viewModel.PrintCommand = new RelayCommand(_ => Canvas.PrintAll());
            viewModel.IconSizeIncreaseCommand = new RelayCommand(_ => ChangeIconSize(Canvas.IconSize + 0.25f));
            viewModel.IconSizeDecreaseCommand = new RelayCommand(_ => ChangeIconSize(Canvas.IconSize - 0.25f));
            viewModel.IconSizeResetCommand = new RelayCommand(_ => ChangeIconSize(1f));
            viewModel.InsertElementCommand = new RelayCommand(o =>
            {
                if (o is ICreateNetworkItem factory)
                {
                    if (factory.ModelItemType.IsLink())
                        Canvas.StartConnection(factory);
                    else
                        Canvas.HandleNodeInsertion(factory);
                }
            });

            viewModel.NodesAddedEvent += OnNodesAdded;
            viewModel.NodesUpdatedEvent += OnNodesUpdated;
            viewModel.NodesRemovedEvent += OnNodesRemoved;
            viewModel.LinksAddedEvent += OnLinksAdded;
            viewModel.LinksUpdatedEvent += OnLinksUpdated;
            viewModel.LinksRemovedEvent += OnLinksRemoved;
            viewModel.PositionChangedEvent += OnPositionChanged;
            viewModel.FlowDirectionsUpdatedEvent += OnFlowDirectionsUpdated;
            viewModel.InitializationCompletedEvent += OnInitializationCompleted;
            viewModel.RefreshRequestEvent += OnRefreshRequest;
            viewModel.ForceRedrawEvent += OnForceRedraw;
            viewModel.SingleWellTypeChangedEvent += OnWellStatusChanged;
            viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void Detach(LogicalNetworkViewModel viewModel)
        {
            viewModel.NodesAddedEvent -= OnNodesAdded;
            viewModel.NodesUpdatedEvent -= OnNodesUpdated;
            viewModel.NodesRemovedEvent -= OnNodesRemoved;
            viewModel.LinksAddedEvent -= OnLinksAdded;
            viewModel.LinksUpdatedEvent -= OnLinksUpdated;
            viewModel.LinksRemovedEvent -= OnLinksRemoved;
            viewModel.PositionChangedEvent -= OnPositionChanged;
            viewModel.FlowDirectionsUpdatedEvent -= OnFlowDirectionsUpdated;
            viewModel.InitializationCompletedEvent -= OnInitializationCompleted;
            viewModel.RefreshRequestEvent -= OnRefreshRequest;
            viewModel.ForceRedrawEvent -= OnForceRedraw;
            viewModel.SingleWellTypeChangedEvent -= OnWellStatusChanged;
            viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            if (viewModel.NodeInfoProvider == this)
                viewModel.NodeInfoProvider = null;
        }

        private void ChangeIconSize(float size)
        {
            Canvas.IconSize = size;
            Canvas.UpdateImage();
        }

        private void ClearDiagram()
        {
            IsReady = false;
            foreach (var link in LinkCache.Values)
            {
                Canvas?.Document.Remove(link);
                link.Dispose();
            }

            foreach (var node in NodeCache.Values)
            {
                Canvas?.Document.Remove(node);
                node.Dispose();
            }

            foreach (var callout in NodalPointCache.Values)
                Canvas?.Document.Remove(callout);
            LinkCache.Clear();
            _linksWithFlowArrow.Clear();
            NodeCache.Clear();
            NodalPointCache.Clear();
        }

        private void OnNodesAdded(object sender, EventArgs<IEnumerable<PresentationItemEventInfo>> e)
        {
            var layoutService = _viewModel.LayoutService;
            Canvas.Document.StartTransaction();
            foreach (var presentation in e.Data.Select(i => i.Presentation))
            {
                if (NodeCache.ContainsKey(presentation.DurableId))
                    continue;
                var node = CreateNode(presentation, layoutService);
                if (node == null)
                    continue;
                node.ShowLabel = _viewModel.ShowNodeLabels;
                Canvas.Document.Add(node);
                NodeCache[presentation.DurableId] = node;
                Canvas.UpdateNodeLocationFromModel(layoutService, node);
            }

            Canvas.Document.FinishTransaction("nodes added");
        }

        private void OnNodesUpdated(object sender, EventArgs<IEnumerable<PresentationItemEventInfo>> e)
        {
            foreach (var presentation in e.Data.Select(i => i.Presentation))
            {
                if (NodeCache.TryGetValue(presentation.DurableId, out var node))
                {
                    node.Invalidate(false);
                    Canvas.UpdateNodeLocationFromModel(_viewModel.LayoutService, node);
                }
            }
        }

        private void OnNodesRemoved(object sender, EventArgs<IEnumerable<DurableId>> e)
        {
            foreach (var id in e.Data)
            {
                if (NodeCache.TryRemove(id, out var node))
                {
                    Canvas.Document.Remove(node);
                    node.Dispose();
                }

                if (NodalPointCache.TryRemove(id, out var callout))
                    Canvas.Document.Remove(callout);
            }
        }

        private void OnLinksAdded(object sender, EventArgs<IEnumerable<PresentationItemEventInfo>> e)
        {
            var layoutService = _viewModel.LayoutService;
            foreach (var presentation in e.Data.Select(i => i.Presentation))
            {
                if (LinkCache.ContainsKey(presentation.DurableId))
                    continue;
                var link = CreateLink(presentation, layoutService);
                link.ShowLabel = _viewModel.ShowLinkLabels;
                link.ProfileDirectionVisible = _viewModel.ShowProfileDirections;
                Canvas.Document.Add(link);
                LinkCache[presentation.DurableId] = link;
                Canvas.UpdateLinkLocationFromModel(layoutService, link, NodeCache);
            }
        }

        private void OnLinksUpdated(object sender, EventArgs<IEnumerable<PresentationItemEventInfo>> e)
        {
            foreach (var presentation in e.Data.Select(i => i.Presentation))
            {
                if (LinkCache.TryGetValue(presentation.DurableId, out var link))
                    Canvas.UpdateLinkLocationFromModel(_viewModel.LayoutService, link, NodeCache);
            }
        }

        private void OnLinksRemoved(object sender, EventArgs<IEnumerable<DurableId>> e)
        {
            foreach (var id in e.Data)
            {
                _linksWithFlowArrow.Remove(id);
                if (LinkCache.TryRemove(id, out var link))
                {
                    Canvas.Document.Remove(link);
                    link.Dispose();
                }
            }
        }

        /// <summary>Moves the nodes whose layout changed (every node when asked to), then redraws the links.</summary>
        private void OnPositionChanged(object sender, EventArgs<IEnumerable<DurableId>> e)
        {
            var layoutService = _viewModel.LayoutService;
            var changed = NeedToUpdateNodeLocations ? NodeCache.Keys.ToList() : e.Data.ToList();
            NeedToUpdateNodeLocations = false;
            foreach (var id in changed)
            {
                if (NodeCache.TryGetValue(id, out var node))
                    Canvas.UpdateNodeLocationFromModel(layoutService, node);
            }

            foreach (var link in LinkCache.Values)
                Canvas.UpdateLinkLocationFromModel(layoutService, link, NodeCache);
        }

        private void OnFlowDirectionsUpdated(object sender, EventArgs e)
        {
            var directions = _viewModel.FlowDirections ?? new Dictionary<DurableId, Model.StandardDomain.FlowDirection>();
            foreach (var pair in LinkCache)
            {
                var direction = directions.TryGetValue(pair.Key, out var calculated) ? calculated : Model.StandardDomain.FlowDirection.unknown;
                pair.Value.SetFlowDirection(direction);
                if (direction != Model.StandardDomain.FlowDirection.unknown && _linksWithFlowArrow.Add(pair.Key))
                    pair.Value.AddResult(new FlowDirectionImage(Canvas));
            }

            Canvas.UpdateImage();
        }

        private void OnInitializationCompleted(object sender, EventArgs e)
        {
            _viewModel.GetVisibleRegion(out var viewScale, out var topLeft, out var bottomRight);
            Canvas.InitVisibleRegion(viewScale, topLeft, bottomRight);
            Canvas.OnIntializiationComplete(_viewModel.SingleBranchAnchor, NodeCache, NodalPointCache);
            IsReady = true;
        }

        private void OnRefreshRequest(object sender, EventArgs e) => Canvas.RecalcLayout();

        private void OnForceRedraw(object sender, EventArgs e) => Canvas.ForceRedraw();

        private void OnCanvasSelectionChanged(object sender, EventArgs e)
        {
            var selected = Canvas.Selection
                .Select(o => (o as NodeBase)?.Presentation?.DurableId ?? (o as LinkBase)?.Presentation?.DurableId ?? (o as NodalPointCallout)?.DurableId)
                .Where(id => id != null)
                .ToList();
            var primary = Canvas.Selection.Primary;
            var primaryId = (primary as NodeBase)?.Presentation?.DurableId ?? (primary as LinkBase)?.Presentation?.DurableId ?? (primary as NodalPointCallout)?.DurableId;
            if (_viewModel.IsSingleBranch)
                _viewModel.SetLocalContext(selected, primaryId);
            else
                _viewModel.SetAppInputContext(selected, primaryId);
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ApplyDisplaySettings();
        }

        /// <summary>Shows the view model's display settings: labels, grid and profile directions.</summary>
        private void ApplyDisplaySettings()
        {
            if (_viewModel == null || Canvas == null)
                return;
            foreach (var node in NodeCache.Values)
                node.ShowLabel = _viewModel.ShowNodeLabels;
            foreach (var link in LinkCache.Values)
            {
                link.ShowLabel = _viewModel.ShowLinkLabels;
                link.ProfileDirectionVisible = _viewModel.ShowProfileDirections;
            }

            Canvas.GridCellSizeWidth = _viewModel.GridSize;
            Canvas.GridCellSizeHeight = _viewModel.GridSize;
            Canvas.GridStyle = (Northwoods.Go.GoViewGridStyle)_viewModel.GridStyle;
            if (_viewModel.ResetTool)
            {
                _viewModel.ResetTool = false;
                Canvas.ResetTool();
            }
        }
    }
}
