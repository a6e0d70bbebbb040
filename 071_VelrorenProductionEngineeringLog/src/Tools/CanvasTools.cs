using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;

namespace Velroren.Production.Engineering.LogicalNetwork.Tools
{
    /// <summary>
    /// The canvas's default tool: starts the mouse tools as the view's tool manager does, and zooms
    /// about the mouse on the wheel.
    /// </summary>
    public class WheelZoomingTool : GoToolManager
    {
        private readonly Canvas _canvas;

        public WheelZoomingTool(Canvas canvas)
            : base(canvas)
        {
            _canvas = canvas;
        }

        /// <summary>One wheel notch up zooms in by a tenth, down zooms out by a tenth, keeping the point under the mouse in place.</summary>
        public override void DoMouseWheel()
        {
            var delta = LastInput.Delta;
            if (delta == 0)
                return;
            var scale = delta > 0 ? _canvas.DocScale / 0.9f : _canvas.DocScale * 0.9f;
            _canvas.RescaleWithOffset(scale, LastInput.ViewPoint);
        }
    }

    /// <summary>Moves the view with the mouse while Control is held.</summary>
    public class PanningTool : GoTool
    {
        private readonly Canvas _canvas;
        private Point _last;

        public PanningTool(Canvas canvas)
            : base(canvas)
        {
            _canvas = canvas;
        }

        public override bool CanStart() => _canvas.IsCtrlKeyDown;

        public override void DoMouseDown()
        {
            _last = LastInput.ViewPoint;
        }

        public override void DoMouseMove()
        {
            if ((LastInput.Buttons & MouseButtons.Left) == 0)
                return;
            var now = LastInput.ViewPoint;
            var position = _canvas.DocPosition;
            _canvas.DocPosition = new PointF(position.X - (now.X - _last.X) / _canvas.DocScale, position.Y - (now.Y - _last.Y) / _canvas.DocScale);
            _last = now;
        }

        public override void DoMouseUp()
        {
            StopTool();
        }
    }

    /// <summary>Zooms the view to the rectangle dragged with the mouse.</summary>
    public class ZoomingTool : GoToolRubberBanding
    {
        private readonly Canvas _canvas;
        private PointF _start;

        public ZoomingTool(Canvas canvas)
            : base(canvas)
        {
            _canvas = canvas;
        }

        public override void DoMouseDown()
        {
            _start = LastInput.DocPoint;
        }

        public override void DoMouseUp()
        {
            var end = LastInput.DocPoint;
            var box = RectangleF.FromLTRB(Math.Min(_start.X, end.X), Math.Min(_start.Y, end.Y), Math.Max(_start.X, end.X), Math.Max(_start.Y, end.Y));
            var display = _canvas.DisplayRectangle;
            if (box.Width > 0 && box.Height > 0 && display.Width > 0 && display.Height > 0)
            {
                var scale = Math.Min(display.Width / box.Width, display.Height / box.Height);
                scale = Math.Max(_canvas.MinimumZoom, Math.Min(_canvas.MaximumZoom, scale));
                _canvas.DocScale = scale;
                _canvas.DocPosition = box.Location;
            }

            _canvas.ResetTool();
        }
    }

    /// <summary>Moves the selected nodes; the links follow them.</summary>
    public class DraggingTool : GoToolDragging
    {
        public DraggingTool(Canvas canvas)
            : base(canvas)
        {
        }
    }

    /// <summary>Selects the nodes and links inside a dragged rectangle.</summary>
    public class RubberBandingTool : GoToolRubberBanding
    {
        public RubberBandingTool(Canvas canvas)
            : base(canvas)
        {
        }
    }

    /// <summary>While an item is being inserted, shows the item's image under the mouse; the canvas creates the item on the click.</summary>
    public class ClickCreateTool : GoTool
    {
        public ClickCreateTool(Canvas canvas)
            : base(canvas)
        {
        }

        public GoImage Prototype { get; set; }

        public override void DoMouseMove()
        {
            if (Prototype != null)
                Prototype.Center = LastInput.DocPoint;
        }
    }
}
