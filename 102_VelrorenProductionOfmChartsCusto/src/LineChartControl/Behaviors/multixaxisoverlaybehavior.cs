/*
 * Draws a colored horizontal rule along the top of each numeric X axis label panel of a
 * XamDataChart, on a transparent canvas placed over the chart as a sibling in the chart's parent
 * Panel. Setting the attached IsEnabled property creates one overlay per chart and afterwards only
 * shows or hides its canvas. The overlay waits until the chart's DataContext is a multi-chart view
 * model. It then hooks refresh, size and axis collection events, each of which clears the canvas
 * and redraws it from the current label panels. While redrawing it also sets title and label
 * visibility from each axis view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;


namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
    public class MultiXAxisOverlayBehavior : DependencyObject
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(MultiXAxisOverlayBehavior),
                new PropertyMetadata(false, IsEnabledChangedCallBack));

        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Private per-chart store for the overlay, so the same instance and canvas are reused each
        /// time IsEnabled toggles.
        /// </summary>
        private static readonly DependencyProperty OverlayProperty =
            DependencyProperty.RegisterAttached("Overlay", typeof(MultiXAxisOverlay), typeof(MultiXAxisOverlayBehavior),
                new PropertyMetadata(null));

        /// <summary>
        /// One overlay is created per chart when first enabled; later changes show or hide it.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject chart, DependencyPropertyChangedEventArgs et)
        {
            if (chart is XamDataChart c)
            {
                var enabled = (bool)et.NewValue;
                var overlay = c.GetValue(OverlayProperty) as MultiXAxisOverlay;
                if (overlay == null && enabled)
                {
                    overlay = new MultiXAxisOverlay(c);
                    c.SetValue(OverlayProperty, overlay);
                }
                if (overlay?.OverlayCanvas != null)
                    overlay.OverlayCanvas.Visibility = enabled ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    internal class MultiXAxisOverlay
    {
        internal Canvas OverlayCanvas;

        public MultiXAxisOverlay(XamDataChart chart)
        {
            if (chart == null) return;

            OverlayCanvas = new Canvas
            {
                Background = Brushes.Transparent,
                IsHitTestVisible = false //This is needed so we can responde to mouse events from the chart
            };

            // Setup needs the multi-chart view model, so until the DataContext is one the canvas
            // exists but is not placed, and the overlay only listens for DataContext changes.
            if (chart.DataContext is not IMultiChartViewModel)
            {
                chart.DataContextChanged += ChartOnDataContextChanged;
                return;
            }

            SetupAxisOverlay(chart);
        }

        private void ChartOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var chart = sender as XamDataChart;
            if (chart?.DataContext is not IMultiChartViewModel)
                return;
            // Unsubscribing first means setup and its event subscriptions run once, even if the
            // DataContext changes again later.
            chart.DataContextChanged -= ChartOnDataContextChanged;
            // Setup is queued on the dispatcher instead of running inside the DataContext change
            // notification.
            chart.Dispatcher?.BeginInvoke(new Action(
                () =>
                {

                    SetupAxisOverlay(chart);
                }));

        }

        private void SetupAxisOverlay(XamDataChart chart)
        {
            // The canvas covers the chart by being added to the chart's parent Panel; if the
            // parent is not a Panel, nothing is placed and no redraw handlers are attached.
            if (chart?.Parent is not Panel chartParentPanel)
                return;

            lock (chart)
            {
                chartParentPanel.Children.Add(OverlayCanvas);
            }

            //This is a bit much, but they don't expose the repaint event
            chart.RefreshCompleted += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, OverlayCanvas);
                }
            };
            chart.SizeChanged += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, OverlayCanvas);
                }
            };
            chart.Axes.CollectionChanged += (sender, ev) =>
            {
                lock (chart)
                {
                    OverlayUpdate(chart, OverlayCanvas);
                }
            };
            // On a reset the canvas is moved to the chart's current parent Panel when the two
            // differ, then redrawn.
            chart.Axes.CollectionResetting += (sender, ev) =>
            {
                lock (chart)
                {
                    var chartParent = chart.Parent as Panel;
                    if (!Equals(OverlayCanvas.Parent, chartParent))
                    {
                        (OverlayCanvas.Parent as Panel)?.Children.Remove(OverlayCanvas);
                        chartParent?.Children.Add(OverlayCanvas);
                    }

                    OverlayUpdate(chart, OverlayCanvas);
                }
            };
        }

        /// <summary>
        /// Maps one corner of control, chosen by the two flags, into owner's coordinates; for
        /// example a 100 by 20 panel with isRight true and isBottom false starts from its own point
        /// (100, 0), its top-right corner.
        /// </summary>
        private Point TransformedCorner(Visual owner, FrameworkElement control, bool isRight, bool isBottom)
        {
            return control.TransformToVisual(owner).Transform(
                new Point(
                    isRight ? control.ActualWidth : 0,
                    isBottom ? control.ActualHeight : 0
                ));
        }

        private void OverlayUpdate(XamDataChart chart, Canvas canvas)
        {
            // Each redraw starts from an empty canvas, so lines never pile up across events.
            canvas.Children.Clear();

            // The label panels are found by walking the chart's whole visual tree on every redraw.
            var horzPanels = VisualDescendants(chart).OfType<HorizontalAxisLabelPanel>().ToList();
            
            AxisOverlayUpdate(chart, canvas, horzPanels);
        }

        private void AxisOverlayUpdate(XamDataChart chart, Canvas canvas, IEnumerable<HorizontalAxisLabelPanel> panels)
        {
            var dc = chart.DataContext as IMultiChartViewModel;
            // Lines are drawn only when the multi-chart view model has a LastChart; the title and
            // label visibility updates below run either way.
            var yLastChart = dc?.LastChart != null;


            foreach (var panel in panels)
            {
                AxisViewModelBase vm = null;
                // The panel's axis is read by property name through a helper; without a
                // NumericXAxis, vm stays null and every title and label in the panel is collapsed.
                if ((ChartHelper.GetPropertyValue(panel, "Axis")) is NumericXAxis axis)
                {
                    vm = axis.Tag as AxisViewModelBase;
                }

                int coung = 0;
                var frameworkElements = ChartHelper.GetPropertyValue(panel, "TextBlocks") as List<FrameworkElement>;
                foreach (var child in panel.Children)
                {
                    var text = child as TextBlock;
                    if (text?.DataContext == null)
                        continue;
                    // Only TextBlocks whose DataContext is exactly TitleSettings count as titles;
                    // they are centred and shown only when the axis view model's title is visible.
                    if (text.DataContext.GetType() == typeof(TitleSettings))
                    {
                        text.TextAlignment = TextAlignment.Center;
                        text.Visibility = vm != null && vm.Title.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                    }

                    // When the panel's TextBlocks list has entries, at most that many label
                    // TextBlocks get their visibility set; with 3 entries, the fourth and later
                    // labels are left as they are. Title handling above runs before this check.
                    if (frameworkElements != null && frameworkElements.Count > 0 && coung >= frameworkElements.Count)
                        continue;
                    if (text.DataContext.GetType() != typeof(AxisLabelSettings)) continue;
                    text.Visibility = vm != null && vm.Label.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                    coung++;
                }


                var toCanvasTransform = chart.TransformToVisual(canvas);

                var corner0 = toCanvasTransform.Transform(TransformedCorner(chart, panel, false, false));
                var corner1 = toCanvasTransform.Transform(TransformedCorner(chart, panel, true, false));

                // Panels without a numeric X axis get no line, though their text was already
                // updated above.
                if ((ChartHelper.GetPropertyValue(panel, "Axis")) is not NumericXAxis axis01) continue;
                
                var vvm = axis01.Tag as AxisViewModelBase;
                var brush = Brushes.Black;

                // The rule is black unless the axis view model selects a custom color.
                if (vvm != null && !vvm.IsDefaultColor)
                {
                    brush = new SolidColorBrush(vvm.CustomColor);
                }

                // Both corners use isBottom false, so the line spans the panel's width at the Y of
                // its top edge.
                var line = new Line
                {

                    X1 = corner0.X,
                    Y1 = corner1.Y,
                    X2 = corner1.X,
                    Y2 = corner1.Y,
                    StrokeThickness = 2,
                    Stroke = brush
                };
                if (yLastChart)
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
