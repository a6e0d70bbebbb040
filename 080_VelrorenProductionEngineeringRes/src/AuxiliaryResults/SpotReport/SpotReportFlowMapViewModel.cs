/*
 * Flow map chart for a spot report, built by SpotReportChartViewModel with the unit settings from
 * the service directory. No profile index is passed, so the default of -1 keeps the operating
 * point and the PT profile off the chart.
 */
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common;
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	internal class SpotReportFlowMapViewModel : SpotReportChartViewModel
	{
		public SpotReportFlowMapViewModel(ResultProfile resultProfile, SpotReportObject reportObject, PlotParser parser, SpotReportType type) : base(ServiceDirectory.GetService<IUnitServiceSettings>(), resultProfile, reportObject, parser)
		{
		}
	}
}
