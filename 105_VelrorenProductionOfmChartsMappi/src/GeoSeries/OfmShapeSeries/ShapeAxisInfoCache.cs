/*
 * Holds the numeric X and Y axes, whether each is inverted, the fast items source and its shape
 * column together in one object of settable properties with no behaviour.
 */
using System.Diagnostics.CodeAnalysis;
using Infragistics;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeSeries
{
    [ExcludeFromCodeCoverage]
    internal class ShapeAxisInfoCache
    {
        public NumericXAxis XAxis { get; set; }

        public NumericYAxis YAxis { get; set; }

        public bool XAxisIsInverted { get; set; }

        public bool YAxisIsInverted { get; set; }

        public IFastItemsSource FastItemsSource { get; set; }

        public IFastItemColumn<object> ShapeColumn { get; set; }
    }
}
