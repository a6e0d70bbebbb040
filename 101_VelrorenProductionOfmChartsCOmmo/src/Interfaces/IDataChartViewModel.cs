using System.Collections.Immutable;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    /// <summary>
    /// This interface should be used on all implementations of a GraphModel (XamLineGraphViewModel, XamScatterGraphViewModel, etc)
    /// which contain a collection of entity/variable pairs and subsequently associated curves. The common logic 
    /// </summary>
    /// 
    /// <remarks>An important concept to recognize is that a "MultiChart" is really a collection of charts where X axis is shared across all of them. 
    /// In the case of GraphStacked, each 'row' will be called a MultiChart.  
    /// In the case of GraphManySeries, each 'section' will be called a MultiChart. </remarks>
    /// 
    public interface IDataChartViewModel
    {
        /// <summary>
        /// The chart list is immutable, so adding or removing a multi-chart means assigning a new
        /// list through the setter.
        /// </summary>
        ImmutableList<IMultiChartViewModel> MultiChartViewModels { get; set; }
        bool IsInteractionActivated { get; }
        bool IsMultiChart { get; }
        ICommand SendCurveToReportCommand { get; set; }
    }
}
