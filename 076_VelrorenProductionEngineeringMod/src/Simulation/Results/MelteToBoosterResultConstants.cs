/*
 * Holds text labels for booster inlet fluid properties, pump configuration and operating limits as
 * compile-time string constants. Because they are const, other assemblies that use them copy the
 * value in at build time, so a changed string only reaches those callers after they are rebuilt.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class MelteToBoosterResultConstants
    {
        public const string OOSFlowingGasFlowRate = "OSS Booster Inlet Flowing Gas Volume Flowrate";
        public const string OOSFlowingOilFlowRate = "OSS Booster Inlet Flowing Oil Volume Flowrate";
        public const string OOSFlowingWaterFlowRate = "OSS Booster Inlet Flowing Water Volume Flowrate";

        public const string OOSFlowingGasDensity = "OSS Booster Inlet Flowing Gas Density";
        public const string OOSFlowingOilDensity = "OSS Booster Inlet Flowing Oil Density";
        public const string OOSFlowingWaterDensity = "OSS Booster Inlet Flowing Water Density";

        public const string OOSFlowingLiquidViscosity = "OSS Booster Inlet Flowing Liquid Viscosity";

        public const string OOSTemperature = "OSS Booster Inlet Temperature";
        public const string OOSPressure = "OSS Booster Inlet Pressure";

        public const string OOSFlowingGasHeatCapacity = "OSS Booster Inlet Flowing Gas Heat Capacity";
        public const string OOSFlowingLiquidHeatCapacity = "OSS Booster Inlet Flowing Liquid Heat Capacity";

        /// <summary>
        /// The label text marks the liquid fraction and the watercut as volume percentages, not as
        /// fractions.
        /// </summary>
        public const string OOSFlowingLiquidFraction = "OSS Booster Inlet Flowing Liquid (volume%)";
        public const string OOSFlowingWaterCut = "OSS Booster Inlet Flowing Watercut (volume%)";

        /// <summary>
        /// The label text defines this ratio as Cp divided by Cv.
        /// </summary>
        public const string OOSFlowingGasRatioOfSpecificHeats = "OSS Booster Inlet Flowing Gas Ratio of Specific Heats CP/CV";

        /// <summary>
        /// The pump name, pump file and parallel pump count labels describe the pump setup rather
        /// than the inlet fluid state.
        /// </summary>
        public const string OOSPumpModel = "OSS Booster Pump Name";
        public const string OOSPumpFile = "OSS Booster Pump File";
        public const string OOSNumberPumpsInParallel = "OSS Booster Number Pumps In Parallel";
        public const string OOSMaxDifferentialPressure = "OSS Booster Maximum Differential Pressure";

        public const string OOSPower = "OSS Booster Available Shaft Power";
        public const string OOSSpeedLimit = "OSS Booster Operational Speed Fraction";

        public const string OOSRecirculationFlow = "OSS Booster Flow In Recirculation";

        public const string OOSTuningFactor = "OSS Booster Tuning Factor";
    }
}
