/*
 * Connects a geographic bubble series model to the inner bubble series it hosts, using data
 * binding. When the hosted series is updated, the view binds each display, sizing, coloring,
 * labeling and point-filter property of the inner series to the model property of the same name,
 * with longitude mapped to X and latitude to Y. When the series viewer changes, it binds the inner
 * series' axes to that viewer's axes. The model or the viewer is the binding source in every case,
 * so later value changes on them reach the inner series through the binding engine, not by direct
 * assignment.
 */
using Infragistics.Controls.Charts;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmGridSeries;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries
{
    /// <summary>
    /// View for the bubble series model. It keeps its own reference typed as
    /// OfmGeographicBubbleSeries so the bindings can use it as their source, while the base view is
    /// handed the same object.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeographicBubbleSeriesView : OfmHostSeriesView<OfmGeoBubbleSeries>
    {
        /// <summary>
        /// This is the same object passed to the base constructor, and every binding in this class
        /// uses it as Source. Replacing it later does not retarget bindings already set; they
        /// follow only after OnHostedSeriesUpdated or OnSeriesViewerUpdated runs again.
        /// </summary>
        public OfmGeographicBubbleSeries OfmGeographicBubbleModel { get; set; }

        public OfmGeographicBubbleSeriesView(OfmGeographicBubbleSeries model) : base(model)
        {
            OfmGeographicBubbleModel = model;
        }

        internal override void OnHostedSeriesUpdated()
        {
            // Base handling runs first, then the model's properties are bound onto whatever series
            // HostedSeries currently holds.
            base.OnHostedSeriesUpdated();

            // Binding paths are strings resolved against the model at runtime. A misspelled or
            // renamed model property leaves the target at its default and only logs a binding
            // error, rather than throwing. Longitude feeds the X member path and latitude the Y
            // member path, so each item's longitude value is read as its horizontal position.
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.XMemberPathProperty,
                new Binding("LongitudeMemberPath") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.YMemberPathProperty,
                new Binding("LatitudeMemberPath") { Source = OfmGeographicBubbleModel });
            // SetBinding replaces any earlier binding on the same target property, so running this
            // method again for the same inner series does not stack bindings.
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.PointSizeActionProperty,
                new Binding("PointSizeAction") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.PointColorActionProperty,
                new Binding("PointColorAction") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.PointShapeActionProperty,
                new Binding("PointShapeAction") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.DefaultRadiusProperty,
                new Binding("DefaultRadius") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.DefaultFillProperty,
                new Binding("DefaultFill") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.DefaultShapeProperty,
                new Binding("DefaultShape") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.UseHeatMapProperty,
                new Binding("UseHeatMap") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ShowLabelsProperty,
                new Binding("ShowLabels") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.LabelSettingsProperty,
                new Binding("LabelSettings") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.SplitOverlapsProperty,
                new Binding("SplitOverlaps") { Source = OfmGeographicBubbleModel });
            // ColorScale and the SizeByMin/SizeByMax and ColorByMin/ColorByMax pairs below are
            // separate bindings, so each end of a range follows its own model property
            // independently.
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ColorScaleProperty,
                new Binding("ColorScale") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.SizeByMinProperty,
                new Binding("SizeByMin") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.SizeByMaxProperty,
                new Binding("SizeByMax") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ColorByMinProperty,
                new Binding("ColorByMin") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ColorByMaxProperty,
                new Binding("ColorByMax") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.LabelNameTypeProperty,
                new Binding("LabelNameType") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ShowHighlightsProperty,
                new Binding("ShowHighlights") { Source = OfmGeographicBubbleModel });
            // MinRadius and MaxRadius are bound separately, and nothing here checks that the
            // minimum stays below the maximum, so any ordering rule is left to the inner series.
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.MinRadiusProperty,
                new Binding("MinRadius") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.MaxRadiusProperty,
                new Binding("MaxRadius") { Source = OfmGeographicBubbleModel });
            // The point-filter flags are bound last. The order of these calls does not affect the
            // resulting values, because each binding targets a distinct property.
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ShowEmptyPointsProperty,
                new Binding("ShowEmptyPoints") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ShowHollowPointsProperty,
                new Binding("ShowHollowPoints") { Source = OfmGeographicBubbleModel });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.ShowZeroPointsProperty,
                new Binding("ShowZeroPoints") { Source = OfmGeographicBubbleModel });
        }
        internal void OnHeatMaximumColorPropertyUpdated()
        {
            
        }

        internal void OnHeatMaximumPropertyUpdated()
        {
            
        }

        internal void OnHeatMinimumColorPropertyUpdated()
        {
            
        }

        internal void OnHeatMinimumPropertyUpdated()
        {
            
        }

        internal void OnColorScalePropertyUpdated()
        {
            
        }

        internal void OnLatitudeMemberPathUpdated()
        {
            
        }

        internal void OnLongitudeMemberPathUpdated()
        {
            
        }

        internal void OnPointSizeActionUpdated()
        {
            
        }

        internal void OnPointColorActionUpdated()
        {
            
        }

        internal void OnPointShapeActionUpdated()
        {
            
        }

        internal void OnUseHeatMapUpdated()
        {
            
        }

        internal void OnShowEmptyPointsUpdated()
        {
            
        }

        internal void OnShowZeroPointsUpdated()
        {
            
        }

        internal void OnDefaultRadiusPropertyUpdated()
        {
            
        }

        internal void OnDefaultFillPropertyUpdated()
        {
            
        }

        internal void OnDefaultShapePropertyUpdated()
        {
            
        }

        internal void OnShowLabelsPropertyUpdated()
        {
            
        }

        internal void OnShowHighlightsPropertyUpdated()
        {
            
        }

        internal void OnLabelSettingsPropertyUpdated()
        {
            
        }

        internal void OnSplitOverlapsPropertyUpdated()
        {
            
        }

        /// <summary>
        /// Binds the inner series' X and Y axes to the current viewer's axes. The viewer object is
        /// captured as Source at call time, so if the model moves to another viewer, this must run
        /// again for the axes to follow.
        /// </summary>
        internal void OnSeriesViewerUpdated()
        {
            // A missing model or a missing inner series ends the call, since there is no binding
            // target.
            if (OfmGeographicBubbleModel?.HostedSeries == null)
            {
                return;
            }

            // The paths XAxis and YAxis are looked up on the viewer object itself, so a viewer
            // without those properties leaves the inner series' axes unset.
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.XAxisProperty,
                new Binding("XAxis") { Source = OfmGeographicBubbleModel.SeriesViewer });
            BindingOperations.SetBinding(OfmGeographicBubbleModel.HostedSeries, OfmGeoBubbleSeries.YAxisProperty,
                new Binding("YAxis") { Source = OfmGeographicBubbleModel.SeriesViewer });
        }

        internal void OnXAxisUpdated()
        {
            
        }

        internal void OnYAxisUpdated()
        {
            
        }
    }
}
