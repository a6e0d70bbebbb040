using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// Class that has no drawing object - for handling stand alone clicked indicators  
    /// </summary>
    public class ChartNone : ChartDrawing
    {
        /// <summary>
        /// Always false, so this element is never treated as a shape, even though it takes part in
        /// the drawing framework.
        /// </summary>
        public override bool IsShape
        {
            get { return false; }
        }

        protected override FigureType DrawingType
        {
            get
            {
                return FigureType.None;
            }
        }

        public ChartNone(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info)
            : base(viewModel, figure, info)
        {
        }

        /// <summary>
        /// Begin drawing procedure - nothing to draw for this element
        /// </summary>
        protected internal override void StartDrawing()
        {
        }

        /// <summary>
        /// Mouse down - clears the drag state
        /// </summary>
        /// <param name="mousePoint"></param>
        /// <param name="e">the event</param>
        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            // Resetting on every down, move and up leaves DragStarted false after any mouse event,
            // so this element never stays in a dragging state.
            DragStarted = false;
        }

        /// <summary>
        /// Mouse movement - clears the drag state
        /// </summary>
        /// <param name="mousePoint"></param>
        /// <param name="e"></param>
        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            DragStarted = false;
        }

        /// <summary>
        /// Mouse up - clears the drag state
        /// </summary>
        /// <param name="mousePoint"></param>
        /// <param name="e">of the event</param>
        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            DragStarted = false;
        }

        /// <summary>
        /// Handle a mouse double click - not relevant in this context
        /// </summary>
        /// <param name="mousePoint"></param>
        /// <param name="e">of the event</param>
        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
        }

        /// <summary>
        /// Nothing is rendered, since this element has no visible shape.
        /// </summary>
        public override void RenderChartDrawing()
        {
        }

        /// <summary>
        /// Empty because there is no visual to read from, so the figure keeps the values it was
        /// created with.
        /// </summary>
        public override void UpdateFigureFromDrawing()
        {
        }

        /// <summary>
        /// Empty because there is no visual to copy the figure's values into.
        /// </summary>
        public override void UpdateDrawingFromFigure()
        {
        }
    }
}
