/*
 * Declares one flash state for tuning: a FlashType, pressure and temperature, molar and mass
 * enthalpy and entropy, and the ratio set GLR, GOR, GWR, LGR, OGR, WGR and water cut with gas and
 * water ratio selectors.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompositionalFluidTuningOperation
    {
        FlashType FlashType { get; set; }
        double GLR { get; set; }
        double GOR { get; set; }
        double GWR { get; set; }
        double LGR { get; set; }
        double MassEnthalpy { get; set; }
        double MassEntropy { get; set; }
        double MolarEnthalpy { get; set; }
        double MolarEntropy { get; set; }
        double OGR { get; set; }
        double Pressure { get; set; }
        double Temperature { get; set; }
        GasOilRatioType UseGasRatio { get; set; }
        GasWaterRatioType UseWaterRatio { get; set; }
        double WaterCut { get; set; }
        double WGR { get; set; }
    }
}
