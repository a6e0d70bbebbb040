// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): what 105's map
// series build on. A series gets its view from CreateView when it is made, reads its items through
// a fast items source (one column a member path), and hands hosted series, visual data and alternate
// views on as the chart asks; axes scale lists of values in place and pools list their elements
// in use. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Infragistics.Controls.Charts.VisualData;

namespace Infragistics.Controls.Charts
{
    public abstract partial class Series
    {
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(
            nameof(Index), typeof(int), typeof(Series), new PropertyMetadata(-1));

        public static readonly DependencyProperty ResolutionProperty = DependencyProperty.Register(
            nameof(Resolution), typeof(double), typeof(Series), new PropertyMetadata(1.0));

        public static readonly DependencyProperty TransitionDurationProperty = DependencyProperty.Register(
            nameof(TransitionDuration), typeof(TimeSpan), typeof(Series), new PropertyMetadata(TimeSpan.Zero));

        public static readonly DependencyProperty TransitionEasingFunctionProperty = DependencyProperty.Register(
            nameof(TransitionEasingFunction), typeof(IEasingFunction), typeof(Series));

        private IFastItemsSource fastItemsSource;

        protected Series()
        {
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(ItemsSourceProperty, typeof(Series))
                .AddValueChanged(this, (sender, e) => OnItemsSourceChanged(ItemsSource));
            View = CreateView();
            OnViewCreated(View);
            View?.AttachUI(RootCanvas);
        }

        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        public double Resolution
        {
            get { return (double)GetValue(ResolutionProperty); }
            set { SetValue(ResolutionProperty, value); }
        }

        public TimeSpan TransitionDuration
        {
            get { return (TimeSpan)GetValue(TransitionDurationProperty); }
            set { SetValue(TransitionDurationProperty, value); }
        }

        public IEasingFunction TransitionEasingFunction
        {
            get { return (IEasingFunction)GetValue(TransitionEasingFunctionProperty); }
            set { SetValue(TransitionEasingFunctionProperty, value); }
        }

        /// <summary>Series with the same link share their window.</summary>
        public object SyncLink { get; set; }

        public SeriesView View { get; private set; }

        public virtual bool IsGeographic => false;

        public virtual bool HasMarkers => false;

        protected virtual bool UseDeferredMouseEnterAndLeave => false;

        public static readonly DependencyProperty ActualBrushProperty = DependencyProperty.Register(
            nameof(ActualBrush), typeof(Brush), typeof(Series));

        public static readonly DependencyProperty ActualOutlineProperty = DependencyProperty.Register(
            nameof(ActualOutline), typeof(Brush), typeof(Series));

        /// <summary>The brush the series is drawn with: the one set (or bound) here, else Brush.</summary>
        public Brush ActualBrush => (Brush)GetValue(ActualBrushProperty) ?? Brush;

        public Brush ActualOutline => (Brush)GetValue(ActualOutlineProperty) ?? Outline;

        /// <summary>The views of the series in other surfaces (prints, thumbnails), by name.</summary>
        public Dictionary<string, SeriesView> AlternateViews { get; } = new Dictionary<string, SeriesView>();

        /// <summary>
        /// The items source as columns: made from ItemsSource each time that changes, and reported
        /// as the change of "FastItemsSource".
        /// </summary>
        public IFastItemsSource FastItemsSource
        {
            get { return fastItemsSource; }
            private set
            {
                var old = fastItemsSource;
                fastItemsSource = value;
                RaisePropertyChanged(nameof(FastItemsSource), old, value);
            }
        }

        protected virtual SeriesView CreateView()
        {
            return new SeriesView(this);
        }

        protected virtual void OnViewCreated(SeriesView view)
        {
        }

        protected virtual Series ResolveHostedSeries()
        {
            return null;
        }

        protected virtual void ClearRendering(bool wipeClean, SeriesView view)
        {
        }

        protected virtual void DataUpdatedOverride(FastItemsSourceEventAction action, int position, int count, string propertyName)
        {
        }

        /// <summary>True when the series has what it needs to draw in the view.</summary>
        protected virtual bool ValidateSeries(Rect viewportRect, Rect windowRect, SeriesView view)
        {
            return Visibility == Visibility.Visible && SeriesViewer != null && FastItemsSource != null;
        }

        /// <summary>Clears the view and tells whether the series can't be drawn now.</summary>
        protected bool ClearAndAbortIfInvalid(SeriesView view)
        {
            view.GetViewInfo(out var viewport, out var window);
            if (!ValidateSeries(viewport, window, view))
            {
                ClearRendering(true, view);
                return true;
            }

            return false;
        }

        protected Rect GetEffectiveViewport(SeriesView view)
        {
            return view.Viewport;
        }

        protected virtual void InvalidateAxes()
        {
        }

        protected virtual void UpdateIndexedProperties()
        {
        }

        public virtual Brush GetActualMarkerBrush() => null;

        public virtual Brush GetActualMarkerOutlineBrush() => null;

        public virtual DataTemplate GetActualMarkerTemplate() => null;

        protected void NotifyThumbnailAppearanceChanged()
        {
        }

        public virtual void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio)
        {
            if (!AlternateViews.ContainsKey(viewIdentifier))
            {
                AlternateViews[viewIdentifier] = CreateView();
            }
        }

        /// <summary>The shapes and markers the series shows, for a copy of the chart.</summary>
        public SeriesVisualData ExportVisualData()
        {
            var data = new SeriesVisualData();
            ExportVisualDataOverride(data);
            return data;
        }

        protected virtual void ExportVisualDataOverride(SeriesVisualData svd)
        {
        }

        /// <summary>The item a hosted series has at a point of the world.</summary>
        protected object GetSeriesItem(Series series, Point world)
        {
            return series.GetItem(world);
        }

        /// <summary>Stops a hosted series from answering the mouse itself.</summary>
        protected void DisableCursorEventsForSeries(Series series)
        {
            series.IsHitTestVisible = false;
        }

        /// <summary>A point of this series' control as a point of the world (0 to 1).</summary>
        public Point ToWorldPosition(Point position)
        {
            var viewport = Viewport;
            var window = SeriesViewer?.ActualWindowRect ?? new Rect(0, 0, 1, 1);
            if (viewport.IsEmpty || viewport.Width <= 0 || viewport.Height <= 0)
            {
                return position;
            }

            return new Point(window.Left + (position.X - viewport.Left) / viewport.Width * window.Width,
                window.Top + (position.Y - viewport.Top) / viewport.Height * window.Height);
        }

        protected IFastItemColumn<object> RegisterObjectColumn(string memberPath)
        {
            return FastItemsSource?.RegisterColumn<object>(memberPath);
        }

        protected IFastItemColumn<double> RegisterDoubleColumn(string memberPath)
        {
            return FastItemsSource?.RegisterColumn<double>(memberPath);
        }

        /// <summary>Makes the fast items source again when ItemsSource changes.</summary>
        private void OnItemsSourceChanged(System.Collections.IEnumerable itemsSource)
        {
            FastItemsSource = itemsSource == null ? null : new FastItemsSource(itemsSource);
            DataUpdatedOverride(FastItemsSourceEventAction.Reset, 0, FastItemsSource?.Count ?? 0, null);
        }
    }

    /// <summary>A control that shows a geometry (a shape of a shape series), styled as controls are.</summary>
    public partial class ShapeControl : System.Windows.Controls.Control
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            nameof(Data), typeof(Geometry), typeof(ShapeControl));

        public Geometry Data
        {
            get { return (Geometry)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }

    public partial class ScalerParams
    {
        /// <summary>The part of the viewport the series really uses (the whole viewport when not set).</summary>
        public Rect EffectiveViewportRect { get; set; }
    }

    public abstract partial class Axis
    {
        /// <summary>Scales the values from start to start + count in place.</summary>
        public void GetScaledValueList(IList<double> values, int start, int count, ScalerParams scalerParams)
        {
            for (var i = start; i < start + count && i < values.Count; i++)
            {
                values[i] = GetScaledValue(values[i], scalerParams);
            }
        }

        /// <summary>Draws the axis again (here: nothing to draw).</summary>
        public void RenderAxis()
        {
        }
    }

    public partial class Pool<T>
    {
        /// <summary>The elements now in use.</summary>
        public IEnumerable<T> Active => active;
    }

    public abstract partial class MarkerSeries
    {
        /// <summary>The template that shows no marker.</summary>
        public static readonly DataTemplate NullMarkerTemplate = new DataTemplate();

        /// <summary>The name of the chart's template property for a marker type, or null for none.</summary>
        public static string GetMarkerTemplatePropertyName(MarkerType markerType)
        {
            return markerType == MarkerType.None ? null : markerType + "MarkerTemplate";
        }

        /// <summary>The marker type itself, or Circle for Automatic.</summary>
        public static MarkerType ResolveMarkerType(Series series, MarkerType markerType)
        {
            return markerType == MarkerType.Automatic ? MarkerType.Circle : markerType;
        }
    }

    public partial class SeriesViewer
    {
        /// <summary>The window shown changed (the same as WindowRectChanged here).</summary>
        public event EventHandler<RectChangedEventArgs> ActualWindowRectChanged
        {
            add { WindowRectChanged += value; }
            remove { WindowRectChanged -= value; }
        }

        /// <summary>The marker brush of the series with this index (from the chart's marker brushes).</summary>
        public Brush GetMarkerBrushByIndex(int index)
        {
            return MarkerBrushes.Count == 0 || index < 0 ? null : MarkerBrushes[index % MarkerBrushes.Count];
        }

        public Brush GetMarkerOutlineByIndex(int index)
        {
            return MarkerOutlines.Count == 0 || index < 0 ? null : MarkerOutlines[index % MarkerOutlines.Count];
        }

        public BrushCollection MarkerBrushes { get; set; } = new BrushCollection();

        public BrushCollection MarkerOutlines { get; set; } = new BrushCollection();
    }
}
