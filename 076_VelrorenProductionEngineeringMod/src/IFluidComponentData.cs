/*
 * A read-only view of a fluid component's data: name, molecular weight, critical temperature,
 * pressure, volume and Z factor, boiling point, reference density and temperature, and further
 * physical constants. Every member is get-only, unlike IFluidComponent, whose scalar values are
 * all settable.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluidComponentData
    {
        string Name { get; }

        double MolecularWeight { get; }

        double CriticalTemperature { get; }

        double BoilingPoint { get; }

        double CriticalPressure { get; }

        double CriticalVolume { get; }

        double CriticalZFactor { get; }

        double LiquidViscosity { get; }

        double AcentricFactor { get; }

        double Parachor { get; }

        double OmegaA { get; }

        double OmegaB { get; }

        double ReferenceDensity { get; }

        double ReferenceTemperature { get; }

        double VolumeShift { get; }

        double SpecificGravity { get; }

        double WatsonKFactor { get; }

        double HeatVapourisation { get; }

        double CalorificValue { get; }

        double ThermExpCoeff { get; }

        /// <summary>
        /// C0 through C6 are seven separate double getters.
        /// </summary>
        double C0 { get; }

        double C1 { get; }

        double C2 { get; }

        double C3 { get; }

        double C4 { get; }

        double C5 { get; }

        double C6 { get; }
    }
}
