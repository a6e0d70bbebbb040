/*
 * The same chart-provider steps, typed for multiphase booster performance series. CreateChart
 * builds the chart area, the two Get methods build placeholder or parsed performance series, and
 * SetChartSeries places a set of series on a chart.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Tree;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    internal interface IMultiphaseBoosterChartProvider
    {
        ChartAreaDefinition CreateChart();

        IEnumerable<MultiphaseBoosterPerfSeries> GetPerformanceSeries(PlotParser parser);

        /// <summary>
        /// Placeholder series, for display before the parsed data is ready.
        /// </summary>
        IEnumerable<MultiphaseBoosterPerfSeries> GetSkeletonPerformanceSeries();
        void SetChartSeries(ChartAreaDefinition chart, IEnumerable<MultiphaseBoosterPerfSeries> seriesData);
    }
}
