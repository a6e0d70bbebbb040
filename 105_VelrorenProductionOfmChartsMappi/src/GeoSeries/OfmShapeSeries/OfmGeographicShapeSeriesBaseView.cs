/*
 * Keeps a hosted shape series in step with its geographic wrapper by binding the inner series'
 * properties to the wrapper model. When the hosted series is set up, OnHostedSeriesUpdated runs
 * the host-level bindings from the base view. It then binds shape member path, actual brush,
 * actual outline and shape filter resolution to the model's properties of the same names.
 * OnSeriesViewerUpdated separately binds the inner series' X and Y axes to the model's series
 * viewer. Both methods cast and dereference HostedSeries, so it must be set before either runs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    internal class OfmGeographicShapeSeriesBaseView : OfmHostShapeSeriesView<OfmShapeSeriesBase>
    {
        public OfmGeographicShapeSeriesBaseView(OfmGeographicShapeSeriesBase model) : base(model)
        {
            // Kept with its own narrower type so the shape-specific properties used as binding
            // sources below can be reached without casting the base view's HostModel.
            this.ShapeBaseModel = model;
        }

        internal void ActualBrushUpdated()
        {
            
        }

        internal void ActualOutlineUpdated()
        {
            
        }

        internal override void OnHostedSeriesUpdated()
        {
            base.OnHostedSeriesUpdated();
            // Each binding has an explicit source and a property path, and SetBinding replaces any
            // earlier binding on the same target property, so calling this method again rebinds
            // rather than stacking bindings.
            var shapeMemberPathBinding = new Binding("ShapeMemberPath") { Source = ShapeBaseModel };
            ((OfmShapeSeriesBase)ShapeBaseModel.HostedSeries).SetBinding(OfmShapeSeriesBase.ShapeMemberPathProperty, shapeMemberPathBinding);

            var actualBrushBinding = new Binding("ActualBrush") { Source = ShapeBaseModel };
            ((OfmShapeSeriesBase)ShapeBaseModel.HostedSeries).SetBinding(Series.ActualBrushProperty, actualBrushBinding);

            var actualOutlineBinding = new Binding("ActualOutline") { Source = ShapeBaseModel };
            ((OfmShapeSeriesBase)ShapeBaseModel.HostedSeries).SetBinding(Series.ActualOutlineProperty, actualOutlineBinding);

            var shapeFilterResolutionBinding = new Binding("ShapeFilterResolution") { Source = ShapeBaseModel };
            ((OfmShapeSeriesBase)ShapeBaseModel.HostedSeries).SetBinding(OfmShapeSeriesBase.ShapeFilterResolutionProperty, shapeFilterResolutionBinding);
        }

        internal void OnSeriesViewerUpdated()
        {
            // The series viewer is read once, when the binding is built, so if the model later
            // gets a different viewer the axes stay bound to the old one until this method runs
            // again.
            var xAxisBinding = new Binding("XAxis") { Source = ShapeBaseModel.SeriesViewer };
            ((OfmShapeSeriesBase)ShapeBaseModel.HostedSeries).SetBinding(OfmShapeSeriesBase.XAxisProperty, xAxisBinding);

            var yAxisBinding = new Binding("YAxis") { Source = ShapeBaseModel.SeriesViewer };
            ((OfmShapeSeriesBase)ShapeBaseModel.HostedSeries).SetBinding(OfmShapeSeriesBase.YAxisProperty, yAxisBinding);
        }

        internal void ShapeFilterResolutionUpdated()
        {
        }

        internal void ShapeMemberPathUpdated()
        {
            
        }

        internal void ThicknessUpdated()
        {
        }

        private OfmGeographicShapeSeriesBase ShapeBaseModel { get; }
    }
}
