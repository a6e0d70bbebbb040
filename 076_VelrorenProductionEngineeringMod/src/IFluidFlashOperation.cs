/*
 * Settings of a flash operation: a FlashType, pressure, temperature, and mass and molar enthalpy
 * and entropy, all settable.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidFlashOperation
    {
        FlashType FlashType { get; set; }

        double MassEnthalpy { get; set; }

        double MassEntropy { get; set; }

        double MolarEnthalpy { get; set; }

        double MolarEntropy { get; set; }

        double Pressure { get; set; }

        double Temperature { get; set; }
    }
}
