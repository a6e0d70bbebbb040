// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: chart series, which keep their data source and settings and report each change through
// PropertyChanged and PropertyUpdatedOverride. A series in a chart gets the chart as its viewer,
// the chart's size as its viewport and a canvas to put its drawing on; derived series render
// there (this stand-in renders nothing of its own).
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public abstract partial class Series : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(Series));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(object), typeof(Series));

        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register(
            nameof(Brush), typeof(Brush), typeof(Series));

        public static readonly DependencyProperty OutlineProperty = DependencyProperty.Register(
            nameof(Outline), typeof(Brush), typeof(Series));

        public static readonly DependencyProperty LegendItemBadgeTemplateProperty = DependencyProperty.Register(
            nameof(LegendItemBadgeTemplate), typeof(DataTemplate), typeof(Series));

        public static readonly DependencyProperty DashArrayProperty = DependencyProperty.Register(
            nameof(DashArray), typeof(DoubleCollection), typeof(Series));

        public event PropertyChangedEventHandler PropertyChanged;

        public DoubleCollection DashArray
        {
            get { return (DoubleCollection)GetValue(DashArrayProperty); }
            set { SetValue(DashArrayProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        public Brush Outline
        {
            get { return (Brush)GetValue(OutlineProperty); }
            set { SetValue(OutlineProperty, value); }
        }

        public DataTemplate LegendItemBadgeTemplate
        {
            get { return (DataTemplate)GetValue(LegendItemBadgeTemplateProperty); }
            set { SetValue(LegendItemBadgeTemplateProperty, value); }
        }

        private SeriesViewer seriesViewer;

        /// <summary>The chart the series is in; a change is reported as "SeriesViewer".</summary>
        public SeriesViewer SeriesViewer
        {
            get { return seriesViewer; }
            set
            {
                var old = seriesViewer;
                seriesViewer = value;
                if (old != value)
                {
                    RaisePropertyChanged(nameof(SeriesViewer), old, value);
                }
            }
        }

        public Rect Viewport { get; private set; } = Rect.Empty;

        public Canvas RootCanvas { get; } = new Canvas();

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            RaisePropertyChanged(e.Property.Name, e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Tells the series and its listeners that a property changed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName, object oldValue, object newValue)
        {
            PropertyUpdatedOverride(this, propertyName, oldValue, newValue);
            RaisePropertyUpdated(propertyName, oldValue, newValue);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Draws the series again.
        /// </summary>
        public virtual void RenderSeries(bool animate)
        {
            RaiseRenderRequested(animate);
            RenderSeriesOverride(animate);
        }

        protected virtual void RenderSeriesOverride(bool animate)
        {
        }

        /// <summary>
        /// The range of the series' data along the axis, or null.
        /// </summary>
        protected virtual AxisRange GetRange(Axis axis)
        {
            return null;
        }

        internal AxisRange GetRangeFor(Axis axis)
        {
            return GetRange(axis);
        }

        /// <summary>
        /// The data item at a point of the chart's world, or null.
        /// </summary>
        public virtual object GetItem(Point worldPoint)
        {
            return null;
        }

        protected virtual void ViewportRectChangedOverride(Rect oldViewportRect, Rect newViewportRect)
        {
        }

        protected virtual void WindowRectChangedOverride(Rect oldWindowRect, Rect newWindowRect)
        {
        }

        /// <summary>
        /// Sets the screen area the series draws in.
        /// </summary>
        internal void SetViewport(Rect viewport)
        {
            var old = Viewport;
            Viewport = viewport;
            ViewportRectChangedOverride(old, viewport);
        }

        internal void OnWindowRectChanged(Rect oldWindowRect, Rect newWindowRect)
        {
            WindowRectChangedOverride(oldWindowRect, newWindowRect);
        }
    }

    /// <summary>
    /// Maps a value range to a marker size range, linearly or on a logarithmic scale, and reports
    /// each change of its settings through PropertyChanged.
    /// </summary>
    public partial class SizeScale : DependencyObject, INotifyPropertyChanged
    {
        private bool isLogarithmic;
        private double minimumValue;
        private double maximumValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLogarithmic { get => isLogarithmic; set { isLogarithmic = value; Changed(nameof(IsLogarithmic)); } }

        public double MinimumValue { get => minimumValue; set { minimumValue = value; Changed(nameof(MinimumValue)); } }

        public double MaximumValue { get => maximumValue; set { maximumValue = value; Changed(nameof(MaximumValue)); } }

        private void Changed(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
