// Written for this build: the first commit's annotation and grid layers draw open lines with this
// map series but no part holds it. Made as OfmGeographicShapeControlSeries is, over a polyline
// series.
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    /// <summary>Open lines on the map: it hosts an OfmPolylineSeries and hands it its style.</summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeographicPolylineSeries : OfmGeographicShapeSeriesBase
    {
        public static readonly DependencyProperty ShapeStyleProperty = DependencyProperty.Register(nameof(ShapeStyle),
            typeof(Style), typeof(OfmGeographicPolylineSeries), new PropertyMetadata(null,
            (sender, e) => ((OfmGeographicPolylineSeries)sender).HostedSeries?.SetValue(OfmPolylineSeries.ShapeStyleProperty, e.NewValue)));

        public OfmGeographicPolylineSeries()
        {
            DefaultStyleKey = typeof(OfmGeographicPolylineSeries);
        }

        public Style ShapeStyle
        {
            get => (Style)GetValue(ShapeStyleProperty);
            set => SetValue(ShapeStyleProperty, value);
        }

        protected override OfmShapeSeriesBase CreateSeries()
        {
            return new OfmPolylineSeries();
        }
    }
}
