using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    /// <summary>
    /// The bars of a bar chart: one column per item of the ItemsSource (one category of the X
    /// axis), made of the values its fragment series read from the item (ValueMemberPath
    /// "Property[name]"), stacked in the order of the fragments: positive values upwards from
    /// zero, negative ones downwards. A column takes BarWidth percent of its category's width.
    /// </summary>
    public class OfmStackedColumnSeries : HorizontalAnchoredCategorySeries
    {
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(nameof(Series), typeof(ObservableCollection<StackedFragmentSeries>), typeof(OfmStackedColumnSeries),
            new PropertyMetadata(null, (d, e) => ((OfmStackedColumnSeries)d).RefreshRange()));

        public static readonly DependencyProperty BarWidthProperty = DependencyProperty.Register(nameof(BarWidth), typeof(double), typeof(OfmStackedColumnSeries),
            new PropertyMetadata(50.0, (d, e) => ((OfmStackedColumnSeries)d).RenderSeries(false)));

        public static readonly DependencyProperty LabelSettingsProperty = DependencyProperty.Register(nameof(LabelSettings), typeof(AxisLabelSettings), typeof(OfmStackedColumnSeries),
            new PropertyMetadata(null, (d, e) => ((OfmStackedColumnSeries)d).RenderSeries(false)));

        public static readonly DependencyProperty OutlineBrushProperty = DependencyProperty.Register(nameof(OutlineBrush), typeof(SolidColorBrush), typeof(OfmStackedColumnSeries),
            new PropertyMetadata(null, (d, e) => ((OfmStackedColumnSeries)d).RenderSeries(false)));

        public OfmStackedColumnSeries()
        {
            LabelSettings = new AxisLabelSettings();
        }

        /// <summary>The layers of each column, bottom first.</summary>
        public ObservableCollection<StackedFragmentSeries> Series
        {
            get => (ObservableCollection<StackedFragmentSeries>)GetValue(SeriesProperty);
            set => SetValue(SeriesProperty, value);
        }

        /// <summary>The width of a column, in percent of its category's width.</summary>
        public double BarWidth { get => (double)GetValue(BarWidthProperty); set => SetValue(BarWidthProperty, value); }

        /// <summary>How the values are written on the columns.</summary>
        public AxisLabelSettings LabelSettings { get => (AxisLabelSettings)GetValue(LabelSettingsProperty); set => SetValue(LabelSettingsProperty, value); }

        /// <summary>The outline of the columns (the Y axis labels take its colour).</summary>
        public SolidColorBrush OutlineBrush { get => (SolidColorBrush)GetValue(OutlineBrushProperty); set => SetValue(OutlineBrushProperty, value); }

        protected override AxisRange GetRange(Axis axis)
        {
            if (!Equals(axis, YAxis))
            {
                return base.GetRange(axis);
            }

            var ends = Columns().SelectMany(c => c).Where(s => !double.IsNaN(s.Item2)).Select(s => s.Item2).ToList();
            return new AxisRange(Math.Min(0, ends.DefaultIfEmpty(0).Min()), Math.Max(0, ends.DefaultIfEmpty(0).Max()));
        }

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

        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            if (propertyName == nameof(ItemsSource) || propertyName == nameof(YAxis))
            {
                RefreshRange();
            }
        }

        protected override void RenderSeriesOverride(bool animate)
        {
            RootCanvas.Children.Clear();
            var columns = Columns();
            if (SeriesViewer == null || YAxis == null || Viewport.IsEmpty || columns.Count == 0)
            {
                return;
            }

            var yParams = new ScalerParams(SeriesViewer.WindowRect, SeriesViewer.ViewportRect, YAxis.IsInverted);
            var slot = Viewport.Width / columns.Count;
            var width = slot * Math.Max(0, Math.Min(100, BarWidth)) / 100;
            var pen = OutlineBrush == null ? null : new Pen(OutlineBrush, 1);
            var host = new VisualHost();
            using (var dc = host.Visual.RenderOpen())
            {
                for (var i = 0; i < columns.Count; i++)
                {
                    var left = Viewport.Left + i * slot + (slot - width) / 2;
                    for (var f = 0; f < columns[i].Count; f++)
                    {
                        var section = columns[i][f];
                        if (double.IsNaN(section.Item1))
                        {
                            continue;
                        }

                        var y1 = YAxis.GetScaledValue(section.Item1, yParams);
                        var y2 = YAxis.GetScaledValue(section.Item2, yParams);
                        dc.DrawRectangle(Series[f].Brush ?? Brush, pen, new Rect(new Point(left, y1), new Point(left + width, y2)));
                    }
                }
            }

            RootCanvas.Children.Add(host);
        }

        /// <summary>The stacked sections of each column, in fragment order.</summary>
        private List<IList<Tuple<double, double>>> Columns()
        {
            var fragments = Series?.ToList() ?? new List<StackedFragmentSeries>();
            return (ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                .Select(item => StackedColumnLayout.Stack(fragments.Select(f => CurveSeries.CurveSeries.GetPropertyValue(item, f.ValueMemberPath))))
                .ToList();
        }

        private void RefreshRange()
        {
            YAxis?.UpdateRange();
            RenderSeries(false);
        }
    }
}
