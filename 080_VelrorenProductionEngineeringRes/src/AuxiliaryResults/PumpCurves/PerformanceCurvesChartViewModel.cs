/*
 * A chart view model for the pump performance plot, which sets up a PerformanceChartProvider and
 * then loads the chart.
 */
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Tree;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public class PerformanceCurvesChartViewModel : PumpCurvesChartViewModel
    {
        public PerformanceCurvesChartViewModel(ResultProfile resultProfile, PumpCurvesReportObject reportObject, PlotParser parser, ResultNode resultNode, TaskExecution taskExecution) :
            base(ServiceDirectory.GetService<IUnitServiceSettings>(), resultProfile, reportObject, parser, resultNode, taskExecution)
        {
            // The provider and ChartDefinition must exist before LoadChart runs.
            Initialize();
            LoadChart();
        }
        private void Initialize()
        {
            // DetailViewModel is passed as the pump properties that supply frequency, flowrate
            // factor and current flowrate.
            chartProvider = new PerformanceChartProvider(unitServiceSettings, resultProfile, reportObject, DetailViewModel);
            chartProvider.LineThickness = 2;
            chartProvider.ShowInLegend = false;
            // The legend is switched off in three places: the provider, the chart definition, and
            // the legend tree item's check state.
            ChartDefinition = RegisterContent(chartProvider.CreateChart());
            ChartDefinition.ToggleToGridHidden = false;
            ChartDefinition.CanShowLegend = false;
            ((TreeItemViewModel)ChartDefinition.Legend).IsChecked = false;
        }

    }
}
