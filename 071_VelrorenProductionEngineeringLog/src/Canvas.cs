/*
 * Hosts an editable diagram of a logical network on a GoView, turning mouse and keyboard input
 * into calls on the presentation, clipboard and state services. The private ControlStatus tracks
 * whether the canvas is idle, inserting equipment or drawing a connection, and switching status
 * tears down whichever mode was active before. Zoom changes restart a sliding idle timer whose
 * callback recomputes a resize factor that keeps resize handles and insertion previews at a steady
 * on-screen size, then raises DocScaleChanged and VisibleRegionChangedEvent for subscribers. Node
 * and link positions flow both ways: UpdateNodeLocationFromModel and UpdateLink read them from a
 * layout service, and OnSelectionMoved writes moved nodes back. Right-clicks rebuild a WinForms
 * context menu from WPF menu items that the presentation service returns for the current
 * selection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Northwoods.Go;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.LogicalNetwork.Annotations;
using Velroren.Production.Engineering.LogicalNetwork.Links;
using Velroren.Production.Engineering.LogicalNetwork.Tools;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.ContextMenu;
using Velroren.Production.Engineering.UI.Utility;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Cursors = System.Windows.Forms.Cursors;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using IDataObject = System.Windows.IDataObject;
using DataObject = System.Windows.DataObject;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// Diagram view whose public and internal members are driven by LogicalNetworkView, and whose
    /// virtual hooks let derived canvases change position adjustment, port placement, tool setup
    /// and command scope.
    /// </summary>
    public class Canvas : GoView
    {
        /// <summary>
        /// The GoView Type object is the same for every instance, so PrintImage calls are
        /// serialized across all Canvas instances and any other code that locks on that Type.
        /// </summary>
        private readonly object lockObject = typeof (GoView);
        /// <summary>
        /// Receives the click in OnMouseClick while an external insert item is active, before the
        /// view creates the model item.
        /// </summary>
        private readonly ClickCreateHelper _clickCreateHelper;
        private readonly IPresentationService _presentationService;
        private readonly IClipboardService _clipboardService;
        /// <summary>
        /// Restarted by every DocScale change and built with RefreshDynamicResizeFactor as its
        /// callback and a 500 ms idle setting; disposed in Dispose.
        /// </summary>
        private readonly SlidingIdleTimer _dynamicResizeRefreshTimer;
        /// <summary>
        /// Non-null only while equipment is being inserted; HandleNodeInsertion fills it with the
        /// clicked element plus the ICreateNetworkItem factory that OnMouseClick reads back.
        /// </summary>
        private IDataObject _activeExternalInsertItem;
        /// <summary>
        /// Icon multiplier, kept between 0.5 and 1.5 by the IconSize setter and fed into
        /// ComputeDynamicResizeValue.
        /// </summary>
        private float _iconSize = 1.0f;
        private ControlStatus _controlStatus;

        private ContextMenuStrip contextMenuStripNode;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds 1 / DocScale when zoomed in past 1 and 1 otherwise; it is 0 until the
        /// constructor's first RefreshDynamicResizeFactor call, so ComputeDynamicResizeValue
        /// returns 0 before then.
        /// </summary>
        private float _dynamicResizeFactor;
        /// <summary>
        /// Set by OnMouseClick when a click created an item, so the matching OnMouseUp returns
        /// early and skips selection and context-menu handling; OnMouseUp clears it again.
        /// </summary>
        private bool _isClickHandled;
        protected bool _supportsScrollbar;

        /// <summary>
        /// Resolves both services from ServiceDirectory and hands them to the main constructor,
        /// which throws if either comes back null.
        /// </summary>
        public Canvas(LogicalNetworkView logicalNetworkView, bool supportsScrollbar)
            : this(logicalNetworkView, ServiceDirectory.GetService<IPresentationService>(), ServiceDirectory.GetService<IClipboardService>(), supportsScrollbar)
        {
        }

        /// <summary>
        /// Validates its arguments, then configures grid, colors, layers and tools; the resize
        /// timer is created last and the first factor refresh runs immediately so sizes are never
        /// computed from a 0 factor afterwards.
        /// </summary>
        public Canvas(LogicalNetworkView logicalNetworkView,
                      IPresentationService presentationService, IClipboardService clipboardService, bool supportsScrollbar)
        {
            if (logicalNetworkView == null)
            {
                throw new ArgumentNullException("logicalNetworkView");
            }

            if (presentationService == null)
            {
                throw new ArgumentNullException("presentationService");
            }

            if (clipboardService == null)
            {
                throw new ArgumentNullException("clipboardService");
            }

            LogicalNetworkView = logicalNetworkView;
            _presentationService = presentationService;
            _clipboardService = clipboardService;
            _clickCreateHelper = new ClickCreateHelper(this);
            _supportsScrollbar = supportsScrollbar;

            // Line grid of 25 by 25 document units drawn in light gray over a near-white
            // background sheet.
            Grid!.Style = GoViewGridStyle.Line;

            GridCellSizeHeight = 25;
            GridCellSizeWidth = 25;
            GridLineWidth = 1;
            GridLineColor = Color.LightGray;

            BackgroundGrid!.BrushColor = Color.FromArgb(255, 245, 245, 245);

            SheetStyle = GoViewSheetStyle.Sheet;

            // Snapping is off, so dragged and resized objects keep the exact positions that are
            // later written back to the layout service.
            Grid.SnapDrag = GoViewSnapStyle.None;
            Grid.SnapResize = GoViewSnapStyle.None;

            PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            // Links re-route and objects move continuously during a drag rather than only when the
            // mouse is released.
            DragRoutesRealtime = true;
            DragsRealtime = true;
            // A link end that comes within 15 units of a port is drawn to that port.
            PortGravity = 15;
            // With this off, a right-click keeps an existing multi-selection, so the context menu
            // built in OnMouseUp covers every selected item.
            ContextClickSingleSelection = false;

            // Set the colors for the selection.
            Color selectionColor = BrushKey.BackgroundSelected.ToDrawingColor();
            // All three selection states share one color taken from the BackgroundSelected brush.
            PrimarySelectionColor = selectionColor;
            SecondarySelectionColor = selectionColor;
            NoFocusSelectionColor = selectionColor;

            // The field already defaults to Undefine, so this assignment falls into the setter's
            // default branch with nothing to tear down.
            ControlCurrentStatus = ControlStatus.Undefine;

            // The new layer is inserted before the default layer and becomes the links layer, so
            // links are painted underneath nodes.
            Document!.LinksLayer = Document.Layers.CreateNewLayerBefore(Document.Layers.Default!);

            // UpdateLink returns without touching a link while this relinking tool is the current
            // tool, so a relink in progress is not overwritten from the model.
            ReplaceMouseTool(typeof(GoToolRelinking), new RelinkingTool(this));

            // Both scrollbars are hidden; panning and zooming move the view instead.
            ShowHorizontalScrollBar = GoViewScrollBarVisibility.Hide;
            ShowVerticalScrollBar = GoViewScrollBarVisibility.Hide;

            // OnInitializeBehavior is virtual and is called here, before any derived constructor
            // body runs, so an override cannot rely on fields that a derived constructor sets.
            OnInitializeBehavior();

            // DocScale must not change before this point, because the DocScale setter restarts
            // this timer.
            _dynamicResizeRefreshTimer = new SlidingIdleTimer(idleMilliseconds: 500, RefreshDynamicResizeFactor);
            RefreshDynamicResizeFactor();
        }

        public event EventHandler? VisibleRegionChangedEvent;
        public event EventHandler? SelectionChangedEvent;
        public event EventHandler? DocScaleChanged;
        public event EventHandler<EventArgs>? IconSizeChanged;
        /// <summary>
        /// Null whenever the view's DataContext is not a LogicalNetworkViewModel.
        /// </summary>
        internal LogicalNetworkViewModel? ViewModel => LogicalNetworkView.DataContext as LogicalNetworkViewModel;
        internal LogicalNetworkView LogicalNetworkView { get; private set; }
        /// <summary>
        /// Read together with OriginalBranchEndConnectionsCount by GetSingleBranchOverride to
        /// decide whether a junction that lost connections may be treated as on a network canvas.
        /// </summary>
        protected DurableId? BranchEnd { get; set; }
        protected int OriginalBranchEndConnectionsCount { get; set; }
        /// <summary>
        /// An equal value is ignored; any other value is applied at once, while the handle and
        /// preview resizing waits for the sliding timer, so a burst of wheel zoom steps can end in
        /// a single refresh.
        /// </summary>
        public override float DocScale
        {
            get => base.DocScale;
            set
            {
                if (base.DocScale.Equals(value))
                {
                    return;
                }

                base.DocScale = value;
                _dynamicResizeRefreshTimer.Restart();
            }
        }

        /// <summary>
        /// Every assignment raises VisibleRegionChangedEvent, even when the position does not
        /// change.
        /// </summary>
        public override PointF DocPosition
        {
            get => base.DocPosition;
            set
            {
                base.DocPosition = value;
                OnVisibleRegionUpdated();
            }
        }

        internal System.Windows.Point LastMouseClickedPosition { get; private set; }

        /// <summary>
        /// True in connection mode, and also whenever either connect cursor is showing, such as the
        /// CanConnect cursor that AttemptAnotherConnection sets before restarting a link.
        /// </summary>
        public bool IsLinking
        {
            get => _controlStatus == ControlStatus.AddConnection ||
                   Cursor == LogicalNetworkView.CanConnectCursor || Cursor == LogicalNetworkView.CannotConnectCursor;
        }

        /// <summary>
        /// Setting null leaves insert mode and restores the default tool and cursor; setting a
        /// value enters AddEquipment mode and installs a ClickCreateTool whose prototype previews
        /// the element being placed.
        /// </summary>
        public IDataObject ActiveExternalInsertItem
        {
            get => _activeExternalInsertItem;
            set
            {
                _activeExternalInsertItem = value;
                if (value == null)
                {
                    // UpdateImage raises DocScaleChanged, which subscribers get as a redraw signal
                    // after insert mode ends.
                    CursorName = @"default";
                    Tool = DefaultTool;
                    UpdateImage();
                }
                else
                {
                    // The field is assigned before this status change, so the CloseLinkingTool
                    // call it triggers sees an active insert item and only forgets the linking
                    // factory instead of restarting a connection.
                    ControlCurrentStatus = ControlStatus.AddEquipment;
                    ClickCreateTool clickCreateTool = new(this);

                    // When the data object carries no ExternalClickedElement, the tool is
                    // installed with a null prototype.
                    ExternalClickedElement? clickedElement = ExternalClickedElement.ExtractFromDataObject(value);
                    GoImage? prototype = null;
                    if (clickedElement != null)
                    {
                        prototype = clickedElement.GetImage();
                        // Preview size follows the zoom. For example, a 40-unit-wide image at
                        // DocScale 2 with IconSize 1 becomes 40 × 0.5 × 1 = 20 units wide, which
                        // is still 40 pixels on screen.
                        prototype!.Width = ComputeDynamicResizeValue(prototype.Width);
                        prototype.Height = ComputeDynamicResizeValue(prototype.Height);
                        prototype.Alignment = GoObject.Middle;
                        prototype.Shadowed = true;
                    }

                    clickCreateTool.Prototype = prototype;
                    Tool = clickCreateTool;
                }
            }
        }
        /// <summary>
        /// Both modifier checks read the live WPF Keyboard state, not the WinForms event arguments,
        /// so they also work inside mouse handlers.
        /// </summary>
        public bool IsCtrlKeyDown => (Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control;
        public bool IsShiftKeyPressed => (Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) == System.Windows.Input.ModifierKeys.Shift;
        /// <summary>
        /// Set to true by OnMouseDown for any button and back to false by OnMouseUp;
        /// HandleCtrlKeyDown reads it to decide whether to start panning.
        /// </summary>
        public bool IsLeftMouseButtonPressed { get; set; }
        public Point MouseDownPoint { get; set; }
        public Point CurrentMousePoint { get; set; }
        /// <summary>
        /// Created in OnInitializeBehavior and placed first among the mouse-down tools; Ctrl
        /// handling switches to and from it.
        /// </summary>
        public IGoTool? PanningTool { get; set; }

        /// <summary>
        /// Any tool that is a GoToolLinkingNew, subclasses included, is dropped without becoming
        /// current, and the previous tool stays active.
        /// </summary>
        public override IGoTool Tool
        {
            get => base.Tool;
            set
            {
                if (value is GoToolLinkingNew)
                {
                    // Don't do anything
                    return;
                }

                base.Tool = value;
            }
        }
        /// <summary>
        /// Zoom limits checked by RescaleWithOffset, ZoomIn and ZoomOut; a scale outside them is
        /// ignored, not clamped.
        /// </summary>
        public float MinimumZoom => 0.05f;
        public float MaximumZoom => 10f;
        /// <summary>
        /// Values outside 0.5 to 1.5 and values equal to the current one are ignored; otherwise the
        /// new size is copied to the view model and IconSizeChanged is raised.
        /// </summary>
        public float IconSize
        {
            get => _iconSize;
            set
            {
                if (value < 0.5 || value > 1.5)
                    return;
                if (!_iconSize.Equals(value))
                {
                    _iconSize = value;
                    var viewModel = LogicalNetworkView.DataContext as LogicalNetworkViewModel;
                    if (viewModel != null)
                    {
                        viewModel.IconSize = value;
                    }
                    var eventHandler = IconSizeChanged;
                    eventHandler?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Printing starts from the visible top-left corner, matching PrintImage, which renders
        /// only the visible area.
        /// </summary>
        public override PointF PrintDocumentTopLeft => DocPosition;

        public void ResetTool()
        {
            Tool = DefaultTool!;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// When a derived canvas returns false, OnMouseClick does not make a newly created item the
        /// input context.
        /// </summary>
        protected virtual bool AllowInputContextChange => true;

        /// <summary>
        /// Passed to GetCommands when the context menu is built, so a derived canvas can narrow the
        /// commands offered.
        /// </summary>
        protected virtual PresentationCommandSpecification CommandSpecification => PresentationCommandSpecification.Default;

        /// <summary>
        /// Sent as the canvas flag on connection checks; a canvas that returns false can still send
        /// true through GetSingleBranchOverride.
        /// </summary>
        protected virtual bool IsNetworkCanvas => true;

        /// <summary>
        /// Entering one mode closes the other, and a move to Undefine tears down whichever mode was
        /// active. The field changes only after the teardown, so code called from the switch still
        /// sees the old status.
        /// </summary>
        private ControlStatus ControlCurrentStatus
        {
            get => _controlStatus;
            set
            {
                switch (value)
                {
                    case ControlStatus.AddEquipment:
                        CloseLinkingTool();
                        break;
                    case ControlStatus.AddConnection:
                        StopAddEquipment();
                        break;
                    default:
                        if (_controlStatus == ControlStatus.AddEquipment)
                        {
                            StopAddEquipment();
                        }
                        else if (_controlStatus == ControlStatus.AddConnection)
                        {
                            CloseLinkingTool();
                        }
                        break;
                }

                _controlStatus = value;
            }
        }

        /// <summary>
        /// Kept so that AttemptAnotherConnection can restart linking with the same factory while
        /// Shift is held.
        /// </summary>
        private ICreateNetworkItem? CurrentLinkingFactory { get; set; }

        /// <summary>
        /// Uses the document point that OnMouseClick computed for the last click.
        /// </summary>
        public void SetNodeBaseLocationOnLastClickedPoint(NodeBase node)
        {
            SetNodeBaseLocation(node, LastMouseClickedPosition);
        }

        /// <summary>
        /// A NaN coordinate leaves the node untouched, and so does a point already almost equal to
        /// its location, which avoids empty transactions. Otherwise the move and the visibility
        /// change are committed as one "layout" transaction.
        /// </summary>
        public void SetNodeBaseLocation(NodeBase node, System.Windows.Point pt)
        {
            if (Double.IsNaN(pt.X) || Double.IsNaN(pt.Y))
            {
                return;
            }

            if (!(pt.X.AlmostEqual(node.Location.X) && pt.Y.AlmostEqual(node.Location.Y)))
            {
                Document!.StartTransaction();

                node.Location = new PointF((float)pt.X, (float)pt.Y);
                // Nodes hidden by UpdateNodeLocationFromModel become visible again once they
                // receive a real location.
                if (!node.Visible)
                {
                    node.Visible = true;
                }

                Document!.FinishTransaction("layout");
            }
        }

        public NodalPointCallout AddNodalPoint(NodeBase node, DurableId nodalPointDroid, string label, bool directlyUnder)
        {
            return node.AddNodalPoint(nodalPointDroid, label, directlyUnder);
        }

        public void UpdateNodalPointText(NodalPointCallout canvasNodalPoint, string label)
        {
            canvasNodalPoint.UpdateNodalPointText(label);
        }

        /// <summary>
        /// Raises SelectionChangedEvent after the base select-all, so subscribers see the new
        /// selection.
        /// </summary>
        public override void SelectAll()
        {
            base.SelectAll();
            OnSelectionUpdated();
        }

        /// <summary>
        /// Keeps the document point under window point p fixed while zooming. Example: DocScale 1,
        /// DocPosition (0,0), p maps to (100,50), newscale 2: ratio 2, so x = 100 − 100/2 = 50 and
        /// y = 50 − 50/2 = 25, and the point stays 100 pixels from the left edge.
        /// </summary>
        public virtual void RescaleWithOffset(float newscale, Point p)
        {
            if (newscale >= MinimumZoom && newscale <= MaximumZoom)
            {
                PointF docPoint = WindowToDoc(p);
                float ratio = newscale / DocScale;
                float x = docPoint.X - (docPoint.X - DocPosition.X) / ratio;
                float y = docPoint.Y - (docPoint.Y - DocPosition.Y) / ratio;
                DocScale = newscale;
                DocPosition = new PointF(x, y);
            }
        }

        /// <summary>
        /// Leaves insert mode first, then installs a modal, auto-scrolling zooming tool with the
        /// zoom-area cursor.
        /// </summary>
        public void ZoomRegion()
        {
            ActiveExternalInsertItem = null;
            ZoomingTool zoomingTool = new(this);
            zoomingTool.Modal = true;
            zoomingTool.AutoScrolling = true;
            Tool = zoomingTool;
            Cursor = LogicalNetworkView.ZoomArea;
        }

        /// <summary>
        /// Divides by 0.9 and rounds to two decimals, so 1.0 becomes 1.11. From 9.5 the result
        /// 10.56 exceeds MaximumZoom and nothing happens.
        /// </summary>
        public virtual void ZoomIn()
        {
            float newScale = (float)(Math.Round(DocScale / 0.9f * 100f) / 100d);
            if (newScale >= MinimumZoom && newScale <= MaximumZoom)
            {
                RescaleWithCenter(newScale, DocExtentCenter);
            }
        }

        /// <summary>
        /// Multiplies by 0.9 without rounding (the ×100/100 cancels out), so ZoomIn then ZoomOut
        /// from 1.0 gives 0.999 rather than 1.0; below 0.0556 the result drops under MinimumZoom
        /// and is ignored.
        /// </summary>
        public void ZoomOut()
        {
            float newScale = DocScale * 0.9f * 100f / 100f;
            if (newScale >= MinimumZoom && newScale <= MaximumZoom)
            {
                RescaleWithCenter(newScale, DocExtentCenter);
            }
        }

        /// <summary>
        /// Empty hook for derived canvases that rearrange their nodes.
        /// </summary>
        public virtual void RecalcLayout()
        {
        }

        /// <summary>
        /// NaN bounds from ComputeBounds leave the view unchanged; otherwise the document bounds
        /// are shrunk to the content before RescaleToFit, all inside one view transaction.
        /// </summary>
        public void ZoomToFit()
        {
            RectangleF bounds = Document!.ComputeBounds();
            if (float.IsNaN(bounds.X) || float.IsNaN(bounds.Y) || float.IsNaN(bounds.Width) || float.IsNaN(bounds.Height))
            {
                return;
            }

            StartTransaction();
            Document.Bounds = bounds;
            RescaleToFit();
            FinishTransaction("zoom to fit resizing document");
        }

        /// <summary>
        /// Linear map from the control's display rectangle onto DocExtent. Example: display x
        /// 0..800, DocExtent x 100 with width 400: window x 200 gives 200 × 0.5 + 100 = 200.
        /// </summary>
        public PointF WindowToDoc(Point w)
        {
            Rectangle displayRectangle = DisplayRectangle;
            RectangleF docExtent = DocExtent;
            float x = (w.X - displayRectangle.X) * (docExtent.Width / displayRectangle.Width) + docExtent.X;
            float y = (w.Y - displayRectangle.Y) * (docExtent.Height / displayRectangle.Height) + docExtent.Y;
            return new PointF(x, y);
        }

        /// <summary>
        /// The factory is stored first, the status change then stops insert mode, which resets the
        /// tool to default, and only after that is the linking tool installed, so it is not
        /// replaced by that reset.
        /// </summary>
        public void StartConnection(ICreateNetworkItem networkItemFactory)
        {
            CurrentLinkingFactory = networkItemFactory;
            ControlCurrentStatus = ControlStatus.AddConnection;

            Tool = new LinkingTool(this, networkItemFactory);
        }
        /// <summary>
        /// Removes the current link tool and sets the default toot as the current tool. 
        /// </summary>
        public void CloseLinkingTool()
        {
            // Ends with AttemptAnotherConnection, so with Shift held a new connection starts right
            // away using the same factory.
            Cursor = Cursors.Default;
            CursorName = @"default";
            Tool = DefaultTool!;
            AttemptAnotherConnection();
        }

        /// <summary>
        /// Hides the link ports rendering.
        /// </summary>
        public void HideConnectionPorts()
        {
            // Covers every NodeBase in the document, not only the nodes at either end of the
            // current link.
            foreach (NodeBase? node in Document!.OfType<NodeBase>())
            {
                node.ClearPortsHighlighting();
            }
        }

        /// <summary>
        /// We override this function to allow us to move all selected
        /// nodes but not the links.
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="offset"></param>
        /// <param name="grid"></param>
        public override void MoveSelection(GoSelection selection, SizeF offset, bool grid)
        {
            // Only non-link objects are shifted, each by the same offset; links are not moved
            // directly, and the grid argument has no effect here.
            SuspendLayout();

            foreach (var selObj in selection.Where(i => i is not LinkBase))
            {
                selObj.Position += offset;
            }

            ResumeLayout();
        }

        public void UpdateImage()
        {
            // Raises DocScaleChanged even though the scale is unchanged, as a signal for
            // subscribers to redraw images.
            OnDocScaleChanged(EventArgs.Empty);
        }

        internal void OnDiagramPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Each of the three checks runs on its own, so one Escape can leave insert mode, clear
            // the clipboard and clear the selection together, and marks the key handled if any of
            // them acted.
            if (e.Key == Key.Escape)
            {
                if (ActiveExternalInsertItem != null)
                {
                    ActiveExternalInsertItem = null;
                    e.Handled = true;
                }

                if (_clipboardService.GetData().Any())
                {
                    _clipboardService.Clear();
                    e.Handled = true;
                }

                if (Selection.Any())
                {
                    Selection.Clear();
                    OnSelectionUpdated();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The override flag is worked out for the single item; Connect and CanCompleteConnection
        /// apply it when either end qualifies.
        /// </summary>
        internal bool CanStartConnection(DurableId itemId, ModelItemPort modelItemPort)
        {
            var singleBranchOverride = GetSingleBranchOverride(itemId);
            return _presentationService.CanStartConnection(itemId, modelItemPort, IsNetworkCanvas || singleBranchOverride);
        }

        internal void Connect(ModelItemType modelItemType, DurableId startItemId, ModelItemPort startPort, DurableId endItemId, ModelItemPort endPort, out DurableId? linkCreated)
        {
            var singleBranchOverride = GetSingleBranchOverride(startItemId) || GetSingleBranchOverride(endItemId);

            _presentationService.Connect(modelItemType, startItemId, startPort, endItemId, endPort, IsNetworkCanvas || singleBranchOverride, out linkCreated);
        }

        internal bool CanCompleteConnection(DurableId startItemId, ModelItemPort startPort, DurableId endItemId, ModelItemPort endPort)
        {
            var singleBranchOverride = GetSingleBranchOverride(startItemId) || GetSingleBranchOverride(endItemId);

            return _presentationService.CanCompleteConnection(startItemId, startPort, endItemId, endPort, IsNetworkCanvas || singleBranchOverride);
        }

        internal bool Disconnect(DurableId fromItemId, DurableId toItemId)
        {
            return _presentationService.Disconnect(fromItemId, toItemId);
        }

        /// <summary>
        /// Sends every id to the presentation service in one call with its flag set to true.
        /// </summary>
        internal void Delete(params DurableId[] itemIds)
        {
            _presentationService.Delete(itemIds, true);
        }

        /// <summary>
        /// Example: DocScale 4 gives a factor of 0.25, so with IconSize 1.2 a value of 6 becomes
        /// 0.25 × 6 × 1.2 = 1.8 document units.
        /// </summary>
        internal float ComputeDynamicResizeValue(float value)
        {
            return _dynamicResizeFactor * value * IconSize;
        }

        /// <summary>
        /// Builds the container and context menu only on the first call; later calls just resume
        /// layout. It must run before any right-click, because OnMouseUp writes into
        /// contextMenuStripNode.
        /// </summary>
        internal void SetupContextMenu()
        {
            if (components == null)
            {
                components = new System.ComponentModel.Container();
                contextMenuStripNode = new ContextMenuStrip(components);
                contextMenuStripNode.RenderMode = ToolStripRenderMode.Professional;
                contextMenuStripNode.Renderer = new CustomToolStripRenderer(new ProfessionalColorTable());
                contextMenuStripNode.Font = SystemFonts.CaptionFont;
            }
            this.contextMenuStripNode.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Maps the factory's model item type to a node class for the preview; any type not listed
        /// leaves the element null and insert mode is not entered.
        /// </summary>
        internal void HandleNodeInsertion(ICreateNetworkItem networkItemFactory)
        {
            ModelItemType modelItemType = networkItemFactory.ModelItemType;
            ExternalClickedElement? clickedElement = null;

            // Note: We only need body, since the rest are required to enfore specific dataitem
            switch (modelItemType)
            {
                case ModelItemType.Compressor:
                    clickedElement = ExternalClickedElement.BuildElement<CompressorNode>();
                    break;
                case ModelItemType.Choke:
                    clickedElement = ExternalClickedElement.BuildElement<ChokeNode>();
                    break;
                case ModelItemType.Expander:
                    clickedElement = ExternalClickedElement.BuildElement<ExpanderNode>();
                    break;
                case ModelItemType.GenericEquipment:
                    clickedElement = ExternalClickedElement.BuildElement<GenericEquipmentNode>();
                    break;
                case ModelItemType.UserEquipment:
                    clickedElement = ExternalClickedElement.BuildElement<UserEquipmentNode>();
                    break;
                case ModelItemType.HeatExchanger:
                    clickedElement = ExternalClickedElement.BuildElement<HeatExchangerNode>();
                    break;
                case ModelItemType.InjectionPoint:
                    clickedElement = ExternalClickedElement.BuildElement<InjectionPointNode>();
                    break;
                case ModelItemType.Junction:
                    clickedElement = ExternalClickedElement.BuildElement<JunctionNode>();
                    break;
                case ModelItemType.MultiphaseBooster:
                    clickedElement = ExternalClickedElement.BuildElement<MultiphaseBoosterNode>();
                    break;
                case ModelItemType.MultiplierAdder:
                    clickedElement = ExternalClickedElement.BuildElement<MultiplierAdderNode>();
                    break;
                case ModelItemType.NodalPoint:
                    clickedElement = ExternalClickedElement.BuildElement<NodalPointCallout>();
                    break;
                case ModelItemType.Pump:
                    clickedElement = ExternalClickedElement.BuildElement<GenericPumpNode>();
                    break;
                case ModelItemType.CheckValve:
                    clickedElement = ExternalClickedElement.BuildElement<CheckValveNode>();
                    break;
                case ModelItemType.SpotReport:
                    clickedElement = ExternalClickedElement.BuildElement<SpotReportNode>();
                    break;
                case ModelItemType.Sink:
                    clickedElement = ExternalClickedElement.BuildElement<SinkNode>();
                    break;
                case ModelItemType.Source:
                    clickedElement = ExternalClickedElement.BuildElement<SourceNode>();
                    break;
                case ModelItemType.ThreePhaseSeparator:
                    clickedElement = ExternalClickedElement.BuildElement<ThreePhaseSeparatorNode>();
                    break;
                case ModelItemType.TwoPhaseSeparator:
                    clickedElement = ExternalClickedElement.BuildElement<TwoPhaseSeparatorNode>();
                    break;
                case ModelItemType.Well:
                    clickedElement = ExternalClickedElement.BuildElement<WellNode>();
                    break;
                case ModelItemType.Keyword:
                    clickedElement = ExternalClickedElement.BuildElement<EngineKeywordsNode>();
                    break;
            }

            if (clickedElement != null)
            {
                // The element is stored under its runtime type and the factory under
                // ICreateNetworkItem; OnMouseClick reads the factory back by that key.
                DataObject dataObject = new(clickedElement.GetType(), clickedElement);
                dataObject.SetData(typeof(ICreateNetworkItem), networkItemFactory);

                ActiveExternalInsertItem = dataObject;
            }
        }

        /// <summary>
        /// A finite saved top-left with a positive scale restores the saved view; otherwise the
        /// view zooms to fit only when non-empty content lies outside the visible area. The
        /// bottomRight argument is not read.
        /// </summary>
        internal void InitVisibleRegion(double viewScale, System.Windows.Point topLeft, System.Windows.Point bottomRight)
        {
            if (IsValidPoint(topLeft) && viewScale > 0)
            {
                DocPosition = new PointF((float)topLeft.X, (float)topLeft.Y);
                DocScale = (float)viewScale;
            }
            else
            {
                var documentArea = (RectangleF)DocExtent;
                // Grows each side of the visible area by one unit, so content sitting right on the
                // edge does not trigger a zoom to fit.
                documentArea.Inflate(1, 1);
                var bounds = ComputeDocumentBounds();
                if (!documentArea.Contains(bounds) && bounds.Width > 0 && bounds.Height > 0)
                {
                    ZoomToFit();
                }
            }
        }

        /// <summary>
        /// Default returns the position unchanged; derived canvases can use AdjustToRealPosition
        /// instead.
        /// </summary>
        internal virtual System.Windows.Point OnAdjustToRealPosition(INetworkLayoutService layoutService, System.Windows.Point position, NodeBase[] currentNodes)
        {
            return position;
        }

        /// <summary>
        /// Writes the node's location to its model item without forcing and without overriding a
        /// GIS location.
        /// </summary>
        internal virtual void UpdateNodeLocationBackToModel(INetworkLayoutService layoutService, NodeBase node, System.Windows.Point point)
        {
            var modelItem = FacadeAccessor.Resolve<ModelItem>(node.Presentation!.DurableId);
            layoutService.SetNodeLocation(modelItem, point, force: false, overrideGis: false);
        }

        /// <summary>
        /// Reads the stored endpoints, replaces each dangling end, meaning a port that has no node,
        /// with that port's current position, and writes both ends back; ends attached to nodes
        /// keep their stored values.
        /// </summary>
        internal virtual void UpdateLinkLocationBackToModel(INetworkLayoutService layoutService, LinkBase link)
        {
            if (link == null || link.Presentation == null)
            {
                return;
            }

            link.LayoutService.GetLinkLocation(FacadeAccessor.Resolve<ModelItem>(link.Presentation!.DurableId),
                                               out var fromPoint, out var toPoint, true);

            if (link.FromPort is NodePortBase linkFromPort && linkFromPort.Node == null)
            {
                fromPoint.X = linkFromPort.Position.X;
                fromPoint.Y = linkFromPort.Position.Y;
            }

            if (link.ToPort is NodePortBase linkToPort && linkToPort.Node == null)
            {
                toPoint.X = linkToPort.Position.X;
                toPoint.Y = linkToPort.Position.Y;
            }

            var modelItem = FacadeAccessor.Resolve<ModelItem>(link.Presentation!.DurableId);
            link.LayoutService.SetLinkLocation(modelItem, fromPoint, toPoint, false);
        }

        /// <summary>
        /// Equipment that has a valid GIS location but no stored layout location is hidden rather
        /// than placed; anything else is moved to its stored top-left through SetNodeBaseLocation.
        /// </summary>
        internal void UpdateNodeLocationFromModel(INetworkLayoutService layoutService, NodeBase node)
        {
            if (layoutService == null || node == null)
            {
                return;
            }

            var equipment = FacadeAccessor.Resolve<Equipment>(node.Presentation!.DurableId);
            if (equipment != null &&
                LayoutUtility.HasValidGISLocationForNode(equipment) &&
                !layoutService.HasLocation(node.Presentation!.DurableId))
            {
                node.Visible = false;
                return;
            }

            var pt =
                layoutService.GetNodeLocation(node.Presentation!.DurableId, PositionType.TopLeft, usingInputValue: true);

            SetNodeBaseLocation(node, pt);
        }

        /// <summary>
        /// Wraps UpdateLink in a "layout" transaction.
        /// </summary>
        internal virtual void UpdateLinkLocationFromModel(INetworkLayoutService layoutService, LinkBase link,
                                                          ConcurrentDictionary<DurableId, NodeBase> currentNodeCache)
        {
            Document!.StartTransaction();
            UpdateLink(link, currentNodeCache);
            Document!.FinishTransaction("layout");
        }

        /// <summary>
        /// Rebuilds the link's ports from its model connections: ends whose node is in the cache
        /// attach to that node's port, and other ends get a free port placed at the stored endpoint
        /// or next to the opposite end.
        /// </summary>
        internal void UpdateLink(LinkBase link, ConcurrentDictionary<DurableId, NodeBase> currentNodesCache)
        {
            // A relink in progress keeps its own ports; model positions are not pushed onto it.
            if (Tool is RelinkingTool)
            {
                return;
            }

            // Stay NaN when the model item cannot be resolved, which marks both free ends as
            // missing below.
            System.Windows.Point fromPoint = new (double.NaN, double.NaN);
            System.Windows.Point toPoint = new (double.NaN, double.NaN);

            var modelItem = FacadeAccessor.Resolve<ModelItem>(link.Presentation!.DurableId);
            if (modelItem != null)
            {
                link.LayoutService.GetLinkLocation(modelItem, out fromPoint, out toPoint, true);
            }

            var connectionCollections = link.Presentation!.GetConnections();

            // FromPort and ToPort are replaced on every pass, so when there are several
            // connections the last one decides the final ports.
            foreach (var connection in connectionCollections)
            {
                NodeBase? fromNode = null;
                var linkFromPort = new NodePortBase(null);

                if (connection.StartItemDroid != null &&
                    currentNodesCache.TryGetValue(connection.StartItemDroid, out fromNode))
                {
                    // A cached node without the requested port also gets a free port, so the end
                    // is handled as unattached.
                    linkFromPort = fromNode.GetNodePort(connection.StartItemPort) ?? new NodePortBase(null);
                }

                NodeBase? toNode = null;
                var linkToPort = new NodePortBase(null);
                if (connection.EndItemDroid != null &&
                    currentNodesCache.TryGetValue(connection.EndItemDroid, out toNode))
                {
                    linkToPort = toNode.GetNodePort(connection.EndItemPort) ?? new NodePortBase(null);
                }

                var missingFromPort = false;
                var missingToPort = false;
                if (linkFromPort.Node == null)
                {
                    if (double.IsNaN(fromPoint.X) || double.IsNaN(fromPoint.Y))
                    {
                        missingFromPort = true;
                    }
                    else
                    {
                        linkFromPort.Position = CalculateStartPortPosition(linkToPort, fromPoint);
                    }
                }

                if (linkToPort.Node == null)
                {
                    if (double.IsNaN(toPoint.X) || double.IsNaN(toPoint.Y))
                    {
                        missingToPort = true;
                    }
                    else
                    {
                        linkToPort.Position = CalculateEndPortPosition(linkFromPort, toPoint);
                    }
                }

                // With no stored points at all, the ends go to (0,0) and (0.1,0.1), which keeps
                // the link from having zero length.
                if (missingFromPort && missingToPort)
                {
                    linkFromPort.Position = new PointF(0, 0);
                    linkToPort.Position = new PointF(.1f, .1f);
                }
                else if (missingFromPort)
                {
                    // Example: a to-port at (200,100) with no stored from-point puts the from-port
                    // at (175,75).
                    linkFromPort.Position = new PointF(linkToPort.Position.X - 25,
                                                       linkToPort.Position.Y - 25);
                }
                else if (missingToPort)
                {
                    linkToPort.Position = new PointF(linkFromPort.Position.X + 25,
                                                     linkFromPort.Position.Y + 25);
                }

                link.FromPort = linkFromPort;
                link.ToPort = linkToPort;

                // Each attached node re-orients its image once the link's ports have been
                // reassigned.
                fromNode?.RotateOrFlipImage();

                toNode?.RotateOrFlipImage();
            }

            link.Invalidate();
        }

        /// <summary>
        /// The base version only refreshes zoom-dependent listeners; overrides also receive the
        /// node and nodal-point caches.
        /// </summary>
        internal virtual void OnIntializiationComplete(DurableId context,
                                                       ConcurrentDictionary<DurableId, NodeBase> currentNodesCache,
                                                       ConcurrentDictionary<DurableId, NodalPointCallout> nodalPointCache)
        {
            // Update the toolbar controls based on the current zoom values.
            OnVisibleRegionUpdated();
        }

        internal void PrintAll()
        {
            // Printing happens only when the dialog is not cancelled; PrintImage then draws the
            // page.
            PrintDocument pd = new()
                               {
                                   DocumentName = Document!.Name
                               };

            var result = PrintShowDialog(pd);
            if (result != DialogResult.Cancel)
            {
                pd.PrintPage += PrintImage;
                pd.Print();
            }
        }

        internal void OnSelectionUpdated()
        {
            SelectionChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Recomputes the resize factor at once instead of waiting for the idle timer.
        /// </summary>
        internal void ForceRedraw()
        {
            RefreshDynamicResizeFactor();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The idle timer is disposed only on explicit disposal, after the base view.
            if (disposing)
            {
                _dynamicResizeRefreshTimer.Dispose();
            }
        }

        /// <summary>
        /// Writes each moved node's location back to its model item; links and other selected
        /// objects are skipped.
        /// </summary>
        protected override void OnSelectionMoved(EventArgs evt)
        {
            // This manual for loop is faster than selection.Foreach(IGoPromoter<bool, GoObject> lambda)
            foreach (GoObject selectionObject in Selection)
            {
                if (selectionObject is NodeBase node)
                {
                    System.Windows.Point point = new (node.Location.X, node.Location.Y);
                    UpdateNodeLocationBackToModel(node.LayoutService, node, point);
                }
            }
        }

        /// <summary>
        /// Default uses the stored point as is; derived canvases can place the port relative to the
        /// opposite port.
        /// </summary>
        protected virtual PointF CalculateStartPortPosition(NodePortBase endPort, System.Windows.Point pt1)
        {
            return new PointF((float)pt1.X, (float)pt1.Y);
        }
        protected virtual PointF CalculateEndPortPosition(NodePortBase startPort, System.Windows.Point pt2)
        {
            return new PointF((float)pt2.X, (float)pt2.Y);
        }

        protected override void OnObjectDoubleClicked(GoObjectEventArgs e)
        {
            // Edits the top-level object, so double-clicking a child of a node edits the node.
            EditItem(e.GoObject.TopLevelObject);
        }
        /// <summary>
        /// Forces landscape, zero margins and a single page; on OK the print scale is set so the
        /// visible extent fits the printable area. Example: swapped area 1100×800 and extent
        /// 2200×1000 give min(0.5, 0.8) = 0.5.
        /// </summary>
        protected override DialogResult PrintShowDialog(PrintDocument pd)
        {
            pd.DefaultPageSettings.Landscape = true;
            pd.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            pd.DefaultPageSettings.PrinterSettings.MaximumPage = 1;
            pd.DefaultPageSettings.PrinterSettings.MinimumPage = 1;

            DialogResult res = base.PrintShowDialog(pd);
            if (res == DialogResult.OK)
            {
                var width = pd.DefaultPageSettings.Landscape ? pd.DefaultPageSettings.PrintableArea.Height : pd.DefaultPageSettings.PrintableArea.Width;
                var height = pd.DefaultPageSettings.Landscape ? pd.DefaultPageSettings.PrintableArea.Width : pd.DefaultPageSettings.PrintableArea.Height;
                var scaleW = width / DocExtent.Width;
                var scaleH = height / DocExtent.Height;

                PrintScale = Math.Min(scaleW, scaleH);
                PrintsViewObjects = true;
            }

            return res;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            _isClickHandled = false;
            base.OnMouseClick(e);

            // Converts the click to document units. Example: DocExtent.X 100, e.X 50, DocScale 2
            // gives x = 125.
            System.Windows.Point point = new(DocExtent.X + e.X / DocScale, DocExtent.Y + e.Y / DocScale);
            LastMouseClickedPosition = point;
            DurableId? newItemId = null;
            if (ActiveExternalInsertItem != null)
            {
                _clickCreateHelper.HandleClick(e, ActiveExternalInsertItem);
                var viewmodel = LogicalNetworkView.DataContext as LogicalNetworkViewModel;
                if (viewmodel != null)
                {
                    // The cast requires the data object to carry an ICreateNetworkItem, as
                    // HandleNodeInsertion sets up.
                    var networkItemFactory = (ICreateNetworkItem)ActiveExternalInsertItem.GetData(typeof(ICreateNetworkItem));
                    DurableId? nodalPointOwner = null;
                    if (networkItemFactory.ModelItemType == ModelItemType.NodalPoint)
                    {
                        // A nodal point is attached to whatever node lies under the click, if any.
                        nodalPointOwner = GetNodalPointOwner(LastMouseClickedPosition);
                        point = LastMouseClickedPosition;
                    }
                    newItemId = LogicalNetworkView.Create(networkItemFactory, point, nodalPointOwner);
                    _isClickHandled = true;
                }

                // Holding Shift keeps insert mode on for placing more items of the same kind.
                if (!IsShiftKeyPressed)
                {
                    // If shift is not pressed we can stop adding equipment after the 1st item
                    StopAddEquipment();
                    // The status is still AddEquipment at this point, so the setter's default
                    // branch runs StopAddEquipment a second time before settling on Undefine.
                    ControlCurrentStatus = ControlStatus.Undefine;
                }

                if (AllowInputContextChange && newItemId != null)
                {
                    var stateService = ServiceDirectory.GetService<IStateService>();
                    var activeContext = stateService.ActiveContext;
                    // The new item becomes the input context unless it already is the active
                    // context.
                    if (activeContext == null || activeContext != newItemId)
                    {
                        stateService.SetInputContext(newItemId, viewmodel);
                    }
                }
            }
        }

        // Override OnKeyUp to handle detection and processing of ctrl events on GoLight map surface
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Checks live modifier state rather than which key was released, so panning ends as
            // soon as Ctrl is no longer held.
            if (!IsCtrlKeyDown)
            {
                HandleCtrlKeyUp();
            }
            base.OnKeyUp(e);
        }
        protected override void OnResize(EventArgs e)
        {
            // Listeners are notified before the base view handles the resize.
            OnVisibleRegionUpdated();

            base.OnResize(e);
        }
        protected override void OnKeyDown(KeyEventArgs evt)
        {
            // Every key pressed with Ctrl is consumed here, so the base view's key handling never
            // receives Ctrl combinations; F4 zooms to fit.
            if (evt.Control)
            {
                HandleCtrlKeyDown();
                evt.Handled = true;
            }
            else if (evt.KeyCode == Keys.F4)
            {
                LogicalNetworkView.ZoomToFitCommand.Execute(null);
            }
            else
            {
                base.OnKeyDown(evt);
            }
        }
        protected override void OnMouseDown(MouseEventArgs evt)
        {
            // Records where the press happened; note that the flag is set for any mouse button.
            base.OnMouseDown(evt);
            IsLeftMouseButtonPressed = true;
            MouseDownPoint = evt.Location;
        }

        protected override void OnMouseMove(MouseEventArgs evt)
        {
            try
            {
                // Exceptions thrown during base mouse-move processing are written to the console
                // instead of propagating.
                base.OnMouseMove(evt);
                CurrentMousePoint = evt.Location;
                if (IsCtrlKeyDown)
                {
                    Cursor = Cursors.Hand;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        protected override void OnMouseUp(MouseEventArgs evt)
        {
            // The click that just created an item ends here, with no selection change and no
            // context menu.
            if (_isClickHandled)
            {
                _isClickHandled = false;
                return;
            }

            GoCollection? lastSelection = null;
            // With Ctrl held (panning), the selection is copied before the base handler can change
            // it and is restored at the end.
            if (LastInput.Control)
            {
                lastSelection = new GoCollection();
                lastSelection.AddRange(Selection);
            }

            IsLeftMouseButtonPressed = false;
            base.OnMouseUp(evt);

            if (evt.Button == MouseButtons.Right)
            {
                // Collects ids of selected nodes, links and nodal point callouts; any other
                // selected objects are left out.
                var selected = new List<DurableId>();
                foreach (var selection in Selection)
                {
                    // ReSharper disable once MergeCastWithTypeCheck -- ARM instructions
                    if (selection is NodeBase)
                    {
                        var node = selection as NodeBase;
                        selected.Add(node.Presentation.DurableId);
                    }
                    // ReSharper disable once MergeCastWithTypeCheck -- ARM instructions
                    else if (selection is LinkBase)
                    {
                        var link = selection as LinkBase;
                        selected.Add(link.Presentation.DurableId);
                    }
                    else if (selection is NodalPointCallout)
                    {
                        var point = selection as NodalPointCallout;
                        selected.Add(point.DurableId);
                    }
                }

                var viewModel = LogicalNetworkView.DataContext as LogicalNetworkViewModel;
                // With nothing selected on a network or advanced view, the menu is built for the
                // view's data source instead.
                if (viewModel != null && !selected.Any() && (viewModel.DataSource is not null && viewModel.IsNetworkOrAdvanced))
                {
                    selected.Add(viewModel.DataSource!.DurableId);
                }

                // The menu is rebuilt from scratch on every right-click from the commands for the
                // collected ids.
                contextMenuStripNode.Items.Clear();
                var objects = _presentationService.GetCommands(selected.ToArray(), this.CommandSpecification);
                foreach (var o in objects)
                {
                    CreateStripItem(o, contextMenuStripNode.Items);
                }

                contextMenuStripNode.Show(this, new Point(evt.X, evt.Y));
            }

            // Shift+left-click while idle toggles the object under the cursor: it is removed if it
            // is already in the input context and added otherwise, and simply added when there is
            // no input context.
            if (evt.Button == MouseButtons.Left &&
                LastInput.Shift && ControlCurrentStatus == ControlStatus.Undefine)
            {
                var goObject = PickObject(selectLinks: true, selectNodes: true, LastInput.DocPoint, partialInclusion: true);
                if (goObject != null)
                {
                    IPresentation? presentation = null;
                    if (goObject is NodeBase node)
                    {
                        presentation = node.Presentation;
                    }
                    else if (goObject is LinkBase link)
                    {
                        presentation = link.Presentation;
                    }

                    if (presentation != null)
                    {
                        var stateService = ServiceDirectory.GetService<IStateService>();
                        IEnumerable<DurableId>? context = stateService.InputContext;
                        if (context != null)
                        {
                            if (stateService.IsInputContext(presentation.DurableId))
                            {
                                Selection.Remove(goObject);
                            }
                            else
                            {
                                Selection.Add(goObject);
                            }
                        }
                        else
                        {
                            Selection.Add(goObject);
                        }
                    }
                }
            }

            if (LastInput.Control)
            {
                Selection.Clear();
                Selection.AddRange(lastSelection);
            }
            else
            {
                OnSelectionUpdated();
            }

            // Mixed selections lose their annotations before the commands re-query.
            FilterAnnotations(Selection);

            // Makes WPF commands re-evaluate CanExecute against the new selection.
            CommandManager.InvalidateRequerySuggested();
        }

        protected virtual void OnInitializeBehavior()
        {
            // Wheel zooming is both the default and the current tool, and panning is placed first
            // among the mouse-down tools so it is tried before the others.
            AllowMove = true;

            var wheelZoomingTool = new WheelZoomingTool(this);
            DefaultTool = wheelZoomingTool;
            Tool = wheelZoomingTool;

            PanningTool = new PanningTool(this);
            MouseDownTools.Insert(0, PanningTool);

            // Dragging and rubber-band selection use the canvas's own tool classes in place of the
            // stock GoView ones.
            ReplaceMouseTool(typeof(GoToolDragging), new DraggingTool(this));
            ReplaceMouseTool(typeof(GoToolRubberBanding), new RubberBandingTool(this));
        }

        private static bool IsValidPoint(System.Windows.Point pt)
        {
            return IsValidCoordinate(pt.X) && IsValidCoordinate(pt.Y);
        }

        private static bool IsValidCoordinate(double value)
        {
            // Rejects both NaN and infinite values, so a saved view containing either is not
            // restored.
            return !Double.IsNaN(value) && !Double.IsInfinity(value);
        }

        /// <summary>
        /// Nodes and links are edited by their presentation id; a nodal point callout is edited
        /// through the matching measurement point of the current workspace's default network, and
        /// nothing happens when the workspace, network or match is missing.
        /// </summary>
        private static void EditItem(GoObject obj)
        {
            if (obj is NodeBase nodeBase)
            {
                Commands.Edit.Execute(nodeBase.Presentation.DurableId);
            }
            else if (obj is LinkBase link)
            {
                Commands.Edit.Execute(link.Presentation.DurableId);
            }
            else if (obj is NodalPointCallout nodalPointCallout)
            {
                var currentWorkspaceModel = DataHelper.GetCurrentWorkspaceModel();
                if (currentWorkspaceModel != null)
                {
                    var network = currentWorkspaceModel.DefaultNetwork;
                    if (network != null)
                    {
                        var measurementPoint = network.MeasurementPoints.FirstOrDefault(item => item.DurableId == nodalPointCallout.DurableId);
                        if (measurementPoint != null)
                        {
                            Commands.Edit.Execute(measurementPoint.DurableId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Example: DocScale 2 gives a factor of 0.5, so a 6-unit handle is 3 document units and
        /// still 6 pixels on screen; at scale 1 or below the factor stays 1.
        /// </summary>
        private void RefreshDynamicResizeFactor()
        {
            using var _ = UI.Utilities.NewWaitCursorScope();

            _dynamicResizeFactor = DocScale > 1 ? 1 / DocScale : 1;
            try
            {
                // Updates are suspended while the handle sizes change, and the finally block turns
                // them back on even if a listener throws.
                Document!.SuspendsUpdates = true;

                var value = ComputeDynamicResizeValue(6);
                ResizeHandleWidth = value;
                ResizeHandleHeight = value;
                ResizeHandlePenWidth = ComputeDynamicResizeValue(1);
                BoundingHandlePenWidth = ComputeDynamicResizeValue(3);
                OnDocScaleChanged(EventArgs.Empty);
                OnVisibleRegionUpdated();
            }
            finally
            {
                Document!.SuspendsUpdates = false;
            }
        }
        /// <summary>
        /// Renders only the visible area into a bitmap the size of the control, using the view's
        /// own scale and offset, and draws it on the page at (1,1).
        /// </summary>
        private void PrintImage(object? o, System.Drawing.Printing.PrintPageEventArgs e)
        {
            lock (lockObject)
            {
                Rectangle bounds = DisplayRectangle;
                using (var bitmap = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.PageUnit = GraphicsUnit.Pixel;
                        g.ScaleTransform(DocScale, DocScale);
                        var dp = DocPosition;
                        g.TranslateTransform(-dp.X, -dp.Y);
                        var realBounds = new RectangleF(dp, ConvertViewToDoc(bounds.Size));
                        g.SetClip(realBounds);
                        PaintView(g, realBounds);
                    }

                    e.Graphics.DrawImage(bitmap, new Point(1, 1));
                }
            }
        }

        /// <summary>
        /// True only when the view model is neither network nor advanced, the item is BranchEnd, it
        /// resolves to a Junction, and that junction now has fewer connections than recorded.
        /// Example: 3 recorded and 2 now gives true.
        /// </summary>
        private bool GetSingleBranchOverride(DurableId itemId)
        {
            var vm = LogicalNetworkView.DataContext as LogicalNetworkViewModel;
            if (vm is { IsNetworkOrAdvanced: false } && itemId == BranchEnd)
            {
                var modelItem = FacadeAccessor.Resolve<ModelItem>(itemId);
                if (modelItem is Junction junction)
                {
                    if (junction.GetConnections().Count() < OriginalBranchEndConnectionsCount)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Clearing the insert item already restores the default tool; the status field itself is
        /// not changed here.
        /// </summary>
        private void StopAddEquipment()
        {
            ActiveExternalInsertItem = null;
            Cursor = Cursors.Default;
            CursorName = @"default";
            Tool = DefaultTool;
        }

        /// <summary>
        /// Without an insert item and with Shift held, linking restarts with the same factory;
        /// otherwise the factory is forgotten. Status is written straight to the field, which skips
        /// the setter's teardown.
        /// </summary>
        private void AttemptAnotherConnection()
        {
            if (ActiveExternalInsertItem == null)
            {
                if (IsShiftKeyPressed)
                {
                    Cursor = LogicalNetworkView.CanConnectCursor;
                    StartConnection(CurrentLinkingFactory!);
                }
                else
                {
                    CurrentLinkingFactory = null;
                    _controlStatus = ControlStatus.Undefine;
                }
            }
            else
            {
                CurrentLinkingFactory = null;
            }
        }

        private void HandleCtrlKeyUp()
        {
            // Only leaves panning when panning is the current tool, so other tools survive
            // releasing Ctrl.
            if (Tool == PanningTool)
            {
                Tool = DefaultTool;
            }

            if (Cursor == Cursors.Hand)
            {
                Cursor = Cursors.Default;
            }
        }
        private void HandleCtrlKeyDown()
        {
            // Panning starts only if the button is already down when Ctrl is pressed; otherwise
            // only the cursor changes.
            if (IsLeftMouseButtonPressed)
            {
                Tool = PanningTool;
            }

            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Converts WPF menu items and separators into WinForms strip items; other objects are
        /// skipped.
        /// </summary>
        private void CreateStripItem(object obj, ToolStripItemCollection collection)
        {
            System.Windows.Controls.MenuItem? menuItem;
            ToolStripItem? retValue = null;

            if (obj is System.Windows.Controls.MenuItem item)
            {
                menuItem = item;
                retValue = CreateToolStripMenuItem(menuItem);
            }
            else if (obj is System.Windows.Controls.Separator)
            {
                // Separators are shrunk to a fixed one-pixel height.
                retValue = new CustomToolStripSeparator();
                retValue.AutoSize = false;
                retValue.Height = 1;
            }

            if (retValue != null)
            {
                collection.Add(retValue);
            }
        }

        /// <summary>
        /// Copies gesture text, header, tooltip and icon from the WPF item, keeps it in Tag, and
        /// converts its children recursively into the drop-down.
        /// </summary>
        private ToolStripMenuItem CreateToolStripMenuItem(System.Windows.Controls.MenuItem menuItem)
        {
            CustomToolStripMenuItem retValue = new();
            retValue.ShowShortcutKeys = true;
            retValue.ShortcutKeyDisplayString = menuItem.InputGestureText;
            retValue.Text = menuItem.Header.ToString();
            // Fuchsia pixels in the icon bitmap render as transparent.
            retValue.ImageTransparentColor = Color.Fuchsia;
            if (menuItem.ToolTip != null)
            {
                retValue.ToolTipText = menuItem.ToolTip.ToString();
            }

            var resourceService = ServiceDirectory.GetService<IResourceService>();
            if (resourceService != null)
            {
                if (menuItem.Icon is System.Windows.Controls.Image image)
                {
                    retValue.Image = resourceService.GetBitmap(image.Source as System.Windows.Media.Imaging.BitmapSource);
                }
            }
            retValue.Tag = menuItem;

            // Items without a command get no bridge.
            if (menuItem.Command != null)
            {
                // We need to have a command bridge so that the tool strip can properly bind the command.
                ToolStripMenuItemCommandBridge.CreateInstance(contextMenuStripNode, retValue, menuItem.Command, menuItem.CommandParameter, LogicalNetworkView);
            }

            if (menuItem.Items.Count > 0)
            {
                foreach (var subItem in menuItem.Items)
                {
                    CreateStripItem(subItem, retValue.DropDownItems);
                }
            }

            return retValue;
        }

        private void OnVisibleRegionUpdated()
        {
            VisibleRegionChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        private void OnDocScaleChanged(EventArgs e)
        {
            var docScaleChangedHandler = DocScaleChanged;
            docScaleChangedHandler?.Invoke(this, e);
        }

        /// <summary>
        /// Returns the presentation id of whatever HitTest finds at the point, or null when it
        /// finds nothing or the hit has no presentation.
        /// </summary>
        private DurableId? GetNodalPointOwner(System.Windows.Point position)
        {

            var nodeBase = this.HitTest(new PointF((float)position.X, (float)position.Y));

            if (nodeBase != null && nodeBase.Presentation != null)
            {
                return nodeBase.Presentation.DurableId;
            }

            return null;
        }

        private void FilterAnnotations(IGoCollection collection)
        {
            // Annotations are only removed when both kinds are present, so a selection made only of
            // annotations is kept.
            bool hasOtherItems = collection.Any(x => x is not GoAnnotationObject);
            bool hasAnnotations = collection.Any(x => x is GoAnnotationObject);
            if (hasOtherItems && hasAnnotations)
            {
                // Matches are copied into a list first so the collection is not modified while it
                // is being enumerated.
                var onlyAnnotation = collection.Where(x => x is GoAnnotationObject).ToList();
                // We found that the selection is all over the place, so we are selecting the pure ones, that has no child attached
                foreach (var item in onlyAnnotation)
                {
                    collection.Remove(item);
                }
            }
        }

        /// <summary>
        /// Changes the live Selection, removing annotations from a mixed selection, and returns
        /// that same object.
        /// </summary>
        public GoSelection? GetSelection()
        {
            // This does not ensure avoidance of callout selection, but takes (almost) care of inability to have mutliple selection

            FilterAnnotations(Selection);

            return Selection;
        }

        /// <summary>
        /// Sorting by descending X lets the first match left of the point be the nearest left node
        /// and the last match right of it be the nearest right node. Example: X values 10, 50, 90
        /// around 60 give 50 and 90; a node exactly at the point's X is neither.
        /// </summary>
        public static void GetBoundaryNodes(System.Windows.Point position, IEnumerable<NodeBase> currentNodes,
                                            out NodeBase? leftNode, out NodeBase? rightNode)
        {
            leftNode = null;
            rightNode = null;
            // Find the first 2 nodes that we will use to determine the minimum and max x coordinate.
            var sortedNodes = currentNodes.OrderByDescending(item => item.Location.X).ToArray();
            if (sortedNodes.Any())
            {
                leftNode = sortedNodes.FirstOrDefault(item => item.Location.X < position.X);
                rightNode = sortedNodes.LastOrDefault(item => item.Location.X > position.X);
            }
        }

        /// <summary>
        /// Returns the shift needed to bring a span inside the limits. Example: lower −5 with min 0
        /// gives +5; higher 110 with max 100 gives −10. The lower bound is checked first, so it
        /// wins when both are out of range.
        /// </summary>
        public static float GetNeededOffsetFromMinAndMax(float lowerValue, float higherValue,
                                                          float minAllowed, float maxAllowed)
        {
            if (lowerValue < minAllowed)
            {
                return minAllowed - lowerValue;
            }

            if (higherValue > maxAllowed)
            {
                return maxAllowed - higherValue;
            }

            return 0;
        }

        /// <summary>
        /// Places a new node halfway into the gap after the nearest left node, using positions from
        /// the layout service. Example: a left node at (100,40) with width 30 and no right node
        /// gives pt2.X 190, a half gap of 45 and the result (175,40).
        /// </summary>
        protected static System.Windows.Point AdjustToRealPosition(INetworkLayoutService layoutService,
                                                             System.Windows.Point position, NodeBase[] currentNodes)
        {
            if (layoutService == null)
            {
                return position;
            }

            GetBoundaryNodes(position, currentNodes, out var leftNode, out var rightNode);

            // was the click off to the right
            if (leftNode != null)
            {
                var leftNodePoint = layoutService.GetNodeLocation(leftNode.Presentation!.DurableId, PositionType.TopLeft, true);
                var pt2 = new System.Windows.Point(leftNodePoint.X + 90, leftNodePoint.Y);

                // if we have an ode on the right
                if (rightNode != null)
                {
                    // The gap's end becomes the right node's X minus its width; a gap under 10
                    // units is replaced by a 20-unit one.
                    pt2.X = layoutService.GetNodeLocation(rightNode.Presentation!.DurableId, PositionType.TopLeft, true).X;
                    pt2.X -= rightNode.Width;
                    // if we have very small space

                    if (pt2.X - leftNodePoint.X < 10)
                    {
                        pt2.X = leftNodePoint.X + 20;
                    }
                }

                var xHalfSpace = (pt2.X - leftNodePoint.X) / 2;
                var neededPosition = new System.Windows.Point(leftNodePoint.X + leftNode.Width + xHalfSpace, leftNodePoint.Y);

                return neededPosition;
            }

            return position;
        }

        /// <summary>
        /// Shifts each selected node back inside docExtent. Example: bounds −20..20 within 0..500
        /// give a horizontal offset of +20; other objects are skipped.
        /// </summary>
        protected static void HandleSelectionMoved(GoSelection selection, RectangleF docExtent)
        {
            foreach (GoObject selectionObject in selection)
            {
                if (selectionObject is not NodeBase node)
                {
                    continue;
                }
                var horizontalOffset = GetNeededOffsetFromMinAndMax(node.Bounds.Left, node.Bounds.Right, docExtent.Left, docExtent.Right);
                var verticalOffset = GetNeededOffsetFromMinAndMax(node.Bounds.Top, node.Bounds.Bottom, docExtent.Top, docExtent.Bottom);
                if (!DataHelper.AlmostEqual(horizontalOffset, 0) || !DataHelper.AlmostEqual(verticalOffset, 0))
                {
                    node.Location = new PointF(node.Location.X + horizontalOffset, node.Location.Y + verticalOffset);
                }
            }
        }

        public string? SaveThumbnail()
        {
            // save the thumbnail into a temp folder in order to remove the background grid from in  the bitmap
            string tempFileName = TempRandomFile.GetTempFileName();
            // The grid style is restored in the finally block even when rendering or saving fails;
            // on failure the error is logged and null is returned.
            var gridStyle = GridStyle;
            GridStyle = GoViewGridStyle.None;

            try
            {
                var bmpImage = GetBitmapFromCollection(Document!, this.ComputeDocumentBounds(), true);
                bmpImage.Save(tempFileName, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (Exception e)
            {
                NuLogger.Error(e.Message, LogCategories.Application, e);
                return null;
            }
            finally
            {
                GridStyle = gridStyle;
            }
            return tempFileName;
        }

        /// <summary>
        /// Undefine is the default value and means idle; the other two values mark insert and
        /// connect modes.
        /// </summary>
        private enum ControlStatus : byte
        {
            Undefine,
            AddEquipment,
            AddConnection
        }
    }
}
