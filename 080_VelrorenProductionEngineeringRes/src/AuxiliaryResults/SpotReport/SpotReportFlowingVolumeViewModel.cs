/*
 * Flowing volume row of the phase fraction table. A SpotReportFlowVolumeCalculation for the given
 * profile index supplies the oil, gas, water and mixture values; they are copied once into the
 * inherited properties and never refreshed. The label comes from the resource strings.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	internal class SpotReportFlowingVolumeViewModel : SpotReportPhaseFractionViewModel
	{
		public SpotReportFlowingVolumeViewModel(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ResultProfile resultProfile, int profileIndex)
		{
			SpotReportPhaseCalculations spotReportPhaseCalculations = new SpotReportFlowVolumeCalculation(resultProfile, profileIndex);
			Oil = spotReportPhaseCalculations.Oil;
			Gas = spotReportPhaseCalculations.Gas;
			Water = spotReportPhaseCalculations.Water;
			Mixture = spotReportPhaseCalculations.Mixture;
			Label = CoreStrings.SpotReportFlowingVolume;
		}
	}
}
