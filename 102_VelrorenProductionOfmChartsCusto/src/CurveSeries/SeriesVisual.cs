/*
 * A VisualHost tagged with an integer index that is fixed when it is created.
 */
using Velroren.Production.Ofm.Charts.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    public class SeriesVisual : VisualHost
    {
        public int Index { get; }

        public SeriesVisual(int index)
        {
            Index = index;
        }
    }
}
