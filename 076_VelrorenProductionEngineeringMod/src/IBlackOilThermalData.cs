
/*
 * Declares thermal inputs: an EnthalpyCalculationMethod, conductivity and heat capacity for gas,
 * oil and water, and a latent heat of vaporization.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBlackOilThermalData
    {
        EnthalpyCalculationMethod EnthalpyCalcMethod { get; set; }
        double GasConductivity { get; set; }
        double GasHeatCapacity { get; set; }
        double LatentHeatOfVaporization { get; set; }
        double OilConductivity { get; set; }
        double OilHeatCapacity { get; set; }
        double WaterConductivity { get; set; }
        double WaterHeatCapacity { get; set; }

    }
}
