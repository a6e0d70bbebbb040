/*
 * Declares the full input set for a black-oil fluid: API, densities and gravities, impurity
 * fractions, ratio values with selectors for gas and water ratios, dead, live and undersaturated
 * oil viscosity correlations with their parameters, and emulsion and viscosity data. Calibration
 * and thermal inputs are nested as BlackOilCalibration and BlackOilThermalData objects.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBlackOilFluid
    {
        double API { get; set; }
        BlackOilCalibration CalibrationData { get; set; }
        double CO2Fraction { get; set; }
        double COFraction { get; set; }
        double DeadOilDensity { get; set; }
        /// <summary>
        /// DeadOilTemperature1/2 and DeadOilViscosity1/2 are declared as two numbered pairs beside
        /// DeadOilViscosityCorr.
        /// </summary>
        double DeadOilTemperature1 { get; set; }
        double DeadOilTemperature2 { get; set; }
        double DeadOilViscosity1 { get; set; }
        double DeadOilViscosity2 { get; set; }
        DeadOilViscosityCorrelation DeadOilViscosityCorr { get; set; }
        EmulsionCollection EmulsionData { get; set; }
        double GasSpecificGravity { get; set; }
        double GLR { get; set; }
        double GOR { get; set; }
        double GWR { get; set; }
        double H2Fraction { get; set; }
        double H2SFraction { get; set; }
        double LGR { get; set; }
        EmulsionViscosityMethod LiquidViscosityCalc { get; set; }
        LiveOilViscosityCorrelation LiveOilViscosityCorr { get; set; }
        double N2Fraction { get; set; }
        double OGR { get; set; }
        double Richardsonkoiw { get; set; }
        double Richardsonkwio { get; set; }
        BlackOilThermalData ThermalData { get; set; }
        UndersaturatedOilViscosityCorrelation UndersaturatedOilViscosityCorr { get; set; }
        double UndersaturatedOilViscosityParA { get; set; }
        double UndersaturatedOilViscosityParB { get; set; }
        bool UseBraunerUllmanEquation { get; set; }
        bool UseDeadOilDensity { get; set; }
        /// <summary>
        /// UseGasRatio and UseWaterRatio are enum selectors declared alongside several ratio
        /// properties of each kind: GOR, GLR, OGR, LGR, and GWR, WGR, WaterCut.
        /// </summary>
        GasOilRatioType UseGasRatio { get; set; }
        double UserWatercutCutOff { get; set; }
        GasWaterRatioType UseWaterRatio { get; set; }
        double VandUserk1 { get; set; }
        double VandUserk2 { get; set; }
        /// <summary>
        /// ViscosityData has no setter, so its points are changed through the collection itself
        /// rather than by assigning a new one.
        /// </summary>
        IDomainObjectCollection<ViscosityPoint> ViscosityData { get; }
        double WaterCut { get; set; }
        double WaterSpecificGravity { get; set; }
        double WGR { get; set; }

    }
}
