/*
 * Extends the shape-series binding chain with styling and marker properties for the concrete
 * geographic shape series. Its OnHostedSeriesUpdated override runs the whole base chain first:
 * host bindings, then shape member path, brushes and filter resolution. It then binds the hosted
 * series' shape style, style selector and five marker properties to the same-named properties on
 * the model. Every one of these bindings casts the hosted series to OfmShapeSeries, so that is the
 * only hosted type this view accepts.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    internal class OfmGeographicShapeSeriesView : OfmGeographicShapeSeriesBaseView
    {
        public OfmGeographicShapeSeriesView(OfmGeographicShapeSeries model) : base(model)
        {
            // Stored as the concrete geographic shape series so its styling and marker properties
            // can serve as binding sources; unlike the base view's read-only copy, derived classes
            // may replace it.
            this.ShapeModel = model;
        }

        internal void MarkerBrushUpdated()
        {
        }

        internal void MarkerCollisionAvoidanceUpdated()
        {
        }

        internal void MarkerOutlineUpdated()
        {
        }

        internal void MarkerStyleUpdated()
        {
        }

        internal void MarkerTemplatePropertyUpdated()
        {
        }

        internal void MarkerTypeUpdated()
        {
        }

        internal override void OnHostedSeriesUpdated()
        {
            // The base chain runs first, so by the time the bindings below are added, the hosted
            // series already carries the host-level and shape-base bindings.
            base.OnHostedSeriesUpdated();
            // This cast is to OfmShapeSeries, which is narrower than the base view's
            // OfmShapeSeriesBase, so a hosted series of any other shape type throws
            // InvalidCastException here.
            var shapeStyleSelectorBinding = new Binding("ShapeStyleSelector") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.ShapeStyleSelectorProperty, shapeStyleSelectorBinding);

            var shapeStyleBinding = new Binding("ShapeStyle") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.ShapeStyleProperty, shapeStyleBinding);

            var markerBrushBinding = new Binding("MarkerBrush") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.MarkerBrushProperty, markerBrushBinding);

            var markerOutlineBinding = new Binding("MarkerOutline") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.MarkerOutlineProperty, markerOutlineBinding);

            var markerTypeBinding = new Binding("MarkerType") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.MarkerTypeProperty, markerTypeBinding);

            var markerTemplateBinding = new Binding("MarkerTemplate") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.MarkerTemplateProperty, markerTemplateBinding);

            var markerCollisionAvoidanceBinding = new Binding("MarkerCollisionAvoidance") { Source = this.ShapeModel };
            ((OfmShapeSeries)this.ShapeModel.HostedSeries).SetBinding(OfmShapeSeries.MarkerCollisionAvoidanceProperty, markerCollisionAvoidanceBinding);
        }

        internal void ShapeStyleSelectorUpdated()
        {
        }

        internal void ShapeStyleUpdated()
        {
        }

        protected OfmGeographicShapeSeries ShapeModel { get; set; }
    }
}
