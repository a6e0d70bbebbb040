/*
 * Places and moves a text label on the chart canvas as a WPF TextBox bound to the figure's text.
 * While creating, a single press fixes the one anchor point and commits the figure as created. A
 * later press switches it to editing, and a press after that starts a move that release writes
 * back. RenderChartDrawing first makes sure the text box exists, carries the figure's font and
 * sits on the canvas, then centres it on the anchor using the measured size of the text. Sizing
 * and double-click do nothing for text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Behaviors;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    /// <summary>
    /// A label figure with a single anchor point, kept in MousePoints[0].
    /// </summary>
    public class ChartText : ChartDrawing
    {
        /// <summary>
        /// Set only in GetOrAddTextBox, which creates it the first time and returns the same box on
        /// every later call.
        /// </summary>
        private TextBox editTextBox;

        public override bool IsShape
        {
            get { return true; }
        }

        protected override FigureType DrawingType { get; } = FigureType.Text;

        public ChartText(IDrawingViewModel viewModel, Figure figure, MouseDrawingBehavior info) :
            base(viewModel, figure, info)
        {
        }

        public override void DrawingMouseDown(MouseButtonEventArgs e, Point mousePoint)
        {
            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                    break;

                // One press is enough: the click position becomes the only anchor point and the
                // figure is committed at once, with no drag.
                case FigureStateCreating:
                    var point = mousePoint;
                    MousePoints = new List<Point> { point };

                    DragStarted = false;

                    // UpdateFigureFromDrawing also sets the state to created and makes the
                    // figure's line and shape colours transparent before storing the point.
                    UpdateFigureFromDrawing();
                    Figure.State = FigureStateCreated;

                    RenderChartDrawing();

                    break;
                case FigureStateCreated:
                    Figure.State = FigureStateEditing;
                    RenderChartDrawing();
                    break;

                case FigureStateEditing:
                    if (DragStarted)
                    {
                        return;
                    }

                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();

                    // Text has no size handles, so a press while editing always starts a move.
                    Figure.State = FigureStateMoving;
                    RenderChartDrawing();
                    break;

                case FigureStateSizing:
                    break;

                case FigureStateMoving:
                    if (DragStarted)
                    {
                        return;
                    }

                    DragStarted = true;
                    startPoint = mousePoint;
                    MousePointsToStartPoints();

                    RenderChartDrawing();
                    break;
            }
        }

        public override void DrawingMouseMove(MouseEventArgs e, Point mousePoint)
        {
            // The cursor shows SizeAll only while the left button is held over the text box and
            // reverts to Arrow otherwise; the checks avoid setting a cursor that is already in
            // place.
            if (editTextBox != null && editTextBox.IsMouseOver && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (editTextBox.Cursor != Cursors.SizeAll)
                {
                    editTextBox.Cursor = Cursors.SizeAll;
                }
            }
            else if (editTextBox != null && editTextBox.Cursor != Cursors.Arrow)
            {
                editTextBox.Cursor = Cursors.Arrow;
            }

            if (!DragStarted)
            {
                return;
            }

            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                case FigureStateCreating:
                case FigureStateCreated:
                case FigureStateSizing:
                    break;

                case FigureStateMoving:
                    MoveFigure(e, mousePoint);
                    RenderChartDrawing();
                    break;
            }
        }

        public override void DrawingMouseUp(MouseButtonEventArgs e, Point mousePoint)
        {
            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                case FigureStateCreating:
                case FigureStateCreated:
                case FigureStateSizing:
                    break;

                // Release applies the final pointer position, stores the new anchor and returns
                // the figure to created.
                case FigureStateMoving:
                    MoveFigure(e, mousePoint);
                    DragStarted = false;
                    UpdateFigureFromDrawing();

                    Figure.State = FigureStateCreated;
                    break;
            }

            // Reset after every state, so a release outside a move also ends any pending drag.
            DragStarted = false;
        }

        /// <summary>
        /// A double-click has no effect in any state.
        /// </summary>
        public override void DrawingMouseDoubleClick(MouseButtonEventArgs e, Point mousePoint)
        {
            var state = Figure.State;
            switch (state)
            {
                case FigureStateNone:
                case FigureStateCreating:
                case FigureStateCreated:
                case FigureStateSizing:
                case FigureStateMoving:
                    break;
            }
        }

        public override void RenderChartDrawing()
        {
            StartDrawing();
            DrawText();
        }

        /// <summary>
        /// The figure's line and shape colours are set to transparent, and its state is set to
        /// created, each time the drawing is written back.
        /// </summary>
        public override void UpdateFigureFromDrawing()
        {
            if (Figure != null)
            {
                Figure.State = FigureStateCreated;
                Figure.LineColor = global::System.Windows.Media.Colors.Transparent.ToOfmColor();
                Figure.ShapeColor = global::System.Windows.Media.Colors.Transparent.ToOfmColor();
            }
            MousePointsToOfmPoints();
        }

        /// <summary>
        /// Restores the anchor from the figure and reapplies the figure's font to the text box;
        /// StartDrawing repeats the same font settings on each render.
        /// </summary>
        public override void UpdateDrawingFromFigure()
        {
            OfmPointsToMousePoints();

            var textBox = GetOrAddTextBox();
            textBox.FontFamily = Figure.Font.Name.ToFontFamily();
            textBox.FontSize = Figure.Font.Size;
            textBox.FontWeight = Figure.Font.IsBold ? FontWeights.Bold : FontWeights.Normal;
            textBox.FontStyle = Figure.Font.IsItalic ? FontStyles.Italic : FontStyles.Normal;
        }

        protected internal override void StartDrawing()
        {
            if (ChartBehaviorInfo == null)
            {
                return;
            }

            var textBox = GetOrAddTextBox();
            textBox.FontFamily = Figure.Font.Name.ToFontFamily();
            textBox.FontSize = Figure.Font.Size;
            textBox.FontWeight = Figure.Font.IsBold ? FontWeights.Bold : FontWeights.Normal;
            textBox.FontStyle = Figure.Font.IsItalic ? FontStyles.Italic : FontStyles.Normal;

            if (!ChartBehaviorInfo.DrawingCanvas.Children.Contains(textBox))
            {
                ChartBehaviorInfo.DrawingCanvas.Children.Add(textBox);
            }
        }

        /// <summary>
        /// Centres the box on the anchor by subtracting half the measured text width and height,
        /// the box padding, and a further 2 px on the left. For example, text 80 wide and 20 high
        /// at (200, 100) with padding 1 gives left 200-40-1-2 = 157 and top 100-10-1 = 89. When the
        /// font name yields no font family, both offsets stay 0 and the box's top-left corner sits
        /// near the anchor.
        /// </summary>
        private void DrawText()
        {
            var textOffsetX = 0d;
            var textOffsetY = 0d;

            var fontFamily = Figure.Font.Name.ToFontFamily();
            if (fontFamily != null)
            {
                var emSize = Figure.Font.Size;
                var fontWeight = Figure.Font.IsBold ? FontWeights.Bold : FontWeights.Normal;
                var fontStyle = Figure.Font.IsItalic ? FontStyles.Italic : FontStyles.Normal;
                var textBrush = new SolidColorBrush(Figure.Font.Color.ToColor());

                var typeface = new Typeface(fontFamily, fontStyle, fontWeight, FontStretches.Normal);
                var formattedText = new FormattedText(
                    Figure.Text,
                    CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    typeface,
                    emSize,
                    textBrush);
                textOffsetX = formattedText.Width / 2;
                textOffsetY = formattedText.Height / 2;
            }

            // Relies on StartDrawing having created editTextBox. The tag links the box to its
            // figure and this drawing, with -1 as the index.
            editTextBox.Tag = new ChartDrawingInfo(Figure, this, -1);

            // Without an anchor point the box keeps its earlier canvas position.
            if (MousePoints.Count > 0)
            {
                Canvas.SetLeft(editTextBox, MousePoints[0].X - textOffsetX - editTextBox.Padding.Left - 2);
                Canvas.SetTop(editTextBox, MousePoints[0].Y - textOffsetY - editTextBox.Padding.Top);
            }
            Panel.SetZIndex(editTextBox, 2);

            ChartBehaviorInfo.DrawingCanvas.InvalidateVisual();
        }

        /// <summary>
        /// Creates the text box once, with the figure's font size, weight and style and a minimum
        /// width of 150; the font family is applied later in StartDrawing. Its Text is bound to
        /// Figure.Text. For a TextBox this binding is two-way by default and updates the figure
        /// when the box loses focus.
        /// </summary>
        public virtual TextBox GetOrAddTextBox()
        {
            TextBox textBox;

            if (editTextBox != null)
            {
                textBox = editTextBox;
            }
            else
            {
                textBox = new TextBox
                {
                    FontSize = Figure.Font.Size,
                    FontWeight = Figure.Font.IsBold ? FontWeights.Bold : FontWeights.Normal,
                    FontStyle = Figure.Font.IsItalic ? FontStyles.Italic : FontStyles.Normal,
                    Foreground = Brushes.Black,
                    MinWidth = 150,
                };
                var binding = new Binding("Text") { Source = Figure };
                textBox.SetBinding(TextBox.TextProperty, binding);

                editTextBox = textBox;
            }
            return textBox;
        }
    }
}
