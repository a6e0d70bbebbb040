/*
 * Declares compositional fluid inputs: a get-only collection of FluidComponentFraction items with
 * a FluidUnitFraction type and a tuned-fractions flag, water chemistry as per-ion values and total
 * dissolved solids, salt water density with its type, salinity and temperature, and emulsion and
 * liquid viscosity settings.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompositionalFluid
    {
        double BariumIon { get; set; }
        double BicarbonateIon { get; set; }
        double BromideIon { get; set; }
        double CalciumIon { get; set; }
        double ChlorideIon { get; set; }
        /// <summary>
        /// ComponentFractions has no setter, so entries are changed in place rather than by
        /// assigning a new collection.
        /// </summary>
        IDomainObjectCollection<FluidComponentFraction> ComponentFractions { get; }
        FluidUnitFraction ComponentFractionType { get; set; }
        EmulsionCollection EmulsionData { get; set; }
        double IronIon { get; set; }
        EmulsionViscosityMethod LiquidViscosityCalc { get; set; }
        double MagnesiumIon { get; set; }
        double PotassiumIon { get; set; }
        /// <summary>
        /// Richardsonkoiw, Richardsonkwio, VandUserk1, VandUserk2, UseBraunerUllmanEquation and
        /// UserWatercutCutOff match same-named members of IBlackOilFluid.
        /// </summary>
        double Richardsonkoiw { get; set; }
        double Richardsonkwio { get; set; }
        double SaltWaterDensity { get; set; }
        SaltWaterDensityType SaltWaterDensityType { get; set; }
        double SaltWaterSalinity { get; set; }
        double SaltWaterTemperature { get; set; }
        bool ShowAllComponents { get; set; }
        double SodiumIon { get; set; }
        double StrontiumIon { get; set; }
        double SulphateIon { get; set; }
        double TotalDissolvedSolids { get; set; }
        bool UseBraunerUllmanEquation { get; set; }
        double UserWatercutCutOff { get; set; }
        bool UseTunedFractions { get; set; }
        double VandUserk1 { get; set; }
        double VandUserk2 { get; set; }
    }
}
