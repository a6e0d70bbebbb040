/*
 * Builds the viscosity correction factor choices for a pump manufacturer. Each choice pairs an Id,
 * display text taken from the enum name and the enum value itself. The method is an iterator, so
 * its body runs only when the result is enumerated, and it runs again on each new enumeration.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
namespace Velroren.Production.Engineering.ESPDesign
{
    public class ViscosityCorrectionFactorViewModel
    {
        public int Id { get; set; }
        public string Factor { get; set; }
        public ViscosityCorrectionFactors CorrectionFactorType { get; set; }

        /// <summary>
        /// Example: "REDA" yields Centrilift (Id 0), Reda (1) and Turzo (2); "centrilift" yields
        /// Centrilift and Turzo.
        /// </summary>
        public static IEnumerable<ViscosityCorrectionFactorViewModel> GetCorrectionFactorsForPump(string manufacturer)
        {
            var redaCorrFactorViewModel = new ViscosityCorrectionFactorViewModel()
            {
                Id = 1,
                Factor = ViscosityCorrectionFactors.Reda.ToString(),
                CorrectionFactorType = ViscosityCorrectionFactors.Reda
            };

            // Ids follow the factor type, not the position in the list, so Centrilift keeps Id 0
            // in every list it appears in.
            var manCentrilift = new ViscosityCorrectionFactorViewModel()
            {
                Id = 0,
                Factor = ViscosityCorrectionFactors.Centrilift.ToString(),
                CorrectionFactorType = ViscosityCorrectionFactors.Centrilift
            };

            var turzoCorrFactorViewModel = new ViscosityCorrectionFactorViewModel()
            {
                Id = 2,
                Factor = ViscosityCorrectionFactors.Turzo.ToString(),
                CorrectionFactorType = ViscosityCorrectionFactors.Turzo
            };

            // Because of deferred execution, a null or blank manufacturer throws nothing and
            // simply gives an empty sequence once enumerated.
            if (string.IsNullOrWhiteSpace(manufacturer))
            {
                yield break;
            }

            // Only case is ignored: "Reda " with a trailing space does not match and falls through
            // to the Turzo-only branch.
            if (manufacturer.Equals("Reda", StringComparison.OrdinalIgnoreCase))
            {
                // For Reda pumps, Centrilift, Reda and Turzo correction factors are applicable to the pump.
                yield return manCentrilift;
                yield return redaCorrFactorViewModel;
                yield return turzoCorrFactorViewModel;
            }
            else if (manufacturer.Equals("Centrilift", StringComparison.OrdinalIgnoreCase))
            {
                // For Centrilift pumps, Centrilift and Turzo correction factors are applicable to the pump.
                yield return manCentrilift;
                yield return turzoCorrFactorViewModel;
            }
            else
            {
                // Any unrecognised manufacturer name still gets Turzo as its single option.
                yield return turzoCorrFactorViewModel;
            }
        }
    }
}
