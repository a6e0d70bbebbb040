namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Infragistics;
    using Infragistics.Controls;
    using Infragistics.Controls.Charts;
    using Infragistics.Controls.Charts.VisualData;

    /// <summary>
    /// Base class for OFM Grid Series that host Infragistics series that resolve to
    /// GeographicMapSeriesView for rendering.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract class OfmGeographicMapGridHost<T> : Series
        where T : Series
    {
        #region Fields

        /// <summary>
        /// The dependency property holding the value of the OfmGeographicMapGridHost.VisibleFromScale. CLR property accessor should be
        /// used for getting and setting values.
        /// </summary>
        public static readonly DependencyProperty VisibleFromScaleProperty = DependencyProperty.Register(
            nameof(VisibleFromScale),
            typeof(double),
            typeof(OfmGeographicMapGridHost<T>),
            new PropertyMetadata(
                1.0,
                (sender, e) =>
                {
                    ((OfmGeographicMapGridHost<T>)sender).RaisePropertyChanged(
                        nameof(VisibleFromScale),
                        e.OldValue,
                        e.NewValue);
                }));

        private T _hostedSeries;

        #endregion

        #region Constructors and Destructors

        /// <inheritdoc />
        protected OfmGeographicMapGridHost()
        {
            // The constructor calls the abstract CreateSeries before a derived constructor body
            // has run, so an override must not depend on fields that the derived constructor sets.
            // The setter then calls OnHostedSeriesUpdated, which uses HostView, so HostView must
            // already be assigned by the time the base Series constructor has finished.
            this.HostedSeries = this.CreateSeries();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Specifies the scale above and including which the series is rendered.
        /// </summary>
        public double VisibleFromScale
        {
            get
            {
                return (double)this.GetValue(VisibleFromScaleProperty);
            }

            set
            {
                this.SetValue(VisibleFromScaleProperty, value);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the hosted series that is added to the same SeriesViewer. If the hosted series is set, its properties that have corresponding
        /// properties on the host are bound to them at the time the series is set.
        /// </summary>
        protected internal T HostedSeries
        {
            get
            {
                return this._hostedSeries;
            }

            private set
            {
                // Setting the same instance again is ignored, so bindings are not rebuilt and
                // cursor events are not disabled a second time.
                if (!Equals(this.HostedSeries, value))
                {
                    this._hostedSeries = value;

                    this.OnHostedSeriesUpdated();
                }
            }
        }

        /// <summary>
        /// Gets or sets the view of the series.
        /// </summary>
        internal OfmHostSeriesView<T> HostView { get; set; }

        /// <inheritdoc />
        public override bool IsGeographic
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <inheritdoc />
        public override object GetItem(Point world)
        {
            return this.GetSeriesItem(this.HostedSeries, world);
        }

        /// <inheritdoc />
        public override void RenderAlternateView(
            Rect viewportRect,
            Rect windowRect,
            RenderSurface surface,
            string viewIdentifier,
            double effectiveScalingRatio)
        {
            this.HostedSeries?.RenderAlternateView(
                viewportRect,
                windowRect,
                surface,
                viewIdentifier,
                effectiveScalingRatio);
        }

        /// <inheritdoc />
        public override void RenderSeries(bool animate)
        {
            base.RenderSeries(animate);
            this.HostedSeries?.RenderSeries(animate);
        }

        #endregion

        #region Methods

        private void ApplyVisibleFromScale()
        {
            // Nothing happens until both the viewer and the hosted series exist. The SeriesViewer
            // case calls this again once the viewer is attached.
            if (this.SeriesViewer != null && this.HostedSeries != null)
            {
                // The hosted series is hidden when the visible window is wider than
                // VisibleFromScale. With the default of 1.0, it stays visible while the window
                // width is 1.0 or less and collapses at a width of 1.5. Equal widths count as
                // visible.
                this.HostedSeries.Visibility = this.SeriesViewer.ActualWindowRect.Width > this.VisibleFromScale
                                                   ? Visibility.Collapsed
                                                   : Visibility.Visible;
            }
        }

        /// <summary>
        /// Template method that is called when a hosted series needs to be created and set to the
        /// HostedSeries property.
        /// </summary>
        /// <returns>The hosted series to create.</returns>
        protected abstract T CreateSeries();

        /// <inheritdoc />
        protected override SeriesView CreateView()
        {
            return new OfmHostSeriesView<T>(this);
        }

        /// <inheritdoc />
        protected override void ExportVisualDataOverride(SeriesVisualData svd)
        {
            base.ExportVisualDataOverride(svd);

            // A null HostedSeries fails this pattern, so the export then holds only the host's own
            // data.
            if (this.HostedSeries is Series hostSeries)
            {
                var seriesVisibleData = hostSeries.ExportVisualData();
                foreach (var data in seriesVisibleData.Shapes)
                {
                    svd.Shapes.Add(data);
                }

                foreach (var visualData in seriesVisibleData.MarkerShapes)
                {
                    svd.MarkerShapes.Add(visualData);
                }

                // The pixel buffer is replaced outright rather than merged, so the hosted series'
                // pixels win over any pixels the base export wrote.
                svd.Pixels = seriesVisibleData.Pixels;
                svd.PixelWidth = seriesVisibleData.PixelWidth;
            }
        }

        /// <summary>
        /// Called when HostedSeries is updated. The base implementation calls OnHostedSeriesUpdated on the view
        /// instance.
        /// </summary>
        protected virtual void OnHostedSeriesUpdated()
        {
            // The host answers cursor queries through GetItem, so the hosted series is kept from
            // raising cursor events of its own.
            this.DisableCursorEventsForSeries(this.HostedSeries);
            this.HostView.OnHostedSeriesUpdated();
        }

        /// <inheritdoc />
        protected override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            this.HostView = (OfmHostSeriesView<T>)view;
        }

        /// <inheritdoc />
        protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
        {
            base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);
            switch (propertyName)
            {
                case nameof(this.SeriesViewer):
                    // The hosted series must share the host's viewer to render, so it follows
                    // every viewer change. This assumes HostedSeries is not null.
                    this.HostedSeries.SeriesViewer = this.SeriesViewer;
                    if (oldValue is SeriesViewer old)
                    {
                        // The handler is moved from the old viewer to the new one, so a replaced
                        // viewer no longer drives visibility and no handler is attached twice.
                        old.ActualWindowRectChanged -= this.SeriesViewer_ActualWindowRectChanged;
                    }

                    if (this.SeriesViewer != null)
                    {
                        this.SeriesViewer.ActualWindowRectChanged += this.SeriesViewer_ActualWindowRectChanged;
                    }

                    // Visibility is applied right away, because no window change may happen after
                    // attaching.
                    this.ApplyVisibleFromScale();
                    break;
                case nameof(this.SyncLink):
                    // SyncLink and Index are copied by hand here. Index is also bound in the view,
                    // so either path keeps the two values in step.
                    this.HostedSeries.SyncLink = this.SyncLink;
                    break;
                case nameof(this.VisibleFromScale):
                    this.ApplyVisibleFromScale();
                    break;
                case nameof(this.Index):
                    this.HostedSeries.Index = this.Index;
                    break;
                case nameof(this.ItemsSource):
                    // ItemsSource, Resolution and TransitionDuration already reach the hosted
                    // series through bindings. These view hooks add nothing unless they are given
                    // a body.
                    this.HostView.OnItemsSourceUpdated();
                    break;
                case nameof(this.Resolution):
                    this.HostView.OnResolutionUpdated();
                    break;
                case nameof(this.TransitionDuration):
                    this.HostView.OnTransitionDurationUpdated();
                    break;
                case nameof(this.Opacity):
                    this.HostView.OnOpacityUpdated();
                    break;
            }
        }

        /// <inheritdoc />
        protected override Series ResolveHostedSeries()
        {
            return this.HostedSeries;
        }

        /// <summary>
        /// Called when the visible area of the map underlay is modified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RectChangedEventArgs"/> instance containing the event data.</param>
        private void SeriesViewer_ActualWindowRectChanged(object sender, RectChangedEventArgs e)
        {
            this.ApplyVisibleFromScale();
        }

        #endregion
    }
}
