/*
 * View model contract for one chart: its area definition, a refresh call, a visibility flag and an
 * automation id.
 */
namespace Velroren.Production.Engineering.UI.MultiChart
{
    using Velroren.Production.Engineering.UI.Chart;

    public interface IChartDefinitionViewModel
    {
        ChartAreaDefinition ChartAreaDefinition { get; set; }

        void RefreshChart();

        bool IsVisible { get; }

        string ChartAutomationId { get; }
    }
}
