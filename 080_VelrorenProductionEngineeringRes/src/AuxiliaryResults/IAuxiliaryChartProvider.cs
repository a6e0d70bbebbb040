/*
 * Contract for building an auxiliary result chart. CreateChart makes the chart area and
 * GetSkeletonSeries gives placeholder series to show first. GetAuxiliarySeries builds the real
 * series from a plot parser, and SetChartSeries puts a set of series onto a chart.
 * PumpCurvesChartProvider has the same four members.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.UI.Tree;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    internal interface IAuxiliaryChartProvider
    {
        ChartAreaDefinition CreateChart();

        IEnumerable<AuxiliarySeries> GetAuxiliarySeries(PlotParser parser);

        IEnumerable<AuxiliarySeries> GetSkeletonSeries();

        void SetChartSeries(ChartAreaDefinition chart, IEnumerable<AuxiliarySeries> seriesData);
    }
}
