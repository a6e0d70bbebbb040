/*
 * Serves a wrapper series that hosts an inner series of type T and hands both drawing and common
 * settings on to that inner series. AttachUI gives the hosted series' own view the same root
 * canvas, so the inner series draws into this view's visual tree. OnHostedSeriesUpdated binds the
 * inner series' items source, index, brush, outline, transition duration and easing, resolution
 * and tag to the wrapper. Derived views override it, call this version first, then add their own
 * bindings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmHostShapeSeriesView<T> : SeriesView where T : Series
    {
        public OfmHostShapeSeriesView(OfmGeographicShapeSeriesHost<T> model)
            : base(model)
        {
            this.HostModel = model;
        }

        public override void AttachUI(Canvas rootCanvas)
        {
            base.AttachUI(rootCanvas);
            // HostedSeries and its View must both be non-null at this point, because they are
            // dereferenced without a check.
            this.HostModel.HostedSeries.View.AttachUI(rootCanvas);
        }

        internal virtual void OnHostedSeriesUpdated()
        {
            var itemsSourceBinding = new Binding("ItemsSource") { Source = HostModel};
            HostModel.HostedSeries.SetBinding(Series.ItemsSourceProperty, itemsSourceBinding);

            var indexBinding = new Binding("Index") { Source = HostModel};
            HostModel.HostedSeries.SetBinding(Series.IndexProperty, indexBinding);

            var brushBinding = new Binding("Brush") { Source = HostModel};
            HostModel.HostedSeries.SetBinding(Series.BrushProperty, brushBinding);

            var outlineBinding = new Binding("Outline") { Source = HostModel};
            HostModel.HostedSeries.SetBinding(Series.OutlineProperty, outlineBinding);

            var transitionDurationBinding = new Binding("TransitionDuration") { Source = HostModel};
            HostModel.HostedSeries.SetBinding(Series.TransitionDurationProperty, transitionDurationBinding);

            var transitionEasingFunctionBinding = new Binding("TransitionEasingFunction") { Source = HostModel};
            HostModel.HostedSeries.SetBinding(Series.TransitionEasingFunctionProperty, transitionEasingFunctionBinding);

            var resolutionBinding = new Binding("Resolution") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(Series.ResolutionProperty, resolutionBinding);

            // Tag is a FrameworkElement property rather than a Series one, so whatever the wrapper
            // carries in Tag is mirrored onto the inner series as well.
            var tagBinding = new Binding("Tag") { Source = HostModel };
            HostModel.HostedSeries.SetBinding(FrameworkElement.TagProperty, tagBinding);
        }

        internal void OnItemsSourceUpdated()
        {
        }

        internal void OnOpacityUpdated()
        {
        }

        internal void OnResolutionUpdated()
        {
        }

        internal void OnTransitionDurationUpdated()
        {
        }

        protected OfmGeographicShapeSeriesHost<T> HostModel { get; }
    }
}
