/*
 * Gathers the string keys that name calibration parameters into one static class of constants, so
 * code that stores or looks up a parameter by name shares one spelling. Each value is spelled
 * exactly like its own identifier, so a key read from data maps back to the field of the same
 * name. The keys fall into four groups: measured test conditions, pipe-flow tuning factors, inflow
 * model coefficients, and pump factors. Because these are C# const fields, each string is copied
 * into every referencing assembly at compile time. Changing a value therefore needs every consumer
 * rebuilt, and stored data keyed by the old text will no longer match.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// A class that holds all names of calibration parameters
    /// </summary>
    public static class PropertyKeyConstant
    {
        /// <summary>
        /// Measured well test inputs start here: the test weight, wellhead pressure and
        /// temperature, surface liquid and gas rates, and the downhole gauge depth with its
        /// pressure and temperature.
        /// </summary>
        public const string TestWeight = "TestWeight";
        public const string WellHeadPressure = "WellHeadPressure";
        public const string WellHeadTemperature = "WellHeadTemperature";
        public const string SurfaceLiquidFlowrate = "SurfaceLiquidFlowrate";
        public const string SurfaceGasFlowrate = "SurfaceGasFlowrate";
        public const string DownholeGaugeMD = "DownholeGaugeMD";
        public const string DownholeGaugePressure = "DownholeGaugePressure";
        public const string DownholeGaugeTemperature = "DownholeGaugeTemperature";
        /// <summary>
        /// Inlet and outlet keys come as pressure and temperature pairs, the same pattern the
        /// wellhead and gauge keys use.
        /// </summary>
        public const string InletPressure = "InletPressure";
        public const string InletTemperature = "InletTemperature";
        public const string OutletPressure = "OutletPressure";
        public const string OutletTemperature = "OutletTemperature";
        /// <summary>
        /// Ratio keys come in mirrored pairs (GOR and OGR, GLR and LGR, WGR and GWR), each naming
        /// the same two quantities in reverse order. Watercut is the only ratio key without a
        /// mirrored partner.
        /// </summary>
        public const string GOR = "GOR";
        public const string OGR = "OGR";
        public const string GLR = "GLR";
        public const string LGR = "LGR";
        public const string Watercut = "Watercut";
        public const string WGR = "WGR";
        public const string GWR = "GWR";
        /// <summary>
        /// Reservoir conditions come first, then the ESP and PCP keys. Both pumps follow an intake
        /// and discharge pressure and temperature pattern, and each has one operating key
        /// (ESPFrequency, PCPOperatingSpeed).
        /// </summary>
        public const string ReservoirPressure = "ReservoirPressure";
        public const string ReservoirTemperature = "ReservoirTemperature";
        public const string ESPIntakePressure = "ESPIntakePressure";
        public const string ESPIntakeTemperature = "ESPIntakeTemperature";
        public const string ESPDischargePressure = "ESPDischargePressure";
        public const string ESPDischargeTemperature = "ESPDischargeTemperature";
        public const string ESPFrequency = "ESPFrequency";
        public const string PCPIntakePressure = "PCPIntakePressure";
        public const string PCPIntakeTemperature = "PCPIntakeTemperature";
        public const string PCPDischargePressure = "PCPDischargePressure";
        public const string PCPDischargeTemperature = "PCPDischargeTemperature";
        public const string PCPOperatingSpeed = "PCPOperatingSpeed";
        /// <summary>
        /// Gas lift injection keys and the choke bean size close the measured-input group.
        /// </summary>
        public const string GasLiftInjectionFlowrate = "GasLiftInjectionFlowrate";
        public const string GasLiftSurfaceInjectionRate = "GasLiftSurfaceInjectionRate";
        public const string GasLiftSurfaceInjectionPressure = "GasLiftSurfaceInjectionPressure";
        public const string ChokeBeanSize = "ChokeBeanSize";

        /// <summary>
        /// Flow tuning multipliers: the vertical and horizontal directions each get a friction
        /// factor and a holdup factor, and one UValueMultiplier is shared by both.
        /// </summary>
        public const string VerticalFrictionFactor = "VerticalFrictionFactor";
        public const string VerticalHoldupFactor = "VerticalHoldupFactor";
        public const string HorizontalFrictionFactor = "HorizontalFrictionFactor";
        public const string HorizontalHoldupFactor = "HorizontalHoldupFactor";
        public const string UValueMultiplier = "UValueMultiplier";

        /// <summary>
        /// Inflow model parameters: each key begins with its model's name (WellPi, DistributedPi,
        /// Vogel, Fetkovitch, Jones, BackPressure, Darcy, Forchheimer, HydraulicFracture, BabuDist,
        /// JoshiDist, TriLinear). That prefix groups the values one model needs, so new keys for a
        /// model should keep the prefix-then-parameter spelling.
        /// </summary>
        public const string WellPiLiquidPi = "WellPiLiquidPi";
        public const string WellPiGasPi = "WellPiGasPi";
        public const string DistributedPiDistributedLiquidPi = "DistributedPiDistributedLiquidPi";
        public const string DistributedPiDistributedGasPi = "DistributedPiDistributedGasPi";
        public const string DistributedPiEffectiveWellLength = "DistributedPiEffectiveWellLength";
        public const string VogelAOFP = "VogelAOFP";
        public const string VogelCoefficient = "VogelCoefficient";
        public const string FetkovitchAOFP = "FetkovitchAOFP";
        public const string FetkovitchNExponent = "FetkovitchNExponent";
        public const string JonesLiquidCoefficientA = "JonesLiquidCoefficientA";
        public const string JonesLiquidCoefficientB = "JonesLiquidCoefficientB";
        public const string JonesGasCoefficientA = "JonesGasCoefficientA";
        public const string JonesGasCoefficientB = "JonesGasCoefficientB";
        public const string BackPressureConstantC = "BackPressureConstantC";
        public const string BackPressureSlopeN = "BackPressureSlopeN";
        public const string DarcyReservoirThickness = "DarcyReservoirThickness";
        public const string DarcyReservoirPermeability = "DarcyReservoirPermeability";
        public const string DarcyMechanicalSkin = "DarcyMechanicalSkin";
        public const string DarcyRateDependentLiquidSkin = "DarcyRateDependentLiquidSkin";
        public const string DarcyRateDependentGasSkin = "DarcyRateDependentGasSkin";
        public const string ForchheimerCoefficientA = "ForchheimerCoefficientA";
        public const string ForchheimerCoefficientF = "ForchheimerCoefficientF";
        public const string HydraulicFractureReservoirThickness = "HydraulicFractureReservoirThickness";
        public const string HydraulicFractureReservoirPermeability = "HydraulicFractureReservoirPermeability";
        public const string HydraulicFractureFractureHalfLength = "HydraulicFractureFractureHalfLength";
        public const string HydraulicFractureFractureWidth = "HydraulicFractureFractureWidth";
        public const string BabuDistReservoirThickness = "BabuDistReservoirThickness";
        public const string BabuDistPermeabilityX = "BabuDistPermeabilityX";
        public const string BabuDistEffectiveWellLength = "BabuDistEffectiveWellLength";
        public const string BabuDistSkin = "BabuDistSkin";
        public const string JoshiDistReservoirThickness = "JoshiDistReservoirThickness";
        public const string JoshiDistPermeabilityX = "JoshiDistPermeabilityX";
        public const string JoshiDistEffectiveWellLength = "JoshiDistEffectiveWellLength";
        public const string JoshiDistSkin = "JoshiDistSkin";
        public const string TriLinearReservoirThickness = "TriLinearReservoirThickness";
        public const string TriLinearInnerReservoirPermeability = "TriLinearInnerReservoirPermeability";
        public const string TriLinearOuterReservoirPermeability = "TriLinearOuterReservoirPermeability";
        public const string TriLinearFractureHalfLength = "TriLinearFractureHalfLength";
        public const string TriLinearFractureWidth = "TriLinearFractureWidth";

        /// <summary>
        /// Pump adjustment factors: two belong to the ESP (head derating and rate derating) and two
        /// to the PCP (head and slip).
        /// </summary>
        public const string ESPHeadDeratingFactor = "ESPHeadDeratingFactor";
        public const string ESPRateDeratingFactor = "ESPRateDeratingFactor";
        public const string PCPHeadFactor = "PCPHeadFactor";
        public const string PCPSlipFactor = "PCPSlipFactor";
    }
}
