/*
 * Derives phase volumes from inherited values and exposes gas, oil and water with their codes;
 * Mixture is left out of CodeAndValues.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public class SpotReportFlowVolumeCalculation : SpotReportPhaseCalculations
    {
        public IEnumerable<(string, double)> CodeAndValues
        {
            get
            {
                yield return ("12_11", Gas);
                yield return ("20_11", Oil);
                yield return ("FGH208", Water);
            }
        }

        public SpotReportFlowVolumeCalculation(Simulation.Results.ResultProfile resultProfile, int profileIndex)
            : base(resultProfile, profileIndex)
        {
            // The base constructor runs first. For example, O=2 and N=0.25 give Oil 150 and Water
            // 50, which sum to O×100.
            Oil = O * (1 - N) * 100;
            Gas = J4 * 100;
            Water = O * N * 100;
            Mixture = Oil + Gas + Water;
        }
    }
}
