/*
 * Draws a vertical rule along the plot-facing edge of each visible numeric Y axis label panel of a
 * XamDataChart, on a transparent canvas added to the chart's parent Panel. The attached IsEnabled
 * property creates one overlay per chart the first time it becomes true and afterwards only shows
 * or hides its canvas. The overlay subscribes to refresh, size and axis collection events when
 * constructed. Each event clears and redraws the canvas, moving it first if the chart's parent
 * changed. Label panels are cached between refreshes and re-scanned from the visual tree on size
 * or axis changes.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
    public class MultiYAxisOverlayBehavior : DependencyObject
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(MultiYAxisOverlayBehavior),
                new PropertyMetadata(false, IsEnabledChangedCallBack));

        private static readonly DependencyProperty OverlayProperty =
            DependencyProperty.RegisterAttached("Overlay", typeof(YAxisOverlay), typeof(MultiYAxisOverlayBehavior),
                new PropertyMetadata(null));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        private static void IsEnabledChangedCallBack(DependencyObject chart, DependencyPropertyChangedEventArgs et)
        {
            if (chart is XamDataChart c)
            {
                var enabled = (bool)et.NewValue;
                var overlay = c.GetValue(OverlayProperty) as YAxisOverlay;
                if (overlay == null && enabled)
                {
                    overlay = new YAxisOverlay(c);
                    c.SetValue(OverlayProperty, overlay);
                }
                if (overlay != null)
                    overlay.OverlayCanvas.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    internal class YAxisOverlay
    {
        internal Canvas OverlayCanvas;
        /// <summary>
        /// Set for the duration of a RefreshCompleted redraw, so a refresh raised while drawing is
        /// ignored instead of nested.
        /// </summary>
        bool isWaitingForOverlayUpdate;
        /// <summary>
        /// Cached Y axis label panels; RefreshCompleted reuses them, while size and axis changes
        /// re-scan the visual tree.
        /// </summary>
        List<VerticalAxisLabelPanel> vPanels = new List<VerticalAxisLabelPanel>();

        public YAxisOverlay(XamDataChart chart)
        {

            OverlayCanvas = new Canvas
            {
                Background = Brushes.Transparent,
                IsHitTestVisible = false //This is needed so we can respond to mouse events from the chart
            };

            // Without a parent Panel the canvas is never placed and no handlers are attached, so
            // the overlay draws nothing.
            if (chart?.Parent is not Panel chartParentPanel)
                return;

            chartParentPanel.Children.Add(OverlayCanvas);

            //This is a bit much, but they don't expose the repaint event
            chart.RefreshCompleted += (sender, ev) =>
            {
                if (isWaitingForOverlayUpdate) return;
                isWaitingForOverlayUpdate = true;
                lock (chart)
                {
                    // Passing false reuses the cached panel list, so a refresh does not walk the
                    // visual tree.
                    OverlayUpdate(chart, OverlayCanvas, false);
                }
                isWaitingForOverlayUpdate = false;
            }; ;
            chart.SizeChanged += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, OverlayCanvas, true);
                }
            };

            chart.Axes.CollectionChanged += (sender, ev) =>
            {

                lock (chart)
                {
                    OverlayUpdate(chart, OverlayCanvas, true);
                }
            };
            chart.Axes.CollectionResetting += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, OverlayCanvas, true);
                }
            };
        }

        private Point TransformedCorner(Visual owner, FrameworkElement control, bool isRight, bool isBottom)
        {
            return control.TransformToVisual(owner).Transform(
                new Point(
                    isRight ? control.ActualWidth : 0,
                    isBottom ? control.ActualHeight : 0
                ));
        }

        /// <summary>
        /// A panel counts as left when its horizontal midpoint is left of the chart's centre: with
        /// the chart 800 wide, a panel from x 10 to 60 gives 70 &lt; 800 and is left, while one
        /// from 740 to 790 gives 1530 and is right.
        /// </summary>
        bool ControlIsLeft(FrameworkElement owner, FrameworkElement control)
        {
            var corner0 = TransformedCorner(owner, control, false, false);
            var corner1 = TransformedCorner(owner, control, true, false);
            return corner0.X + corner1.X < owner.ActualWidth;
        }

        private void OverlayUpdate(XamDataChart chart, Canvas canvas, bool clearDescendants)
        {
            var chartParent = chart.Parent as Panel;
            // Keeps the canvas in the same Panel as the chart; if the chart moved, the canvas
            // leaves its old parent and joins the new one.
            if (!Equals(OverlayCanvas.Parent, chartParent))
            {
                (OverlayCanvas.Parent as Panel)?.Children.Remove(OverlayCanvas);
                chartParent?.Children.Add(OverlayCanvas);
            }



            canvas.Children.Clear();

            if (clearDescendants || vPanels == null)
            {
                vPanels = VisualDescendants(chart).OfType<VerticalAxisLabelPanel>().ToList();
            }

            // The side decides which edge gets the line: left panels use their right edge and
            // right panels their left edge, the edges facing the plot.
            var leftPanels = vPanels.Where(p => ControlIsLeft(chart, p));
            AxisOverlayUpdate(chart, canvas, leftPanels, true);

            var rightPanels = vPanels.Where(p => !ControlIsLeft(chart, p));
            AxisOverlayUpdate(chart, canvas, rightPanels, false);
        }

        private void AxisOverlayUpdate(XamDataChart chart, Canvas canvas, IEnumerable<VerticalAxisLabelPanel> panels,
            bool isLeftPanel)
        {
            // These are (0, 0) and (ActualWidth, ActualHeight) of the chart, so a line is kept
            // only when its x lies between 0 and the chart's width.
            var chartCorner0 = TransformedCorner(chart, chart, false, false);
            var chartCorner1 = TransformedCorner(chart, chart, true, true);


            foreach (var panel in panels)
            {
                var yAxis = ChartHelper.GetPropertyValue(panel, "Axis") as NumericYAxis;
                if (yAxis == null)
                {
                    return;
                }

                foreach (var child in panel.Children)
                {
                    // A child may be a TextBlock or an element containing one, so the first
                    // TextBlock inside is searched for.
                    var text = child as TextBlock ?? WPFUtility.FindVisualChild<TextBlock>(child as UIElement);
                    if ((text != null) && (text.DataContext?.GetType() == typeof(TitleSettings)))
                    {
                        text.TextAlignment = TextAlignment.Center;
                    }
                }

                // Only Hidden axes are skipped, and the title alignment above is still applied to
                // them.
                if (yAxis.Visibility == Visibility.Hidden)
                {
                    continue;
                }

                var offCanvTransform = chart.TransformToVisual(canvas);

                var corner0 = offCanvTransform.Transform(TransformedCorner(chart, panel, isLeftPanel, false));
                var corner1 = offCanvTransform.Transform(TransformedCorner(chart, panel, isLeftPanel, true));
                
                var lineX = corner0.X;

                if ((lineX < chartCorner0.X) || (lineX > chartCorner1.X))
                    continue;

                // The line runs from the top to the bottom of the panel at the chosen edge.
                var line = new Line
                {
                    X1 = lineX,
                    Y1 = corner0.Y,
                    X2 = lineX,
                    Y2 = corner1.Y,
                    StrokeThickness = 2,
                    Stroke = yAxis.GetLabelBrush(Colors.Black)
                };

                canvas.Children.Add(line);
            }
        }

        /// <summary>
        /// Yields current first, then each descendant depth-first in child order.
        /// </summary>
        public IEnumerable<DependencyObject> VisualDescendants(DependencyObject current)
        {
            yield return current;
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++)
            {
                var child = VisualTreeHelper.GetChild(current, i);
                foreach (var descendant in VisualDescendants(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
