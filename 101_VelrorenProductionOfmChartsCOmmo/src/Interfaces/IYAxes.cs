/*
 * Holds a Y axis collection and rebuilds chart data for one given Y axis.
 */
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IYAxes
    {        
        IYAxisCollectionViewModel YAxes { get; set; }

        void RebuildChartData(IYAxisViewModel yAxis);
    }
}
