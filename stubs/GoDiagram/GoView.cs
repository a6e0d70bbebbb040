// Stand-in for Northwoods GoDiagram (Windows Forms), which can't be had here: the view control
// and its tools. The view keeps its document, selection, scale, position and current tool, maps
// window points to document points, picks objects and hands mouse input to its tools. It paints
// nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Northwoods.Go
{
    public enum GoViewGridStyle
    {
        None,
        Dot,
        Cross,
        Line,
        HorizontalLine,
        VerticalLine,
    }

    public enum GoViewSnapStyle
    {
        None,
        Jump,
        After,
    }

    public enum GoViewSheetStyle
    {
        None,
        Sheet,
        WholeSheet,
        SheetWidth,
        SheetHeight,
    }

    public enum GoViewScrollBarVisibility
    {
        Hide,
        Show,
        IfNeeded,
    }

    public enum GoPickInRectangleStyle
    {
        Any = 0,
        SelectableOnlyContained = 1,
        SelectableOnlyIntersectsBounds = 2,
        SelectableOnlyIntersects = 3,
    }

    /// <summary>The background grid of a view.</summary>
    public class GoGrid : GoRectangle
    {
        public GoViewGridStyle Style { get; set; }
        public GoViewSnapStyle SnapDrag { get; set; }
        public GoViewSnapStyle SnapResize { get; set; }
        public SizeF CellSize { get; set; } = new SizeF(50, 50);
        public Color LineColor { get; set; } = Color.LightGray;
        public float LineWidth { get; set; } = 1;
    }

    /// <summary>The state of the last mouse or key input, in view and document coordinates.</summary>
    public class GoInputEventArgs : EventArgs
    {
        public Point ViewPoint { get; set; }
        public PointF DocPoint { get; set; }
        public MouseButtons Buttons { get; set; }
        public Keys Modifiers { get; set; }
        public Keys Key { get; set; }
        public int Delta { get; set; }
        public int Clicks { get; set; }
        public bool Shift => (Modifiers & Keys.Shift) == Keys.Shift;
        public bool Control => (Modifiers & Keys.Control) == Keys.Control;
        public bool Alt => (Modifiers & Keys.Alt) == Keys.Alt;
        public bool DoubleClick => Clicks > 1;
    }

    /// <summary>A mode of a view that handles its mouse input.</summary>
    public interface IGoTool
    {
        GoView View { get; set; }
        bool CanStart();
        void Start();
        void Stop();
        void DoMouseDown();
        void DoMouseMove();
        void DoMouseUp();
        void DoMouseWheel();
        void DoMouseHover();
        void DoCancelMouse();
        void DoKeyDown();
    }

    public class GoTool : IGoTool
    {
        public GoTool(GoView view)
        {
            View = view;
        }

        public GoView View { get; set; }

        public GoInputEventArgs LastInput => View.LastInput;

        public GoSelection Selection => View.Selection;

        public GoObject CurrentObject { get; set; }

        public string TransactionResult { get; set; }

        public bool Modal { get; set; }

        public bool AutoScrolling { get; set; }

        public virtual bool CanStart() => true;

        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }

        public virtual void DoMouseDown()
        {
        }

        public virtual void DoMouseMove()
        {
        }

        public virtual void DoMouseUp()
        {
        }

        public virtual void DoMouseWheel()
        {
        }

        public virtual void DoMouseHover()
        {
        }

        public virtual void DoCancelMouse()
        {
            StopTool();
        }

        public virtual void DoKeyDown()
        {
            if (LastInput.Key == Keys.Escape)
                DoCancelMouse();
        }

        public void StartTransaction() => View.StartTransaction();

        /// <summary>Finishes the open transaction with TransactionResult, or aborts it when none was set.</summary>
        public void StopTransaction()
        {
            if (TransactionResult != null)
                View.FinishTransaction(TransactionResult);
            else
                View.Document.AbortTransaction();
            TransactionResult = null;
        }

        /// <summary>Ends this tool: the view goes back to its default tool.</summary>
        public void StopTool()
        {
            if (View.Tool == this)
                View.Tool = null;
        }

        /// <summary>Selects the object under the mouse (Shift and Control add to the selection).</summary>
        public void DoSelect(GoInputEventArgs evt)
        {
            var obj = View.PickObject(true, false, evt.DocPoint, true);
            if (obj == null)
            {
                if (!evt.Shift && !evt.Control)
                    Selection.Clear();
                return;
            }

            obj = obj.SelectionObject;
            if (evt.Control && Selection.Contains(obj))
                Selection.Remove(obj);
            else if (evt.Shift || evt.Control)
                Selection.Add(obj);
            else if (!Selection.Contains(obj))
                Selection.Select(obj);
        }
    }

    /// <summary>The tool that runs when no other tool is active: picks which mouse tool starts.</summary>
    public class GoToolManager : GoTool
    {
        public GoToolManager(GoView view) : base(view)
        {
        }

        public override void DoMouseDown()
        {
            foreach (var tool in View.MouseDownTools.ToList())
            {
                if (tool.CanStart())
                {
                    View.Tool = tool;
                    tool.DoMouseDown();
                    return;
                }
            }
        }

        public override void DoMouseUp()
        {
            DoSelect(LastInput);
        }
    }

    /// <summary>Moves the selection with the mouse.</summary>
    public class GoToolDragging : GoTool
    {
        private PointF _start;

        public GoToolDragging(GoView view) : base(view)
        {
        }

        public override bool CanStart()
        {
            if (!View.AllowMove)
                return false;
            var obj = View.PickObject(true, false, LastInput.DocPoint, true);
            return obj != null && obj.Movable;
        }

        public override void Start()
        {
            var obj = View.PickObject(true, false, LastInput.DocPoint, true)?.SelectionObject;
            if (obj != null && !Selection.Contains(obj))
                Selection.Select(obj);
            _start = LastInput.DocPoint;
            StartTransaction();
        }

        public override void DoMouseDown()
        {
            Start();
        }

        public override void DoMouseUp()
        {
            var p = LastInput.DocPoint;
            View.MoveSelection(Selection, new SizeF(p.X - _start.X, p.Y - _start.Y), false);
            TransactionResult = "Move Selection";
            StopTransaction();
            View.RaiseSelectionMoved();
            StopTool();
        }
    }

    /// <summary>Selects the objects inside a dragged rectangle.</summary>
    public class GoToolRubberBanding : GoTool
    {
        private PointF _start;

        public GoToolRubberBanding(GoView view) : base(view)
        {
        }

        public RectangleF Box { get; set; }

        public override bool CanStart() => View.PickObject(true, false, LastInput.DocPoint, true) == null;

        public override void DoMouseDown()
        {
            _start = LastInput.DocPoint;
        }

        public override void DoMouseUp()
        {
            var p = LastInput.DocPoint;
            Box = RectangleF.FromLTRB(Math.Min(_start.X, p.X), Math.Min(_start.Y, p.Y), Math.Max(_start.X, p.X), Math.Max(_start.Y, p.Y));
            var picked = View.PickObjectsInRectangle(true, false, Box, GoPickInRectangleStyle.SelectableOnlyContained, null, int.MaxValue);
            Selection.Clear();
            foreach (var obj in picked)
                Selection.Add(obj);
            StopTool();
        }
    }

    /// <summary>Draws a new link from a port to a port.</summary>
    public class GoToolLinking : GoTool
    {
        public GoToolLinking(GoView view) : base(view)
        {
        }

        public IGoLink Link { get; set; }

        public IGoPort OriginalStartPort { get; set; }

        public IGoPort OriginalEndPort { get; set; }

        /// <summary>True when the link is drawn (or its end moved) from its start port toward its end.</summary>
        public bool Forwards { get; set; } = true;

        public override void Stop()
        {
            Link = null;
            OriginalStartPort = null;
            OriginalEndPort = null;
        }
    }

    /// <summary>Starts a new link at a port under the mouse.</summary>
    public class GoToolLinkingNew : GoToolLinking
    {
        public GoToolLinkingNew(GoView view) : base(view)
        {
        }

        public override bool CanStart() => View.PickObject(true, false, LastInput.DocPoint, false) is GoPort;
    }

    /// <summary>Moves one end of a selected link to another port.</summary>
    public class GoToolRelinking : GoToolLinking
    {
        public GoToolRelinking(GoView view) : base(view)
        {
        }

        /// <summary>A selected link whose end lies under the mouse can be relinked.</summary>
        public override bool CanStart() => FindLinkEnd(out _, out _);

        /// <summary>Takes the selected link under the mouse; the end nearer the mouse is the one that moves.</summary>
        public override void Start()
        {
            if (!FindLinkEnd(out var link, out var forwards))
                return;
            Link = link;
            Forwards = forwards;
            OriginalStartPort = forwards ? link.FromPort : link.ToPort;
            OriginalEndPort = forwards ? link.ToPort : link.FromPort;
            StartTransaction();
        }

        public override void DoMouseDown()
        {
            Start();
        }

        public override void DoMouseUp()
        {
            StopTool();
        }

        private bool FindLinkEnd(out IGoLink link, out bool forwards)
        {
            link = null;
            forwards = true;
            var p = LastInput.DocPoint;
            foreach (var candidate in Selection.OfType<IGoLink>())
            {
                var from = (candidate.FromPort as GoObject)?.Center;
                var to = (candidate.ToPort as GoObject)?.Center;
                if (to != null && Near(to.Value, p))
                {
                    link = candidate;
                    return true;
                }

                if (from != null && Near(from.Value, p))
                {
                    link = candidate;
                    forwards = false;
                    return true;
                }
            }

            return false;
        }

        private bool Near(PointF a, PointF b) => Math.Abs(a.X - b.X) <= View.PortGravity && Math.Abs(a.Y - b.Y) <= View.PortGravity;
    }

    /// <summary>The Windows Forms control that shows a document.</summary>
    public class GoView : Control
    {
        private GoDocument _document = new GoDocument();
        private IGoTool _tool;
        private float _docScale = 1f;
        private PointF _docPosition;

        /// <summary>The library's licence key as the application sets it; this stand-in only holds it.</summary>
        public static string LicenseKey { get; set; }

        public GoView()
        {
            Selection = new GoSelection(this);
            DefaultTool = new GoToolManager(this);
            MouseDownTools = new List<IGoTool> { new GoToolRelinking(this), new GoToolLinkingNew(this), new GoToolDragging(this), new GoToolRubberBanding(this) };
        }

        public GoDocument Document
        {
            get => _document;
            set => _document = value ?? new GoDocument();
        }

        public GoSelection Selection { get; }

        public IGoTool DefaultTool { get; set; }

        /// <summary>The tool that gets the mouse input; null sets the default tool back.</summary>
        public virtual IGoTool Tool
        {
            get => _tool ?? DefaultTool;
            set
            {
                var old = _tool ?? DefaultTool;
                var now = value ?? DefaultTool;
                if (old == now)
                    return;
                _tool = now;
                old?.Stop();
                now?.Start();
            }
        }

        public IList<IGoTool> MouseDownTools { get; }

        /// <summary>Puts a tool in place of the first mouse tool of the given type.</summary>
        public IGoTool ReplaceMouseTool(Type type, IGoTool tool)
        {
            for (var i = 0; i < MouseDownTools.Count; i++)
            {
                if (type.IsInstanceOfType(MouseDownTools[i]))
                {
                    var old = MouseDownTools[i];
                    if (tool == null)
                        MouseDownTools.RemoveAt(i);
                    else
                        MouseDownTools[i] = tool;
                    return old;
                }
            }

            if (tool != null)
                MouseDownTools.Add(tool);
            return null;
        }

        public GoInputEventArgs LastInput { get; } = new GoInputEventArgs();

        public virtual float DocScale
        {
            get => _docScale;
            set
            {
                if (value > 0)
                    _docScale = value;
            }
        }

        public virtual PointF DocPosition
        {
            get => _docPosition;
            set => _docPosition = value;
        }

        /// <summary>The part of the document the view shows.</summary>
        public RectangleF DocExtent => new RectangleF(DocPosition, ConvertViewToDoc(DisplayRectangle.Size));

        public PointF DocExtentCenter => new PointF(DocExtent.X + DocExtent.Width / 2, DocExtent.Y + DocExtent.Height / 2);

        public SizeF ConvertViewToDoc(Size s) => new SizeF(s.Width / DocScale, s.Height / DocScale);

        public PointF ConvertViewToDoc(Point p) => new PointF(p.X / DocScale + DocPosition.X, p.Y / DocScale + DocPosition.Y);

        public Point ConvertDocToView(PointF p) => new Point((int)Math.Round((p.X - DocPosition.X) * DocScale), (int)Math.Round((p.Y - DocPosition.Y) * DocScale));

        /// <summary>Sets the scale and moves so that the document point stays in the middle of the view.</summary>
        public void RescaleWithCenter(float newscale, PointF docPoint)
        {
            DocScale = newscale;
            var extent = DocExtent;
            DocPosition = new PointF(docPoint.X - extent.Width / 2, docPoint.Y - extent.Height / 2);
        }

        /// <summary>Scales and moves the view so that the whole document shows.</summary>
        public void RescaleToFit()
        {
            var bounds = ComputeDocumentBounds();
            var display = DisplayRectangle;
            if (bounds.Width <= 0 || bounds.Height <= 0 || display.Width <= 0 || display.Height <= 0)
                return;
            DocScale = Math.Min(display.Width / bounds.Width, display.Height / bounds.Height);
            DocPosition = bounds.Location;
        }

        public RectangleF ComputeDocumentBounds() => Document.ComputeBounds();

        public bool StartTransaction() => Document.StartTransaction();

        public bool FinishTransaction(string name) => Document.FinishTransaction(name);

        public GoGrid Grid { get; } = new GoGrid();

        public GoGrid BackgroundGrid => Grid;

        public GoViewGridStyle GridStyle
        {
            get => Grid.Style;
            set => Grid.Style = value;
        }

        public float GridCellSizeWidth
        {
            get => Grid.CellSize.Width;
            set => Grid.CellSize = new SizeF(value, Grid.CellSize.Height);
        }

        public float GridCellSizeHeight
        {
            get => Grid.CellSize.Height;
            set => Grid.CellSize = new SizeF(Grid.CellSize.Width, value);
        }

        public float GridLineWidth
        {
            get => Grid.LineWidth;
            set => Grid.LineWidth = value;
        }

        public Color GridLineColor
        {
            get => Grid.LineColor;
            set => Grid.LineColor = value;
        }

        public GoViewSheetStyle SheetStyle { get; set; }
        public PixelOffsetMode PixelOffsetMode { get; set; }
        public bool DragRoutesRealtime { get; set; }
        public bool DragsRealtime { get; set; }
        public float PortGravity { get; set; } = 100;
        public bool ContextClickSingleSelection { get; set; } = true;
        public Color PrimarySelectionColor { get; set; } = Color.Chartreuse;
        public Color SecondarySelectionColor { get; set; } = Color.Cyan;
        public Color NoFocusSelectionColor { get; set; } = Color.Gainsboro;
        public GoViewScrollBarVisibility ShowHorizontalScrollBar { get; set; }
        public GoViewScrollBarVisibility ShowVerticalScrollBar { get; set; }
        public string CursorName { get; set; } = "default";
        public bool AllowMove { get; set; } = true;
        public bool AllowSelect { get; set; } = true;
        public float ResizeHandleWidth { get; set; } = 6;
        public float ResizeHandleHeight { get; set; } = 6;
        public float ResizeHandlePenWidth { get; set; } = 1;
        public float BoundingHandlePenWidth { get; set; } = 1;
        public float PrintScale { get; set; } = 1;
        public bool PrintsViewObjects { get; set; }

        public virtual PointF PrintDocumentTopLeft => ComputeDocumentBounds().Location;

        /// <summary>The front-most object at the point: links or nodes as asked, selectable ones only when asked.</summary>
        public GoObject PickObject(bool selectLinks, bool selectNodes, PointF p, bool partialInclusion)
        {
            foreach (var layer in Document.Layers.Reverse())
            {
                if (!layer.AllowView)
                    continue;
                foreach (var obj in layer.Reverse())
                {
                    if (!obj.Visible || (obj is IGoLink ? !selectLinks : !selectNodes))
                        continue;
                    var hit = Pick(obj, p, partialInclusion);
                    if (hit != null)
                        return hit;
                }
            }

            return null;
        }

        private static GoObject Pick(GoObject obj, PointF p, bool selectableOnly)
        {
            if (obj is GoGroup group)
            {
                foreach (var child in group.Reverse())
                {
                    if (child.Visible && Pick(child, p, false) != null)
                        return !selectableOnly || obj.Selectable ? obj : null;
                }

                return null;
            }

            return obj.ContainsPoint(p) && (!selectableOnly || obj.Selectable) ? obj : null;
        }

        /// <summary>The top-level objects inside (or touching) the rectangle, up to max of them.</summary>
        public IGoCollection PickObjectsInRectangle(bool doc, bool selectableOnly, RectangleF rect, GoPickInRectangleStyle style, IGoCollection coll, int max)
        {
            coll ??= new GoCollection();
            foreach (var obj in Document)
            {
                if (coll.Count >= max)
                    break;
                if (!obj.Visible || (selectableOnly && !obj.Selectable))
                    continue;
                var inside = style == GoPickInRectangleStyle.SelectableOnlyContained ? obj.ContainedByRectangle(rect) : rect.IntersectsWith(obj.Bounds);
                if (inside)
                    coll.Add(obj);
            }

            return coll;
        }

        public virtual void SelectAll()
        {
            Selection.Clear();
            foreach (var obj in Document.Where(o => o.Selectable && o.Visible))
                Selection.Add(obj);
        }

        /// <summary>Moves the selected objects by the offset.</summary>
        public virtual void MoveSelection(GoSelection selection, SizeF offset, bool grid)
        {
            foreach (var obj in selection.Where(o => o.Movable))
                obj.Position += offset;
        }

        internal void RaiseSelectionMoved() => OnSelectionMoved(EventArgs.Empty);

        public event EventHandler SelectionMoved;

        public event EventHandler<GoObjectEventArgs> ObjectDoubleClicked;

        protected virtual void OnSelectionMoved(EventArgs evt) => SelectionMoved?.Invoke(this, evt);

        protected virtual void OnObjectDoubleClicked(GoObjectEventArgs e) => ObjectDoubleClicked?.Invoke(this, e);

        protected virtual DialogResult PrintShowDialog(PrintDocument pd)
        {
            using (var dialog = new PrintDialog { Document = pd })
                return dialog.ShowDialog(this);
        }

        /// <summary>Paints the objects inside the rectangle (this view paints nothing).</summary>
        public void PaintView(Graphics g, RectangleF clipRect)
        {
        }

        /// <summary>A bitmap of the given objects; blank here, since nothing is drawn.</summary>
        public Bitmap GetBitmapFromCollection(IEnumerable<GoObject> coll, RectangleF bounds, bool paper)
        {
            var width = Math.Max(1, (int)Math.Ceiling(bounds.Width));
            var height = Math.Max(1, (int)Math.Ceiling(bounds.Height));
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(paper ? Color.White : Color.Transparent);
            return bitmap;
        }

        private void UpdateInput(MouseEventArgs e, int clicks)
        {
            LastInput.ViewPoint = e.Location;
            LastInput.DocPoint = ConvertViewToDoc(e.Location);
            LastInput.Buttons = e.Button;
            LastInput.Modifiers = ModifierKeys;
            LastInput.Delta = e.Delta;
            LastInput.Clicks = clicks;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            UpdateInput(e, e.Clicks);
            Tool?.DoMouseDown();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UpdateInput(e, 0);
            Tool?.DoMouseMove();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            UpdateInput(e, e.Clicks);
            Tool?.DoMouseUp();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            UpdateInput(e, 2);
            var obj = PickObject(true, true, LastInput.DocPoint, false);
            if (obj != null && !obj.OnDoubleClick(LastInput, this))
                OnObjectDoubleClicked(new GoObjectEventArgs(obj));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            UpdateInput(e, 0);
            Tool?.DoMouseWheel();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            LastInput.Key = e.KeyCode;
            LastInput.Modifiers = e.Modifiers;
            Tool?.DoKeyDown();
        }
    }
}
