/*
 * Variable speed pump curves view. It resolves unit settings from ServiceDirectory, builds a
 * PumpCurvesChartProvider and its chart over the pump detail view model, and starts loading
 * curves.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults.PumpCurves
{
    public class VariableSpeedChartViewMode: PumpCurvesChartViewModel
    {
        public VariableSpeedChartViewMode(ResultProfile resultProfile, PumpCurvesReportObject reportObject, PlotParser parser, ResultNode resultNode, TaskExecution taskExecution) 
            : base(ServiceDirectory.GetService<IUnitServiceSettings>(), resultProfile, reportObject, parser, resultNode, taskExecution)
        {
            // Initialize must come first, because LoadChart uses the chartProvider and
            // ChartDefinition it sets.
            Initialize();
            LoadChart();
        }

        private void Initialize()
        {
            chartProvider = new PumpCurvesChartProvider(unitServiceSettings, resultProfile, reportObject, DetailViewModel);
            ChartDefinition = RegisterContent<ChartAreaDefinition>(chartProvider.CreateChart());
            ChartDefinition.ToggleToGridHidden = false;
            // A thickness of 3 replaces every series' own thickness. With ShowInLegend false and
            // the legend disabled and unchecked, no legend entries are shown.
            chartProvider.LineThickness = 3;
            chartProvider.ShowInLegend = false;
            ChartDefinition.CanShowLegend = false;
            ChartDefinition.Legend.IsChecked = false;
        }
    }
}
