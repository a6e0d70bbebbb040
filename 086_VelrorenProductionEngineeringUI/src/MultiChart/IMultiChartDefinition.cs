/*
 * Describes one chart in a multi-chart grid: title, automation id, legend flag, its series, and
 * optional percentages for lowering the minimum and raising the maximum Y value.
 */
namespace Velroren.Production.Engineering.UI.MultiChart
{
    using System.Collections.Generic;

    public interface IMultiChartDefinition
    {
        string ChartTitle { get; }

        string ChartAutomationId { get; }

        bool ShowLegend { get; }

        IEnumerable<IMultiChartSeries> Series { get; }

        double? PercentToReduceMinYValue { get; }

        double? PercentToIncreaseMaxYValue { get; }
    }
}
