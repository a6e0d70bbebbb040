// Written for this build: the first commit's drawing figures draw on the canvas of this map
// behaviour but no part holds it. Only the members that they use, and the mouse routing that makes
// them draw.
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.Behaviors
{
    /// <summary>
    /// Hands the map's mouse to the figure being drawn (the DrawMode of the map's view model),
    /// which draws on DrawingCanvas, a canvas over the map.
    /// </summary>
    public class MouseDrawingBehavior : Behavior<XamGeographicMap>
    {
        /// <summary>The canvas over the map the figures draw on.</summary>
        public Canvas DrawingCanvas { get; set; }

        public SeriesViewer SeriesViewer => AssociatedObject;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseLeftButtonDown += OnMouseDown;
            AssociatedObject.PreviewMouseMove += OnMouseMove;
            AssociatedObject.PreviewMouseLeftButtonUp += OnMouseUp;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseLeftButtonDown -= OnMouseDown;
            AssociatedObject.PreviewMouseMove -= OnMouseMove;
            AssociatedObject.PreviewMouseLeftButtonUp -= OnMouseUp;
            base.OnDetaching();
        }

        /// <summary>The figure being drawn, given this behaviour's canvas when it has none.</summary>
        private ChartDrawing Drawing
        {
            get
            {
                var drawing = (AssociatedObject?.DataContext as IDrawMode)?.DrawMode;
                if (drawing != null && drawing.ChartBehaviorInfo == null)
                {
                    drawing.ChartBehaviorInfo = this;
                }

                return drawing;
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var drawing = Drawing;
            if (drawing == null)
            {
                return;
            }

            if (e.ClickCount > 1)
            {
                drawing.DrawingMouseDoubleClick(e, e.GetPosition(DrawingCanvas));
            }
            else
            {
                drawing.DrawingMouseDown(e, e.GetPosition(DrawingCanvas));
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Drawing?.DrawingMouseMove(e, e.GetPosition(DrawingCanvas));
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            Drawing?.DrawingMouseUp(e, e.GetPosition(DrawingCanvas));
        }
    }
}
