/*
 * Expresses one profile point's oil, gas and water engine results as percentages of the Z3 result,
 * and exposes them paired with their phase codes.
 */
using System.Collections.Generic;


namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public class SpotReportFlowMassCalculation : SpotReportPhaseCalculations
    {
		public SpotReportFlowMassCalculation (Simulation.Results.ResultProfile resultProfile, int profileIndex) : base(resultProfile, profileIndex)
		{
			// Each phase value is divided by Z3: G4 of 30 with Z3 of 120 gives Oil 25, and a Z3 of
			// zero yields infinity or NaN rather than an exception.
			Oil = G4 / Z3 * 100;
			Gas = E4 / Z3 * 100;
			Water = H4 / Z3 * 100;

			Mixture = Oil + Gas + Water;
		}

		public IEnumerable<(string code, double value)> CodeAndValues
        {
			get
            {
				yield return (PhaseFractionCode.E4, Gas);
				yield return (PhaseFractionCode.G4, Oil);
				yield return (PhaseFractionCode.H4, Water);
			}
        }
	}
}
