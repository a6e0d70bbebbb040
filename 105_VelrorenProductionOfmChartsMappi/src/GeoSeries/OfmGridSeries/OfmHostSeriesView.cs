namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Infragistics.Controls.Charts;
    using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;

    /// <summary>
    /// Represents the view of a series that hosts another series to display a geographic grid.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfmHostSeriesView<T> : SeriesView where T : Series
    {
        #region Constructors and Destructors

        /// <inheritdoc />
        public OfmHostSeriesView(OfmGeographicMapGridHost<T> model)
            : base(model)
        {
            this.HostModel = model;
        }

        /// <summary>The view of a map series host (the other host kind).</summary>
        public OfmHostSeriesView(OfmGeographicMapSeriesHost<T> model)
            : base(model)
        {
            this.HostModel = model;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the model that this view renders data for.
        /// </summary>
        protected Series HostModel { get; }

        /// <summary>The series the host drives, of either host kind.</summary>
        private T HostedSeries => (this.HostModel as OfmGeographicMapGridHost<T>)?.HostedSeries ?? (this.HostModel as OfmGeographicMapSeriesHost<T>)?.HostedSeries;

        #endregion

        #region Public Methods and Operators

        /// <inheritdoc />
        public override void AttachUI(Canvas rootCanvas)
        {
            base.AttachUI(rootCanvas);
            // The hosted series draws onto the same root canvas as the host. HostedSeries and its
            // View must already exist when the UI is attached.
            this.HostedSeries.View.AttachUI(rootCanvas);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the HostedSeries in its host is set. The base implementation binds several hosted series
        /// properties to the equivalent host properties.
        /// </summary>
        internal virtual void OnHostedSeriesUpdated()
        {
            // All bindings use the host itself as their source, so the host's values always flow
            // to the hosted series. Opacity and SyncLink are not bound here.
            var itemsSource = new Binding("ItemsSource") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.ItemsSourceProperty, itemsSource);

            var index = new Binding("Index") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.IndexProperty, index);

            var brandBind = new Binding("Brush") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.BrushProperty, brandBind);

            var outlineBrush = new Binding("Outline") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.OutlineProperty, outlineBrush);

            var transitionDuration = new Binding("TransitionDuration") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.TransitionDurationProperty, transitionDuration);

            var transitionEasingFunction = new Binding("TransitionEasingFunction") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.TransitionEasingFunctionProperty, transitionEasingFunction);

            var resolution = new Binding("Resolution") { Source = this.HostModel };
            this.HostedSeries.SetBinding(Series.ResolutionProperty, resolution);
        }

        /// <summary>
        /// Called when the ItemsSource on the series host is updated.
        /// </summary>
        internal void OnItemsSourceUpdated()
        {
        }

        /// <summary>
        /// Called when the Opacity on the series host is updated.
        /// </summary>
        internal void OnOpacityUpdated()
        {
        }

        /// <summary>
        /// Called when the Resolution on the series host is updated.
        /// </summary>
        internal void OnResolutionUpdated()
        {
        }

        /// <summary>
        /// Called when the TransitionDuration on the series host is updated.
        /// </summary>
        internal void OnTransitionDurationUpdated()
        {
        }

        #endregion
    }
}
