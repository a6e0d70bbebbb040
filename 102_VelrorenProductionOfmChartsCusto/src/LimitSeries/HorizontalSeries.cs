using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LimitSeries
{
    /// <summary>
    /// A horizontal limit line at the Y value Limit, across the X axis's range. The user drags it
    /// up or down: each new value raises LimitChanged, and letting go after a move of more than
    /// one pixel raises LimitCompleted. A Limit of NaN draws nothing.
    /// </summary>
    public class HorizontalSeries : Series
    {
        public static readonly RoutedEvent LimitChangedEvent = EventManager.RegisterRoutedEvent("LimitChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HorizontalSeries));

        public static readonly RoutedEvent LimitCompletedEvent = EventManager.RegisterRoutedEvent("LimitCompleted",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HorizontalSeries));

        public static readonly DependencyProperty LimitProperty = DependencyProperty.Register(nameof(Limit), typeof(double), typeof(HorizontalSeries),
            new PropertyMetadata(double.NaN, (d, e) => ((HorizontalSeries)d).RenderSeries(false)));

        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(nameof(XAxis), typeof(NumericXAxis), typeof(HorizontalSeries),
            new PropertyMetadata(null, (d, e) => ((HorizontalSeries)d).OnAxisChanged(e)));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(nameof(YAxis), typeof(NumericYAxis), typeof(HorizontalSeries),
            new PropertyMetadata(null, (d, e) => ((HorizontalSeries)d).OnAxisChanged(e)));

        public static readonly DependencyProperty LineThicknessProperty = DependencyProperty.Register(nameof(LineThickness), typeof(double), typeof(HorizontalSeries),
            new PropertyMetadata(2.0, (d, e) => ((HorizontalSeries)d).RenderSeries(false)));

        public static readonly DependencyProperty LineBrushProperty = DependencyProperty.Register(nameof(LineBrush), typeof(Brush), typeof(HorizontalSeries),
            new PropertyMetadata(Brushes.Red, (d, e) => ((HorizontalSeries)d).RenderSeries(false)));

        /// <summary>Setting it to true draws the line again (the curves of its axis were redrawn).</summary>
        public static readonly DependencyProperty RefreshCurveProperty = DependencyProperty.Register(nameof(RefreshCurve), typeof(bool), typeof(HorizontalSeries),
            new PropertyMetadata(false, (d, e) =>
            {
                if ((bool)e.NewValue)
                {
                    ((HorizontalSeries)d).RenderSeries(false);
                }
            }));

        private Point? mouseDownPoint;
        private double lastLimit;

        public event RoutedEventHandler LimitChanged
        {
            add { AddHandler(LimitChangedEvent, value); }
            remove { RemoveHandler(LimitChangedEvent, value); }
        }

        public event RoutedEventHandler LimitCompleted
        {
            add { AddHandler(LimitCompletedEvent, value); }
            remove { RemoveHandler(LimitCompletedEvent, value); }
        }

        public double Limit { get => (double)GetValue(LimitProperty); set => SetValue(LimitProperty, value); }

        public NumericXAxis XAxis { get => (NumericXAxis)GetValue(XAxisProperty); set => SetValue(XAxisProperty, value); }

        public NumericYAxis YAxis { get => (NumericYAxis)GetValue(YAxisProperty); set => SetValue(YAxisProperty, value); }

        public double LineThickness { get => (double)GetValue(LineThicknessProperty); set => SetValue(LineThicknessProperty, value); }

        public Brush LineBrush { get => (Brush)GetValue(LineBrushProperty); set => SetValue(LineBrushProperty, value); }

        public bool RefreshCurve { get => (bool)GetValue(RefreshCurveProperty); set => SetValue(RefreshCurveProperty, value); }

        protected override void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
            base.ViewportRectChangedOverride(oldViewportRect, newViewportRect);
            RenderSeries(false);
        }

        protected override void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
            base.WindowRectChangedOverride(oldWindowRect, newWindowRect);
            RenderSeries(false);
        }

        protected override void RenderSeriesOverride(bool animate)
        {
            RootCanvas.Children.Clear();
            if (SeriesViewer == null || XAxis == null || YAxis == null || Viewport.IsEmpty || double.IsNaN(Limit))
            {
                return;
            }

            var xParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
            var yParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);
            var y = YAxis.GetScaledValue(Limit, yParams);
            var x1 = XAxis.GetScaledValue(XAxis.ActualMinimumValue, xParams);
            var x2 = XAxis.GetScaledValue(XAxis.ActualMaximumValue, xParams);
            if (double.IsNaN(y) || double.IsNaN(x1) || double.IsNaN(x2))
            {
                return;
            }

            var host = new HorizontalVisual { Cursor = Cursors.Hand };
            host.MouseDown += HostOnMouseDown;
            host.MouseMove += HostOnMouseMove;
            host.MouseUp += HostOnMouseUp;
            Panel.SetZIndex(host, 50);
            using (var dc = host.Visual.RenderOpen())
            {
                // A wide transparent line under the visible one makes the limit easy to grab.
                dc.DrawLine(new Pen(Brushes.Transparent, 5.0), new Point(x1, y), new Point(x2, y));
                dc.DrawLine(new Pen(LineBrush, LineThickness), new Point(x1, y), new Point(x2, y));
            }

            RootCanvas.Children.Add(host);
        }

        private void HostOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            lastLimit = Limit;
            mouseDownPoint = e.GetPosition(this);
            ((UIElement)sender).CaptureMouse();
            e.Handled = true;
        }

        private void HostOnMouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDownPoint == null || SeriesViewer == null || YAxis == null)
            {
                return;
            }

            var limit = YAxis.GetUnscaledValue(e.GetPosition(this).Y, new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted));
            if (double.IsNaN(limit))
            {
                return;
            }

            Limit = limit;
            if (MathUtility.IsNotEqual(lastLimit, Limit))
            {
                lastLimit = Limit;
                RaiseEvent(new RoutedEventArgs(LimitChangedEvent, this));
            }
        }

        private void HostOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            var mouseDown = mouseDownPoint;
            mouseDownPoint = null;
            ((UIElement)sender).ReleaseMouseCapture();
            if (mouseDown == null)
            {
                return;
            }

            e.Handled = true;
            if (Math.Abs(mouseDown.Value.Y - e.GetPosition(this).Y) > 1)
            {
                RaiseEvent(new RoutedEventArgs(LimitCompletedEvent, this));
            }
        }

        private void OnAxisChanged(DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as Axis)?.DeregisterSeries(this);
            (e.NewValue as Axis)?.RegisterSeries(this);
            RenderSeries(false);
        }
    }
}
