/*
 * Phase envelope chart for a spot report, built by SpotReportChartViewModel with the unit settings
 * from the service directory. The index is passed through, so an index above zero adds the
 * operating point and the PT profile to the parsed lines.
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
	internal class SpotReportPhaseEnvelopeViewModel : SpotReportChartViewModel
	{
		public SpotReportPhaseEnvelopeViewModel(ResultProfile resultProfile, SpotReportObject reportObject, PlotParser parser, int index) : base(ServiceDirectory.GetService<IUnitServiceSettings>(), resultProfile, reportObject, parser, index)
		{
		}
	}
}
