using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.AnnotationSeries
{
    /// <summary>
    /// The annotations of a chart (its Tag, an IAnnotationServiceReceiver) over a date X axis:
    /// each visible annotation is a band from its start to its end date in its colour (a line when
    /// both are the same day), with its comment at the top when it shows one. Nothing is drawn
    /// while the chart hides its annotations.
    /// </summary>
    public class OfmAnnotationSeries : Series
    {
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(nameof(XAxis), typeof(NumericXAxis), typeof(OfmAnnotationSeries),
            new PropertyMetadata(null, (d, e) => ((OfmAnnotationSeries)d).OnAxisChanged(e)));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(nameof(YAxis), typeof(NumericYAxis), typeof(OfmAnnotationSeries),
            new PropertyMetadata(null, (d, e) => ((OfmAnnotationSeries)d).OnAxisChanged(e)));

        public NumericXAxis XAxis { get => (NumericXAxis)GetValue(XAxisProperty); set => SetValue(XAxisProperty, value); }

        public NumericYAxis YAxis { get => (NumericYAxis)GetValue(YAxisProperty); set => SetValue(YAxisProperty, value); }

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
            var receiver = Tag as IAnnotationServiceReceiver;
            if (receiver?.AssociatedAnnotations == null || receiver.IsAnnotationsVisible == Ofm.Common.Extensions.AnnotationDisplayState.Off || receiver.IsAnnotationsVisible == Ofm.Common.Extensions.AnnotationDisplayState.None
                || SeriesViewer == null || XAxis == null || Viewport.IsEmpty)
            {
                return;
            }

            var xParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, XAxis.IsInverted);
            var host = new VisualHost { IsHitTestVisible = false };
            using (var dc = host.Visual.RenderOpen())
            {
                foreach (var annotation in receiver.AssociatedAnnotations.Where(a => a.IsVisible))
                {
                    var x1 = XAxis.GetScaledValue(annotation.StartDate.ToOADate(), xParams);
                    var x2 = XAxis.GetScaledValue(Math.Max(annotation.StartDate.ToOADate(), annotation.EndDate.ToOADate()), xParams);
                    if (double.IsNaN(x1) || double.IsNaN(x2))
                    {
                        continue;
                    }

                    var brush = new SolidColorBrush(annotation.Color);
                    dc.DrawLine(new Pen(brush, 1), new Point(x1, Viewport.Top), new Point(x1, Viewport.Bottom));
                    if (x2 - x1 >= 1)
                    {
                        dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(60, annotation.Color.R, annotation.Color.G, annotation.Color.B)), null,
                            new Rect(x1, Viewport.Top, x2 - x1, Viewport.Height));
                    }

                    if (annotation.ShowComment && !string.IsNullOrEmpty(annotation.Comment))
                    {
                        var text = new FormattedText(annotation.Comment, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                            new Typeface("Segoe UI"), 11, Brushes.Black);
                        dc.DrawText(text, new Point(x1 + 2, Viewport.Top + 2));
                    }
                }
            }

            RootCanvas.Children.Add(host);
        }

        private void OnAxisChanged(DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as Axis)?.DeregisterSeries(this);
            (e.NewValue as Axis)?.RegisterSeries(this);
            RenderSeries(false);
        }
    }
}
