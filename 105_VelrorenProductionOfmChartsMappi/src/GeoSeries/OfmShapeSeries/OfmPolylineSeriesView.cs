/*
 * Turns the polyline series' point lists into open path geometry on Path elements. It styles them
 * through the shared shape-view helper and removes their fill and stroke when an element's values
 * are cleared.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    public class OfmPolylineSeriesView : OfmShapeSeriesViewBase
    {
        public OfmPolylineSeriesView(OfmPolylineSeries model) : base(model)
        {
        }

        protected override void ApplyData(FrameworkElement element, PathGeometry data)
        {
            // Elements that are not a Path get no geometry and keep whatever they had.
            if (element is Path path)
            {
                path.Data = data;
            }
        }

        protected override void ApplyStyling(FrameworkElement shape, object item)
        {
            base.ApplyStyling(shape, item);
            // The static helper also runs with this view, which lets it apply the view's shape
            // style and selector to the Path for the given item.
            OfmShapeSeriesViewBase.ApplyStyling(this, shape as Path, item);
        }

        protected override void ClearValues(FrameworkElement element)
        {
            base.ClearValues(element);
            element.ClearValue(System.Windows.Shapes.Shape.FillProperty);
            element.ClearValue(System.Windows.Shapes.Shape.StrokeProperty);
        }

        protected override PathGeometry GetShapeGeometry(int i, List<PointCollection> points)
        {
            return GetShapeGeometry(i, points, false);
        }

        protected internal override bool ShouldRenderShape(Rect bounds)
        {
            // A shape is drawn when its width or its height reaches the filter resolution. For
            // example, with resolution 2, bounds of 1 by 3 are drawn, while bounds of 1 by 1 are
            // skipped.
            return !(bounds.Width < ShapeModel.ShapeFilterResolutionCached) 
                || bounds.Height >= ShapeModel.ShapeFilterResolutionCached;
        }
    }
}
