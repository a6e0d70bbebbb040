/*
 * Defines fixed text labels for the wet gas compressor booster: its inlet fluid conditions and its
 * pump configuration and limits. Other code can refer to these values through the named fields
 * instead of repeating the literal strings.
 */
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// The class holds only constants and has no instance state, so creating an instance adds
    /// nothing.
    /// </summary>
    public class MelteToWetGasCompressorResultConstants
    {
        /// <summary>
        /// These are const strings, so consuming assemblies copy the values in at build time; after
        /// a value changes, those assemblies must be rebuilt to see the new text.
        /// </summary>
        public const string WGCFlowingGasFlowRate = "WGC Booster Inlet Flowing Gas Volume Flowrate";
        public const string WGCFlowingOilFlowRate = "WGC Booster Inlet Flowing Oil Volume Flowrate";
        public const string WGCFlowingWaterFlowRate = "WGC Booster Inlet Flowing Water Volume Flowrate";
        public const string WGCFlowingGasDensity = "WGC Booster Inlet Flowing Gas Density";
        public const string WGCFlowingOilDensity = "WGC Booster Inlet Flowing Oil Density";
        public const string WGCFlowingWaterDensity = "WGC Booster Inlet Flowing Water Density";
        public const string WGCFlowingLiquidViscosity = "WGC Booster Inlet Flowing Liquid Viscosity";
        public const string WGCTemperature = "WGC Booster Inlet Temperature";
        public const string WGCPressure = "WGC Booster Inlet Pressure";
        public const string WGCFlowingGasHeatCapacity = "WGC Booster Inlet Flowing Gas Heat Capacity";
        public const string WGCFlowingLiquidHeatCapacity = "WGC Booster Inlet Flowing Liquid Heat Capacity";
        /// <summary>
        /// The liquid fraction and watercut labels state their unit as a volume percentage in the
        /// text itself.
        /// </summary>
        public const string WGCFlowingLiquidFraction = "WGC Booster Inlet Flowing Liquid (volume%)";
        public const string WGCFlowingWaterCut = "WGC Booster Inlet Flowing Watercut (volume%)";
        public const string WGCFlowingGasRatioOfSpecificHeats = "WGC Booster Inlet Flowing Gas Ratio of Specific Heats CP/CV";
        /// <summary>
        /// From here on the labels describe the booster pump's setup and operating limits rather
        /// than the inlet fluid state.
        /// </summary>
        public const string WGCPumpModel = "WGC Booster Pump Name";
        public const string WGCPumpFile = "WGC Booster Pump File";
        public const string WGCNumberPumpsInParallel = "WGC Booster Number Pumps In Parallel";
        public const string WGCMaxDifferentialPressure = "WGC Booster Maximum Differential Pressure";
        public const string WGCPower = "WGC Booster Available Shaft Power";
        public const string WGCSpeedLimit = "WGC Booster Operational Speed Fraction";
        public const string WGCRecirculationFlow = "WGC Booster Flow In Recirculation";
        public const string WGCTuningFactor = "WGC Booster Tuning Factor";
    }
}
