using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.UI.MultiChart
{
    /// <summary>The chart area of one chart of a multi-chart view, titled after its definition.</summary>
    public class MultiChartAreaDefinition : ChartAreaDefinition
    {
        public MultiChartAreaDefinition(IMultiChartDefinition definition)
            : base(definition.ChartTitle)
        {
        }
    }
}
