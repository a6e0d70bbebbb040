using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.VisualData;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries
{
    /// <summary>
    /// XamDataChart geographic series for Ofm.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [ExcludeFromCodeCoverage]
    public abstract class OfmGeographicLabelSeriesHost<T> : Series
        where T : Series
    {
        #region Dependency Properties

#region VisibleFromScale DependencyProperty

        /// <summary>
        /// Define the VisibleFromScale DependencyProperty .
        /// </summary>
        public static readonly DependencyProperty VisibleFromScaleProperty =
            DependencyProperty.Register("VisibleFromScale", typeof(double), typeof(OfmGeographicLabelSeriesHost<T>),
                new PropertyMetadata(1.0, (sender, e) => ((OfmGeographicLabelSeriesHost<T>)sender).RaisePropertyChanged("VisibleFromScale", e.OldValue, e.NewValue)));

        /// <summary>
        /// A value representing the visibility threshold (in window's width) of this model. Below this value, this model is visible.
        /// </summary>
        public double VisibleFromScale
        {
            get { return (double)GetValue(VisibleFromScaleProperty); }
            set { SetValue(VisibleFromScaleProperty, value); }
        } 

        #endregion

        #region HostedSeries Property

        /// <summary>
        /// Backing field of the HostedSeries property.
        /// </summary>
        private T _hostedSeries;
        /// <summary>
        /// Gets or sets the <see cref="HostedSeries"/> property.
        /// </summary>
        protected internal T HostedSeries
        {
            get { return _hostedSeries; }

            private set
            {
                // Only a different instance triggers the update hook, so assigning the same series
                // again does not rebind it or re-disable its cursor events.
                if (!Equals(HostedSeries, value))
                {
                    _hostedSeries = value;
                    OnHostedSeriesUpdated();
                }
            }
        }
         #endregion

        #endregion
        /// <summary>
        /// Gets or sets the host view
        /// </summary>
        internal OfmHostLabelSeriesView<T> HostView { get; set; }

        /// <summary>
        /// Constructs and initializes a new series host.
        /// </summary>
        protected OfmGeographicLabelSeriesHost()
        {
            // The hosted series is built during construction, before any view exists.
            // OnHostedSeriesUpdated dereferences HostView, so this ordering depends on the base
            // class having created and assigned the view by this point.
            HostedSeries = CreateSeries();
        }

        #region Abstract and Virtual Methods

        /// <summary>
        /// Gets instance of the hosted series
        /// </summary>
        /// <returns></returns>
        protected abstract T CreateSeries();

        /// <summary>
        /// This hides the hosted series when the viewer's window is wider than VisibleFromScale and
        /// shows it otherwise. The window rect is in normalized units, so with the default of 1.0
        /// labels stay visible even when fully zoomed out. With 0.25, labels show only once the
        /// window is a quarter of the map wide or narrower.
        /// </summary>
        private void ApplyVisibleFromScale()
        {
            // Without a viewer there is no window rect to compare against. The visibility is
            // applied again once SeriesViewer is set.
            if (SeriesViewer != null && HostedSeries != null)
            {
                // A width exactly equal to the threshold still counts as visible.
                HostedSeries.Visibility = SeriesViewer.ActualWindowRect.Width > VisibleFromScale ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates the series view.
        /// </summary>
        /// <returns>The series view.</returns>
        protected override SeriesView CreateView()
        {
            return new OfmHostLabelSeriesView<T>(this);
        }

        /// <summary>
        /// Get the series exported visual data.
        /// </summary>
        /// <param name="svd">The series visual data.</param>
        protected override void ExportVisualDataOverride(SeriesVisualData svd)
        {
            base.ExportVisualDataOverride(svd);

            // The host has no visuals of its own, so the hosted series' shapes are appended and
            // its pixel data replaces the host's.
            if (HostedSeries != null)
            {
                var data = HostedSeries.ExportVisualData();
                foreach (var shape in data.Shapes)
                {
                    svd.Shapes.Add(shape);
                }
                foreach (var shape in data.MarkerShapes)
                {
                    svd.MarkerShapes.Add(shape);
                }
                svd.Pixels = data.Pixels;
                svd.PixelWidth = data.PixelWidth;
            }
        }

        /// <summary>
        /// Gets the series item.
        /// </summary>
        /// <param name="world">The world point.</param>
        /// <returns>The series item.</returns>
        public override object GetItem(Point world)
        {
            return GetSeriesItem(HostedSeries, world);
        }

        /// <summary>
        /// Called when the hosted series is updated.
        /// </summary>
        protected virtual void OnHostedSeriesUpdated()
        {
            // Cursor events are turned off for the hosted series so that hit testing and tooltips
            // go through the host, which resolves items via GetItem.
            DisableCursorEventsForSeries(HostedSeries);
            HostView.OnHostedSeriesUpdated();
        }

        /// <summary>
        /// Called when the view is created.
        /// </summary>
        /// <param name="view">The series view.</param>
        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);

            HostView = (OfmHostLabelSeriesView<T>)view;
        }

        /// <summary>
        /// Propert y updated notification.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

            switch (propertyName)
            {
                case "SeriesViewer":
                    // The viewer is forwarded before any event wiring. ApplyVisibleFromScale below
                    // reads SeriesViewer and needs the hosted series to already belong to the same
                    // viewer.
                    HostedSeries.SeriesViewer = SeriesViewer;
                    {
                        // The handler is detached from the previous viewer so that a removed
                        // viewer no longer drives visibility and does not keep this series alive.
                        var seriesViewer = oldValue as SeriesViewer;
                        if (seriesViewer != null)
                        {
                            seriesViewer.ActualWindowRectChanged -= SeriesViewer_ActualWindowRectChanged;
                        }
                    }

                    if (SeriesViewer != null)
                    {
                        SeriesViewer.ActualWindowRectChanged += SeriesViewer_ActualWindowRectChanged;
                    }
                    // Visibility is applied right away, since the window rect may already be past
                    // the threshold before any change event fires.
                    ApplyVisibleFromScale();
                    break;

                // ItemsSource, Resolution, TransitionDuration and Opacity reach the view's hooks
                // here. The values themselves flow to the hosted series through the bindings
                // created in OnHostedSeriesUpdated.
                case "ItemsSource":
                    HostView.OnItemsSourceUpdated();
                    break;

                // SyncLink and Index are copied directly as well. Index is also bound, so either
                // path keeps the two series in step.
                case "SyncLink":
                    HostedSeries.SyncLink = SyncLink;
                    break;

                case "Index":
                    HostedSeries.Index = Index;
                    break;

                case "Resolution":
                    HostView.OnResolutionUpdated();
                    break;

                case "VisibleFromScale":
                    ApplyVisibleFromScale();
                    break;

                case "TransitionDuration":
                    HostView.OnTransitionDurationUpdated();
                    break;

                case "Opacity":
                    HostView.OnOpacityUpdated();
                    break;
            }
        }

        private void SeriesViewer_ActualWindowRectChanged(object sender, Infragistics.RectChangedEventArgs e)
        {
            ApplyVisibleFromScale();
        }

        #endregion

        #region IGeographicSeries Members

        /// <summary>
        /// Gets a value representing whether this series is geographic or not.
        /// </summary>
        public override bool IsGeographic
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Renders alternate view.
        /// </summary>
        /// <param name="viewportRect">The viewport rectangle.</param>
        /// <param name="windowRect">The window rectangle.</param>
        /// <param name="surface">The hosted surface.</param>
        /// <param name="viewIdentifier">The view identifier.</param>
        /// <param name="effectiveScalingRatio">The effective scaling ratio.</param>
        public override void RenderAlternateView(Rect viewportRect, Rect windowRect, RenderSurface surface, string viewIdentifier, double effectiveScalingRatio)
        {
            HostedSeries?.RenderAlternateView(viewportRect, windowRect, surface, viewIdentifier, effectiveScalingRatio);
        }

        /// <summary>
        /// Renders the hosted series.
        /// </summary>
        /// <param name="animate">True to animate, otherwise false.</param>
        public override void RenderSeries(bool animate)
        {
            // The base series is rendered first, and then the hosted series draws its labels.
            base.RenderSeries(animate);
            HostedSeries?.RenderSeries(animate);
        }

        /// <summary>
        /// Resolves the hosted series..
        /// </summary>
        /// <returns>The hosted series.</returns>
        protected override Series ResolveHostedSeries()
        {
            // This exposes the wrapped series to the chart, so operations that resolve a hosted
            // series act on the label series rather than on this host.
            return HostedSeries;
        }
    }
}
