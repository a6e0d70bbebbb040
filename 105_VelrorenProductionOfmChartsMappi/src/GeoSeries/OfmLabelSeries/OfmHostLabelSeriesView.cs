/*
 * Acts as the view of a host series and passes work to the series it hosts. The host calls
 * OnHostedSeriesUpdated whenever it swaps in a new hosted series, and the other internal handlers
 * from its property-change switch. Attaching the UI also attaches the hosted series' view to the
 * same canvas.
 */
using Infragistics.Controls.Charts;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries
{
    /// <summary>
    /// A view for OfmGeographicLabelSeriesHost.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfmHostLabelSeriesView<T> : SeriesView
        where T : Series
    {
        #region Properties

        /// <summary>
        /// Gets the host model
        /// </summary>
        protected OfmGeographicLabelSeriesHost<T> HostModel { get; }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">The model.</param>
        public OfmHostLabelSeriesView(OfmGeographicLabelSeriesHost<T> model)
            : base(model)
        {
            HostModel = model;
        }
        #endregion

        #region API

        /// <summary>
        /// Attaches the UI. Note: this method should be overridden to create the UI.
        /// </summary>
        /// <param name="rootCanvas">The root canvas.</param>
        public override void AttachUI(Canvas rootCanvas)
        {
            base.AttachUI(rootCanvas);
            // The hosted series' view draws on the same root canvas as this view. HostedSeries
            // must be set by now, or this line throws.
            HostModel.HostedSeries.View.AttachUI(rootCanvas);
        }

        #endregion API

        #region Internals

        internal virtual void OnHostedSeriesUpdated()
        {
            // Each binding uses the host as its source, so the hosted series takes on the host's
            // value and follows later changes without further calls. Seven properties are bound:
            // ItemsSource, Index, Brush, Outline, TransitionDuration, TransitionEasingFunction and
            // Resolution.
            Binding itemsSourceBinding = new Binding("ItemsSource") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.ItemsSourceProperty, itemsSourceBinding);

            Binding indexBinding = new Binding("Index") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.IndexProperty, indexBinding);

            Binding brushBinding = new Binding("Brush") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.BrushProperty, brushBinding);

            Binding outlineBinding = new Binding("Outline") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.OutlineProperty, outlineBinding);

            Binding transitionDurationBinding = new Binding("TransitionDuration") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.TransitionDurationProperty, transitionDurationBinding);

            Binding transitionEasingFunctionBinding = new Binding("TransitionEasingFunction") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.TransitionEasingFunctionProperty, transitionEasingFunctionBinding);

            Binding resolutionBinding = new Binding("Resolution") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.ResolutionProperty, resolutionBinding);
        }

        /// <summary>
        /// The host calls this when its ItemsSource changes. The binding made in
        /// OnHostedSeriesUpdated already carries the new value to the hosted series.
        /// </summary>
        internal void OnItemsSourceUpdated()
        {
        }

        internal void OnOpacityUpdated()
        {
        }

        /// <summary>
        /// Resolution and TransitionDuration also reach the hosted series through bindings, so
        /// these handlers do nothing further.
        /// </summary>
        internal void OnResolutionUpdated()
        {
        }

        internal void OnTransitionDurationUpdated()
        {
        }
        #endregion
    }
}
