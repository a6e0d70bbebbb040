using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.CalculationFiles.MultiPhaseBoosterDefinition;
using Velroren.Production.Engineering.Model.StandardDomain.Parameter;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Unit;
using ActiproSoftware.Windows.Media;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.Common.Util;
using Velroren.Production.Engineering.UI.Chart.Shapes;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.UI.Tree;
using Velroren.Ocean.Units.Utility;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    /// <summary>
    /// Builds a chart, gives skeleton series and then the real ones, and puts them on the chart.
    /// </summary>
    internal interface IAuxiliaryChartProvider
    {
        ChartAreaDefinition CreateChart();

        IEnumerable<AuxiliarySeries> GetAuxiliarySeries(PlotParser parser);

        IEnumerable<AuxiliarySeries> GetSkeletonSeries();

        void SetChartSeries(ChartAreaDefinition chart, IEnumerable<AuxiliarySeries> seriesData);
    }
}
