/*
 * Draws a vertical line over each numeric Y axis of a XamDataChart on a transparent canvas placed
 * in the chart's parent panel. It also applies title and label visibility from the axis view model
 * held in the axis Tag. The constructor wires size, refresh and axis-collection events to
 * OverlayUpdate, each under a lock on the chart. OverlayUpdate walks the chart's visual tree for
 * VerticalAxisLabelPanel instances, splits them into left and right by position, clears the canvas
 * and lets AxisOverlayUpdate draw one line per panel that has a numeric axis. After a refresh, the
 * redraw is skipped when the first panel's bottom-right corner has not moved.
 */
namespace Velroren.Production.Ofm.Charts.ScatterChart.Behaviors
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    using Infragistics.Controls;
    using Infragistics.Controls.Charts;

    using Velroren.Production.Ofm.Charts.Common.ViewModels;

    using AxisLabelSettings = Infragistics.Controls.Charts.AxisLabelSettings;

    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Utilities;

    public class YAxisOverlay
    {
        /// <summary>
        /// Holds the overlay lines and is cleared and refilled on every update; it is not hit-test
        /// visible, so mouse input passes through to the chart.
        /// </summary>
        internal Canvas overlayCanvas;
        /// <summary>
        /// Set while a refresh-triggered update runs, so a refresh raised during that update
        /// returns early instead of nesting a second redraw.
        /// </summary>
        private bool isWaitingForOverlayUpdate;
        /// <summary>
        /// Canvas coordinates of the first panel's bottom-right corner, saved at the last refresh
        /// check; an equal position lets OverlayUpdate skip the redraw.
        /// </summary>
        private double lastLineValueX;

        private double lastLineValueY;

        /// <summary>
        /// Panels found by the last update; null until the first one, so the first refresh never
        /// takes the skip path.
        /// </summary>
        private List<VerticalAxisLabelPanel> vpanels;

        /// <summary>
        /// Initializes a new instance of the <see cref="YAxisOverlay" /> class.
        /// </summary>
        /// <param name="chart">A chart to which draw overlays.</param>
        public YAxisOverlay(XamDataChart chart)
        {
            // The canvas is created even when the chart has no Panel parent, but in that case no
            // events are wired and it is never shown.
            overlayCanvas = new Canvas { Background = Brushes.Transparent, IsHitTestVisible = false };

            if (!(chart?.Parent is Panel content))
            {
                return;
            }

            content.Children.Add(overlayCanvas);

            // Size changes always redraw, since the axis panels move with the chart.
            chart.SizeChanged += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, overlayCanvas, isRefreshed: false);
                }
            };

            chart.RefreshCompleted += (sender, ev) =>
            {
                if (isWaitingForOverlayUpdate)
                {
                    return;
                }

                isWaitingForOverlayUpdate = true;

                lock (chart)
                {
                    OverlayUpdate(chart, overlayCanvas, isRefreshed: true);
                }

                isWaitingForOverlayUpdate = false;
            };

            (chart.Axes as INotifyCollectionChanged).CollectionChanged += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, overlayCanvas, isRefreshed: false);
                }
            };

            // On a reset the chart may sit in a different panel, so the canvas is moved to the
            // chart's current parent before redrawing.
            chart.Axes.CollectionResetting += (sender, ev) =>
            {
                lock (chart)
                {
                    var parent = chart.Parent as Panel;

                    if (!Equals(overlayCanvas.Parent, parent))
                    {
                        (overlayCanvas.Parent as Panel)?.Children.Remove(overlayCanvas);
                        parent?.Children.Add(overlayCanvas);
                    }

                    OverlayUpdate(chart, overlayCanvas, isRefreshed: false);
                }
            };
        }

        /// <summary>
        /// Maps one corner of control into owner coordinates: isRight picks ActualWidth over 0 and
        /// isBottom picks ActualHeight over 0. For example, a 40x300 panel at offset (10,20) with
        /// both flags set gives (50,320).
        /// </summary>
        private Point TransformedCorner(Visual owner, FrameworkElement control, bool isRight, bool isBottom)
        {
            return
                control.TransformToVisual(owner)
                    .Transform(new Point(isRight ? control.ActualWidth : 0, isBottom ? control.ActualHeight : 0));
        }

        /// <summary>
        /// Tests whether the panel's horizontal midpoint lies in the owner's left half by comparing
        /// left plus right X with the width. For an 800-wide chart, a panel from 10 to 50 sums to
        /// 60 and counts as left, while one from 750 to 790 sums to 1540 and counts as right.
        /// </summary>
        private bool ControlIsLeft(FrameworkElement owner, FrameworkElement control)
        {
            var leftCorner = TransformedCorner(owner, control, false, false);
            var rightCorner = TransformedCorner(owner, control, true, false);

            return leftCorner.X + rightCorner.X < owner.ActualWidth;
        }

        /// <summary>
        /// A function for overlay updating of provided canvas based on actual state of a source chart.
        /// </summary>
        /// <param name="chart">A chart to be traced for overlays.</param>
        /// <param name="canvas">A canvas with drawn overlays.</param>
        /// <param name="isRefreshed">Set to true if chart has been refreshed, false otherwise.</param>
        private void OverlayUpdate(XamDataChart chart, Canvas canvas, bool isRefreshed)
        {
            // Only refresh-triggered updates that already have a panel list check for movement;
            // size and axis events always redraw.
            if (isRefreshed && vpanels != null)
            {
                var vpanel = vpanels.FirstOrDefault();
                if (vpanel != null)
                {
                    var transformedCorner = TransformedCorner(chart, vpanel, true, true);
                    // The corner is first mapped into chart coordinates and then into canvas
                    // coordinates, so it is compared in the same space as the saved values.
                    var transformedCornerInCanvas = chart.TransformToVisual(canvas).Transform(transformedCorner);

                    if (MathUtility.IsEqual(transformedCornerInCanvas.X, lastLineValueX)
                        && MathUtility.IsEqual(transformedCornerInCanvas.Y, lastLineValueY))
                    {
                        return;
                    }

                    lastLineValueX = transformedCornerInCanvas.X;
                    lastLineValueY = transformedCornerInCanvas.Y;
                }
            }

            // The panel list is rebuilt on every redraw because axes may have been added, removed
            // or re-templated.
            vpanels =
                VisualDescendants(chart)
                    .OfType<VerticalAxisLabelPanel>()
                    .ToList();

            // Clearing first removes lines for axes that no longer exist.
            canvas.Children.Clear();

            // Where is deferred, so ControlIsLeft runs while AxisOverlayUpdate iterates, using
            // layout values current at that time.
            IEnumerable<VerticalAxisLabelPanel> leftPanels = vpanels.Where(p => ControlIsLeft(chart, p));
            AxisOverlayUpdate(chart, canvas, leftPanels, isLeftPanel: true);

            var rightPanels = vpanels.Where(p => !ControlIsLeft(chart, p));
            AxisOverlayUpdate(chart, canvas, rightPanels, false);
        }

        private void AxisOverlayUpdate(XamDataChart chart, Canvas canvas, IEnumerable<VerticalAxisLabelPanel> panels, bool isLeftPanel)
        {
            foreach (VerticalAxisLabelPanel panel in panels)
            {
                AxisViewModelBase axisViewModel = null;
                // The axis is read by name through ChartHelper; a missing or non-numeric axis
                // gives null, which draws no line and leaves title and labels visible.
                NumericYAxis axis = ChartHelper.GetPropertyValue(panel, "Axis") as NumericYAxis;
                if (axis != null)
                {
                    axisViewModel = axis.Tag as AxisViewModelBase;
                }

                // Counts label text blocks handled so far. Once count reaches the length of a
                // non-empty TextBlocks list, later children skip the label step, though their
                // title check above still runs.
                int count = 0;

                var textBlocks = ChartHelper.GetPropertyValue(panel, "TextBlocks") as List<FrameworkElement>;
                foreach (var child in panel.Children)
                {
                    if (child is TextBlock textBlock && textBlock.DataContext != null)
                    {
                        if (textBlock.DataContext.GetType() == typeof(TitleSettings))
                        {
                            textBlock.TextAlignment = TextAlignment.Center;
                            textBlock.Visibility = axisViewModel == null || axisViewModel.Title.IsVisible
                                                       ? Visibility.Visible
                                                       : Visibility.Collapsed;
                        }

                        if (textBlocks != null && textBlocks.Count > 0 && count >= textBlocks.Count)
                        {
                            continue;
                        }

                        if (textBlock.DataContext.GetType() == typeof(AxisLabelSettings))
                        {
                            textBlock.Visibility = axisViewModel == null || axisViewModel.Label.IsVisible
                                                       ? Visibility.Visible
                                                       : Visibility.Collapsed;
                            count++;
                        }
                    }
                }

                var transform = chart.TransformToVisual(canvas);

                // isLeftPanel selects the panel edge facing the plot: the right edge for left
                // panels and the left edge for right panels. The line then runs from that edge's
                // top to its bottom.
                var origin = transform.Transform(TransformedCorner(chart, panel, isLeftPanel, false));
                var bottomCenter = transform.Transform(TransformedCorner(chart, panel, isLeftPanel, true));

                if (axis != null)
                {
                    var rawAxis = axis.Tag as AxisViewModelBase;
                    // Black is used unless the axis view model asks for a custom color.
                    var brush = Brushes.Black;
                    if ((rawAxis != null) && (!rawAxis.IsDefaultColor))
                    {
                        brush = new SolidColorBrush(rawAxis.CustomColor);
                    }

                    var verticalAxisOverlay = new Line
                                                  {
                                                      X1 = origin.X,
                                                      Y1 = origin.Y,
                                                      X2 = origin.X,
                                                      Y2 = bottomCenter.Y,
                                                      StrokeThickness = 2,
                                                      Stroke = brush
                                                  };

                    canvas.Children.Add(verticalAxisOverlay);
                }
            }
        }

        /// <summary>
        /// Enumerate visual tree.
        /// </summary>
        /// <param name="current">Current visual object.</param>
        /// <returns>Enumerated visual object.</returns>
        public IEnumerable<DependencyObject> VisualDescendants(DependencyObject current)
        {
            // Pre-order and lazy: the node itself comes first, then each child's subtree in
            // child-index order.
            yield return current;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(current); ++i)
            {
                var childVisual = VisualTreeHelper.GetChild(current, i);

                foreach (DependencyObject descendant in VisualDescendants(childVisual))
                {
                    yield return descendant;
                }
            }
        }
    }
}
