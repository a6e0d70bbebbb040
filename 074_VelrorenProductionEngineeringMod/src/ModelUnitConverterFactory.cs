/*
 * Supplies conversion delegates by measurement name, one toward SI units and one toward engine
 * units, taken from an IModelUnitConverter implementation. SetupUnitConverterDictionary binds the
 * converter's paired methods into two static dictionaries shared by every caller. ToSIConverter
 * and ToEngineConverter look up a name and return the delegate for the caller to invoke. A null or
 * blank name skips the tables and uses the identity delegates of the converter stored by
 * SetupUnitConverter, so named lookups need the dictionary setup first and blank lookups need
 * SetupUnitConverter first. CurrentUnitSystem is stored here but not read here.
 */
using System;
using System.Collections.Generic;
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Has only static members, so all code in the process shares one pair of tables and one stored
    /// converter and unit system; creating an instance adds no state of its own.
    /// </summary>
    public class ModelUnitConverterFactory
    {
        /// <summary>
        /// Maps a measurement name to a delegate that converts a value toward SI units. The
        /// readonly modifier fixes only the reference: SetupUnitConverterDictionary writes entries
        /// into it. Keys use the default ordinal, case-sensitive comparer, so "pressure" does not
        /// find the "Pressure" entry. The table stays empty until that setup runs.
        /// </summary>
        private static readonly Dictionary<string, Func<double, double>> ToSIConverterDictionary = new Dictionary<string, Func<double, double>>();
        /// <summary>
        /// Mirror of the SI table for the direction toward engine units. Setup writes each key here
        /// right after writing it to the SI table, so both tables hold the same set of names as
        /// long as the pairs stay together.
        /// </summary>
        private static readonly Dictionary<string, Func<double, double>> ToEngineConverterDictionary = new Dictionary<string, Func<double, double>>();

        /// <summary>
        /// Serves only the blank-name case in the two lookup methods, which read IdentityToSI or
        /// IdentityToEngine from it at call time. It is null until SetupUnitConverter runs, and
        /// only this class can set it. It can be a different instance from the converter whose
        /// methods fill the dictionaries.
        /// </summary>
        public static IModelUnitConverter UnitConverter { get; private set; }
        /// <summary>
        /// Set only through SetupUnitSystem and exposed for other code; nothing in this class reads
        /// it.
        /// </summary>
        public static ICurrentUnitSystem CurrentUnitSystem { get; private set; }

        /// <summary>
        /// Replaces the stored converter on every call, with no null check. The dictionaries are
        /// not touched, so entries already bound by SetupUnitConverterDictionary keep calling the
        /// converter they were built from. Only the identity delegates for blank names follow this
        /// setter. If null is stored, a later blank-name lookup throws when it reads the identity
        /// method from the null reference.
        /// </summary>
        public static void SetupUnitConverter(IModelUnitConverter unitConverter)
        {
            UnitConverter = unitConverter;
        }

        /// <summary>
        /// Stores the unit system as given; a later call replaces it, and null is accepted.
        /// </summary>
        public static void SetupUnitSystem(ICurrentUnitSystem currentUnitSystem)
        {
            CurrentUnitSystem = currentUnitSystem;
        }

        /// <summary>
        /// Binds each measurement name to a pair of instance methods on the given converter, the
        /// ...ToSI method in the SI table and the ...ToEngine method in the engine table. Entries
        /// are written through the indexer, which overwrites an existing key, so calling this again
        /// with another converter rebinds every listed name instead of throwing on a duplicate.
        /// Names added by other code are left in place. A null converter fails on the first
        /// assignment, before any entry is written. Keys must be matched exactly by callers,
        /// underscores and capitals included.
        /// </summary>
        public static void SetupUnitConverterDictionary(IModelUnitConverter converter)
        {
            // Each name takes two adjacent lines, SI first and engine second. For example, after
            // setup ToSIConverter("Absolute_Roughness") returns a delegate bound to
            // converter.AbsoluteRoughnessToSI, and invoking it with a value runs that method on
            // this converter instance.
            ToSIConverterDictionary["Absolute_Roughness"] = converter.AbsoluteRoughnessToSI;
            ToEngineConverterDictionary["Absolute_Roughness"] = converter.AbsoluteRoughnessToEngine;
            // Actual, flowing, surface and plain gas flowrate are separate keys, each bound to its
            // own converter method, so the caller's choice of name decides which method runs.
            ToSIConverterDictionary["Actual_Gas_Flowrate"] = converter.ActualGasFlowrateToSI;
            ToEngineConverterDictionary["Actual_Gas_Flowrate"] = converter.ActualGasFlowrateToEngine;
            ToSIConverterDictionary["API_Oil_Gravity"] = converter.APIOilGravityToSI;
            ToEngineConverterDictionary["API_Oil_Gravity"] = converter.APIOilGravityToEngine;
            ToSIConverterDictionary["Area"] = converter.AreaToSI;
            ToEngineConverterDictionary["Area"] = converter.AreaToEngine;
            ToSIConverterDictionary["Azimuth"] = converter.AzimuthToSI;
            ToEngineConverterDictionary["Azimuth"] = converter.AzimuthToEngine;
            // This key has no underscore between its words, unlike most keys here, and a lookup
            // must use it exactly as written.
            ToSIConverterDictionary["BackPressureEquation"] = converter.BackPressureEquationToSI;
            ToEngineConverterDictionary["BackPressureEquation"] = converter.BackPressureEquationToEngine;
            ToSIConverterDictionary["Choke_Size"] = converter.ChokeSizeToSI;
            ToEngineConverterDictionary["Choke_Size"] = converter.ChokeSizeToEngine;
            ToSIConverterDictionary["Compressibility"] = converter.CompressibilityToSI;
            ToEngineConverterDictionary["Compressibility"] = converter.CompressibilityToEngine;
            ToSIConverterDictionary["Compressor_Head"] = converter.CompressorHeadToSI;
            ToEngineConverterDictionary["Compressor_Head"] = converter.CompressorHeadToEngine;
            ToSIConverterDictionary["Corrosion_Rate"] = converter.CorrosionRateToSI;
            ToEngineConverterDictionary["Corrosion_Rate"] = converter.CorrosionRateToEngine;
            ToSIConverterDictionary["Cylinder_Diameter"] = converter.CylinderDiameterToSI;
            ToEngineConverterDictionary["Cylinder_Diameter"] = converter.CylinderDiameterToEngine;
            ToSIConverterDictionary["Density"] = converter.DensityToSI;
            ToEngineConverterDictionary["Density"] = converter.DensityToEngine;
            ToSIConverterDictionary["Deviation"] = converter.DeviationToSI;
            ToEngineConverterDictionary["Deviation"] = converter.DeviationToEngine;
            ToSIConverterDictionary["Diameter"] = converter.DiameterToSI;
            ToEngineConverterDictionary["Diameter"] = converter.DiameterToEngine;
            ToSIConverterDictionary["Differential_Pressure"] = converter.DifferentialPressureToSI;
            ToEngineConverterDictionary["Differential_Pressure"] = converter.DifferentialPressureToEngine;
            ToSIConverterDictionary["Differential_Temperature"] = converter.DifferentialTemperatureToSI;
            ToEngineConverterDictionary["Differential_Temperature"] = converter.DifferentialTemperatureToEngine;
            // Dimensionless, Fraction, Percent, Ratio and similar names are distinct entries with
            // their own converter methods; none shares a delegate with another key.
            ToSIConverterDictionary["Dimensionless"] = converter.DimensionlessToSI;
            ToEngineConverterDictionary["Dimensionless"] = converter.DimensionlessToEngine;
            ToSIConverterDictionary["Directional_Permeability"] = converter.DirectionalPermeabilityToSI;
            ToEngineConverterDictionary["Directional_Permeability"] = converter.DirectionalPermeabilityToEngine;
            ToSIConverterDictionary["Distance"] = converter.DistanceToSI;
            ToEngineConverterDictionary["Distance"] = converter.DistanceToEngine;
            // The key mixes an underscore with the unbroken "BackPressureEquation", so
            // "Distributed_Back_Pressure_Equation" would not be found.
            ToSIConverterDictionary["Distributed_BackPressureEquation"] = converter.DistributedBackPressureEquationToSI;
            ToEngineConverterDictionary["Distributed_BackPressureEquation"] = converter.DistributedBackPressureEquationToEngine;
            ToSIConverterDictionary["Distributed_Gas_Productivity_Index_Per_Pressure"] = converter.DistributedGasProductivityIndexPerPressureToSI;
            ToEngineConverterDictionary["Distributed_Gas_Productivity_Index_Per_Pressure"] = converter.DistributedGasProductivityIndexPerPressureToEngine;
            ToSIConverterDictionary["Distributed_Liquid_Productivity_Index"] = converter.DistributedLiquidProductivityIndexToSI;
            ToEngineConverterDictionary["Distributed_Liquid_Productivity_Index"] = converter.DistributedLiquidProductivityIndexToEngine;
            ToSIConverterDictionary["Duty"] = converter.DutyToSI;
            ToEngineConverterDictionary["Duty"] = converter.DutyToEngine;
            ToSIConverterDictionary["Efficiency"] = converter.EfficiencyToSI;
            ToEngineConverterDictionary["Efficiency"] = converter.EfficiencyToEngine;
            ToSIConverterDictionary["Elevation"] = converter.ElevationToSI;
            ToEngineConverterDictionary["Elevation"] = converter.ElevationToEngine;
            ToSIConverterDictionary["Energy_Per_Mass"] = converter.EnergyPerMassToSI;
            ToEngineConverterDictionary["Energy_Per_Mass"] = converter.EnergyPerMassToEngine;
            ToSIConverterDictionary["Erosional_Velocity_K"] = converter.ErosionalVelocityKToSI;
            ToEngineConverterDictionary["Erosional_Velocity_K"] = converter.ErosionalVelocityKToEngine;
            ToSIConverterDictionary["Flow_Velocity"] = converter.FlowVelocityToSI;
            ToEngineConverterDictionary["Flow_Velocity"] = converter.FlowVelocityToEngine;
            ToSIConverterDictionary["Flowing_Gas_Flowrate"] = converter.FlowingGasFlowrateToSI;
            ToEngineConverterDictionary["Flowing_Gas_Flowrate"] = converter.FlowingGasFlowrateToEngine;
            ToSIConverterDictionary["Flowing_Gas_Production_Volume"] = converter.FlowingGasProductionVolumeToSI;
            ToEngineConverterDictionary["Flowing_Gas_Production_Volume"] = converter.FlowingGasProductionVolumeToEngine;
            ToSIConverterDictionary["Flowing_Inverse_Gas_Flowrate"] = converter.FlowingInverseGasFlowrateToSI;
            ToEngineConverterDictionary["Flowing_Inverse_Gas_Flowrate"] = converter.FlowingInverseGasFlowrateToEngine;
            ToSIConverterDictionary["Flowing_Inverse_Liquid_Flowrate"] = converter.FlowingInverseLiquidFlowrateToSI;
            ToEngineConverterDictionary["Flowing_Inverse_Liquid_Flowrate"] = converter.FlowingInverseLiquidFlowrateToEngine;
            ToSIConverterDictionary["Flowing_Liquid_Flowrate"] = converter.FlowingLiquidFlowrateToSI;
            ToEngineConverterDictionary["Flowing_Liquid_Flowrate"] = converter.FlowingLiquidFlowrateToEngine;
            ToSIConverterDictionary["Flowing_Liquid_Production_Volume"] = converter.FlowingLiquidProductionVolumeToSI;
            ToEngineConverterDictionary["Flowing_Liquid_Production_Volume"] = converter.FlowingLiquidProductionVolumeToEngine;
            ToSIConverterDictionary["Flowrate"] = converter.FlowrateToSI;
            ToEngineConverterDictionary["Flowrate"] = converter.FlowrateToEngine;
            // These three flowrate-per-pressure keys differ only in their trailing parts, and each
            // maps to a different converter method.
            ToSIConverterDictionary["Flowrate_Per_Pressure_Per_Length"] = converter.FlowratePerPressurePerLengthToSI;
            ToEngineConverterDictionary["Flowrate_Per_Pressure_Per_Length"] = converter.FlowratePerPressurePerLengthToEngine;
            ToSIConverterDictionary["Flowrate_Per_Pressure_Per_Pressure"] = converter.FlowratePerPressurePerPressureToSI;
            ToEngineConverterDictionary["Flowrate_Per_Pressure_Per_Pressure"] = converter.FlowratePerPressurePerPressureToEngine;
            ToSIConverterDictionary["Flowrate_Per_Pressure_Per_Pressure_Per_Length"] = converter.FlowratePerPressurePerPressurePerLengthToSI;
            ToEngineConverterDictionary["Flowrate_Per_Pressure_Per_Pressure_Per_Length"] = converter.FlowratePerPressurePerPressurePerLengthToEngine;
            ToSIConverterDictionary["Fluid_Temperature"] = converter.FluidTemperatureToSI;
            ToEngineConverterDictionary["Fluid_Temperature"] = converter.FluidTemperatureToEngine;
            ToSIConverterDictionary["Fraction"] = converter.FractionToSI;
            ToEngineConverterDictionary["Fraction"] = converter.FractionToEngine;
            ToSIConverterDictionary["Frequency"] = converter.FrequencyToSI;
            ToEngineConverterDictionary["Frequency"] = converter.FrequencyToEngine;
            ToSIConverterDictionary["Gas_Flowrate"] = converter.GasFlowrateToSI;
            ToEngineConverterDictionary["Gas_Flowrate"] = converter.GasFlowrateToEngine;
            ToSIConverterDictionary["Gas_Flowrate_Per_Length"] = converter.GasFlowratePerLengthToSI;
            ToEngineConverterDictionary["Gas_Flowrate_Per_Length"] = converter.GasFlowratePerLengthToEngine;
            ToSIConverterDictionary["Gas_Gravity"] = converter.GasGravityToSI;
            ToEngineConverterDictionary["Gas_Gravity"] = converter.GasGravityToEngine;
            ToSIConverterDictionary["Gas_Production_Volume"] = converter.GasProductionVolumeToSI;
            ToEngineConverterDictionary["Gas_Production_Volume"] = converter.GasProductionVolumeToEngine;
            ToSIConverterDictionary["Gas_Productivity_Index_Per_Pressure"] = converter.GasProductivityIndexPerPressureToSI;
            ToEngineConverterDictionary["Gas_Productivity_Index_Per_Pressure"] = converter.GasProductivityIndexPerPressureToEngine;
            ToSIConverterDictionary["Gas_To_Liquid_Ratio"] = converter.GasToLiquidRatioToSI;
            ToEngineConverterDictionary["Gas_To_Liquid_Ratio"] = converter.GasToLiquidRatioToEngine;
            ToSIConverterDictionary["Gas_Viscosity"] = converter.GasViscosityToSI;
            ToEngineConverterDictionary["Gas_Viscosity"] = converter.GasViscosityToEngine;
            ToSIConverterDictionary["Geothermal_Gradient"] = converter.GeothermalGradientToSI;
            ToEngineConverterDictionary["Geothermal_Gradient"] = converter.GeothermalGradientToEngine;
            ToSIConverterDictionary["Heat_Capacity"] = converter.HeatCapacityToSI;
            ToEngineConverterDictionary["Heat_Capacity"] = converter.HeatCapacityToEngine;
            ToSIConverterDictionary["Heat_Per_Mass"] = converter.HeatPerMassToSI;
            ToEngineConverterDictionary["Heat_Per_Mass"] = converter.HeatPerMassToEngine;
            ToSIConverterDictionary["Heat_Transfer_Coefficient"] = converter.HeatTransferCoefficientToSI;
            ToEngineConverterDictionary["Heat_Transfer_Coefficient"] = converter.HeatTransferCoefficientToEngine;
            ToSIConverterDictionary["Inclination"] = converter.InclinationToSI;
            ToEngineConverterDictionary["Inclination"] = converter.InclinationToEngine;
            ToSIConverterDictionary["Inside_Diameter"] = converter.InsideDiameterToSI;
            ToEngineConverterDictionary["Inside_Diameter"] = converter.InsideDiameterToEngine;
            ToSIConverterDictionary["Interval_Length"] = converter.IntervalLengthToSI;
            ToEngineConverterDictionary["Interval_Length"] = converter.IntervalLengthToEngine;
            ToSIConverterDictionary["Inverse_Flowrate"] = converter.InverseFlowrateToSI;
            ToEngineConverterDictionary["Inverse_Flowrate"] = converter.InverseFlowrateToEngine;
            ToSIConverterDictionary["Inverse_Gas_Flowrate"] = converter.InverseGasFlowrateToSI;
            ToEngineConverterDictionary["Inverse_Gas_Flowrate"] = converter.InverseGasFlowrateToEngine;
            // The inverse-temperature family covers the plain, squared, cubed, foured and fived
            // keys; the last two are spelled that way in both the keys and the method names.
            ToSIConverterDictionary["Inverse_Temperature"] = converter.InverseTemperatureToSI;
            ToEngineConverterDictionary["Inverse_Temperature"] = converter.InverseTemperatureToEngine;
            ToSIConverterDictionary["Inverse_Temperature_Cubed"] = converter.InverseTemperatureCubedToSI;
            ToEngineConverterDictionary["Inverse_Temperature_Cubed"] = converter.InverseTemperatureCubedToEngine;
            ToSIConverterDictionary["Inverse_Temperature_Fived"] = converter.InverseTemperatureFivedToSI;
            ToEngineConverterDictionary["Inverse_Temperature_Fived"] = converter.InverseTemperatureFivedToEngine;
            ToSIConverterDictionary["Inverse_Temperature_Foured"] = converter.InverseTemperatureFouredToSI;
            ToEngineConverterDictionary["Inverse_Temperature_Foured"] = converter.InverseTemperatureFouredToEngine;
            ToSIConverterDictionary["Inverse_Temperature_Squared"] = converter.InverseTemperatureSquaredToSI;
            ToEngineConverterDictionary["Inverse_Temperature_Squared"] = converter.InverseTemperatureSquaredToEngine;
            ToSIConverterDictionary["Jones_Gas_Coeff_A"] = converter.JonesGasCoeffAToSI;
            ToEngineConverterDictionary["Jones_Gas_Coeff_A"] = converter.JonesGasCoeffAToEngine;
            ToSIConverterDictionary["Jones_Gas_Coeff_B"] = converter.JonesGasCoeffBToSI;
            ToEngineConverterDictionary["Jones_Gas_Coeff_B"] = converter.JonesGasCoeffBToEngine;
            ToSIConverterDictionary["Jones_Liquid_Coeff_A"] = converter.JonesLiquidCoeffAToSI;
            ToEngineConverterDictionary["Jones_Liquid_Coeff_A"] = converter.JonesLiquidCoeffAToEngine;
            ToSIConverterDictionary["Jones_Liquid_Coeff_B"] = converter.JonesLiquidCoeffBToSI;
            ToEngineConverterDictionary["Jones_Liquid_Coeff_B"] = converter.JonesLiquidCoeffBToEngine;
            ToSIConverterDictionary["Latitude"] = converter.LatitudeToSI;
            ToEngineConverterDictionary["Latitude"] = converter.LatitudeToEngine;
            ToSIConverterDictionary["Length"] = converter.LengthToSI;
            ToEngineConverterDictionary["Length"] = converter.LengthToEngine;
            ToSIConverterDictionary["Liquid_Flowrate"] = converter.LiquidFlowrateToSI;
            ToEngineConverterDictionary["Liquid_Flowrate"] = converter.LiquidFlowrateToEngine;
            ToSIConverterDictionary["Liquid_Flowrate_Per_Length"] = converter.LiquidFlowratePerLengthToSI;
            ToEngineConverterDictionary["Liquid_Flowrate_Per_Length"] = converter.LiquidFlowratePerLengthToEngine;
            ToSIConverterDictionary["Liquid_Production_Volume"] = converter.LiquidProductionVolumeToSI;
            ToEngineConverterDictionary["Liquid_Production_Volume"] = converter.LiquidProductionVolumeToEngine;
            ToSIConverterDictionary["Liquid_Productivity_Index"] = converter.LiquidProductivityIndexToSI;
            ToEngineConverterDictionary["Liquid_Productivity_Index"] = converter.LiquidProductivityIndexToEngine;
            ToSIConverterDictionary["Liquid_To_Gas_Ratio"] = converter.LiquidToGasRatioToSI;
            ToEngineConverterDictionary["Liquid_To_Gas_Ratio"] = converter.LiquidToGasRatioToEngine;
            ToSIConverterDictionary["Longitude"] = converter.LongitudeToSI;
            ToEngineConverterDictionary["Longitude"] = converter.LongitudeToEngine;
            ToSIConverterDictionary["Mass"] = converter.MassToSI;
            ToEngineConverterDictionary["Mass"] = converter.MassToEngine;
            ToSIConverterDictionary["Mass_Concentration"] = converter.MassConcentrationToSI;
            ToEngineConverterDictionary["Mass_Concentration"] = converter.MassConcentrationToEngine;
            ToSIConverterDictionary["Mass_Flowrate"] = converter.MassFlowrateToSI;
            ToEngineConverterDictionary["Mass_Flowrate"] = converter.MassFlowrateToEngine;
            ToSIConverterDictionary["Mass_Per_Length"] = converter.MassPerLengthToSI;
            ToEngineConverterDictionary["Mass_Per_Length"] = converter.MassPerLengthToEngine;
            ToSIConverterDictionary["Mass_Per_Time"] = converter.MassPerTimeToSI;
            ToEngineConverterDictionary["Mass_Per_Time"] = converter.MassPerTimeToEngine;
            ToSIConverterDictionary["Mass_Per_Time_Per_Length"] = converter.MassPerTimePerLengthToSI;
            ToEngineConverterDictionary["Mass_Per_Time_Per_Length"] = converter.MassPerTimePerLengthToEngine;
            // Measured depth, true vertical depth, elevation, length and distance are separate
            // keys, so a caller converting a depth must ask for the specific name.
            ToSIConverterDictionary["Measured_Depth"] = converter.MeasuredDepthToSI;
            ToEngineConverterDictionary["Measured_Depth"] = converter.MeasuredDepthToEngine;
            ToSIConverterDictionary["Molar_Energy"] = converter.MolarEnergyToSI;
            ToEngineConverterDictionary["Molar_Energy"] = converter.MolarEnergyToEngine;
            ToSIConverterDictionary["Molar_Enthalpy"] = converter.MolarEnthalpyToSI;
            ToEngineConverterDictionary["Molar_Enthalpy"] = converter.MolarEnthalpyToEngine;
            ToSIConverterDictionary["Molar_Entropy"] = converter.MolarEntropyToSI;
            ToEngineConverterDictionary["Molar_Entropy"] = converter.MolarEntropyToEngine;
            ToSIConverterDictionary["Molar_Heat_Capacity"] = converter.MolarHeatCapacityToSI;
            ToEngineConverterDictionary["Molar_Heat_Capacity"] = converter.MolarHeatCapacityToEngine;
            ToSIConverterDictionary["Molar_Volume"] = converter.MolarVolumeToSI;
            ToEngineConverterDictionary["Molar_Volume"] = converter.MolarVolumeToEngine;
            ToSIConverterDictionary["Mole_Fraction"] = converter.MoleFractionToSI;
            ToEngineConverterDictionary["Mole_Fraction"] = converter.MoleFractionToEngine;
            ToSIConverterDictionary["Mole_Per_Volume"] = converter.MolePerVolumeToSI;
            ToEngineConverterDictionary["Mole_Per_Volume"] = converter.MolePerVolumeToEngine;
            ToSIConverterDictionary["Motor_Speed"] = converter.MotorSpeedToSI;
            ToEngineConverterDictionary["Motor_Speed"] = converter.MotorSpeedToEngine;
            ToSIConverterDictionary["Oil_Temperature"] = converter.OilTemperatureToSI;
            ToEngineConverterDictionary["Oil_Temperature"] = converter.OilTemperatureToEngine;
            ToSIConverterDictionary["Oil_Viscosity"] = converter.OilViscosityToSI;
            ToEngineConverterDictionary["Oil_Viscosity"] = converter.OilViscosityToEngine;
            ToSIConverterDictionary["Outside_Diameter"] = converter.OutsideDiameterToSI;
            ToEngineConverterDictionary["Outside_Diameter"] = converter.OutsideDiameterToEngine;
            ToSIConverterDictionary["Penetration_Depth"] = converter.PenetrationDepthToSI;
            ToEngineConverterDictionary["Penetration_Depth"] = converter.PenetrationDepthToEngine;
            // Both the Percent key and the Water_Cut key further down have their own converters,
            // separate from Fraction.
            ToSIConverterDictionary["Percent"] = converter.PercentToSI;
            ToEngineConverterDictionary["Percent"] = converter.PercentToEngine;
            ToSIConverterDictionary["Perforation_Diameter"] = converter.PerforationDiameterToSI;
            ToEngineConverterDictionary["Perforation_Diameter"] = converter.PerforationDiameterToEngine;
            ToSIConverterDictionary["Perforation_Shot_Density"] = converter.PerforationShotDensityToSI;
            ToEngineConverterDictionary["Perforation_Shot_Density"] = converter.PerforationShotDensityToEngine;
            ToSIConverterDictionary["Permeability"] = converter.PermeabilityToSI;
            ToEngineConverterDictionary["Permeability"] = converter.PermeabilityToEngine;
            ToSIConverterDictionary["Plane_Angle"] = converter.PlaneAngleToSI;
            ToEngineConverterDictionary["Plane_Angle"] = converter.PlaneAngleToEngine;
            ToSIConverterDictionary["Porosity"] = converter.PorosityToSI;
            ToEngineConverterDictionary["Porosity"] = converter.PorosityToEngine;
            ToSIConverterDictionary["Power"] = converter.PowerToSI;
            ToEngineConverterDictionary["Power"] = converter.PowerToEngine;
            ToSIConverterDictionary["Power_Gradient"] = converter.PowerGradientToSI;
            ToEngineConverterDictionary["Power_Gradient"] = converter.PowerGradientToEngine;
            ToSIConverterDictionary["Pressure"] = converter.PressureToSI;
            ToEngineConverterDictionary["Pressure"] = converter.PressureToEngine;
            ToSIConverterDictionary["Pressure_Gradient"] = converter.PressureGradientToSI;
            ToEngineConverterDictionary["Pressure_Gradient"] = converter.PressureGradientToEngine;
            ToSIConverterDictionary["Producing_Thickness"] = converter.ProducingThicknessToSI;
            ToEngineConverterDictionary["Producing_Thickness"] = converter.ProducingThicknessToEngine;
            ToSIConverterDictionary["Ratio"] = converter.RatioToSI;
            ToEngineConverterDictionary["Ratio"] = converter.RatioToEngine;
            ToSIConverterDictionary["Reservoir_Distance"] = converter.ReservoirDistanceToSI;
            ToEngineConverterDictionary["Reservoir_Distance"] = converter.ReservoirDistanceToEngine;
            ToSIConverterDictionary["Rotational_Velocity"] = converter.RotationalVelocityToSI;
            ToEngineConverterDictionary["Rotational_Velocity"] = converter.RotationalVelocityToEngine;
            ToSIConverterDictionary["Salinity"] = converter.SalinityToSI;
            ToEngineConverterDictionary["Salinity"] = converter.SalinityToEngine;
            ToSIConverterDictionary["Screen_Mesh_Size"] = converter.ScreenMeshSizeToSI;
            ToEngineConverterDictionary["Screen_Mesh_Size"] = converter.ScreenMeshSizeToEngine;
            ToSIConverterDictionary["Small_Area"] = converter.SmallAreaToSI;
            ToEngineConverterDictionary["Small_Area"] = converter.SmallAreaToEngine;
            ToSIConverterDictionary["Solid_Mass_Flowrate"] = converter.SolidMassFlowrateToSI;
            ToEngineConverterDictionary["Solid_Mass_Flowrate"] = converter.SolidMassFlowrateToEngine;
            ToSIConverterDictionary["Specific_Energy"] = converter.SpecificEnergyToSI;
            ToEngineConverterDictionary["Specific_Energy"] = converter.SpecificEnergyToEngine;
            ToSIConverterDictionary["Specific_Entropy"] = converter.SpecificEntropyToSI;
            ToEngineConverterDictionary["Specific_Entropy"] = converter.SpecificEntropyToEngine;
            ToSIConverterDictionary["Specific_Heat_Capacity"] = converter.SpecificHeatCapacityToSI;
            ToEngineConverterDictionary["Specific_Heat_Capacity"] = converter.SpecificHeatCapacityToEngine;
            ToSIConverterDictionary["Surface_Gas_Flowrate"] = converter.SurfaceGasFlowrateToSI;
            ToEngineConverterDictionary["Surface_Gas_Flowrate"] = converter.SurfaceGasFlowrateToEngine;
            ToSIConverterDictionary["Surface_Tension"] = converter.SurfaceTensionToSI;
            ToEngineConverterDictionary["Surface_Tension"] = converter.SurfaceTensionToEngine;
            ToSIConverterDictionary["Temperature"] = converter.TemperatureToSI;
            ToEngineConverterDictionary["Temperature"] = converter.TemperatureToEngine;
            ToSIConverterDictionary["Temperature_Per_Pressure"] = converter.TemperaturePerPressureToSI;
            ToEngineConverterDictionary["Temperature_Per_Pressure"] = converter.TemperaturePerPressureToEngine;
            ToSIConverterDictionary["Thermal_Conductivity"] = converter.ThermalConductivityToSI;
            ToEngineConverterDictionary["Thermal_Conductivity"] = converter.ThermalConductivityToEngine;
            ToSIConverterDictionary["Time"] = converter.TimeToSI;
            ToEngineConverterDictionary["Time"] = converter.TimeToEngine;
            ToSIConverterDictionary["Time_Per_Volume"] = converter.TimePerVolumeToSI;
            ToEngineConverterDictionary["Time_Per_Volume"] = converter.TimePerVolumeToEngine;
            ToSIConverterDictionary["Tolerance"] = converter.ToleranceToSI;
            ToEngineConverterDictionary["Tolerance"] = converter.ToleranceToEngine;
            ToSIConverterDictionary["Torque"] = converter.TorqueToSI;
            ToEngineConverterDictionary["Torque"] = converter.TorqueToEngine;
            ToSIConverterDictionary["Total_Flowrate"] = converter.TotalFlowrateToSI;
            ToEngineConverterDictionary["Total_Flowrate"] = converter.TotalFlowrateToEngine;
            ToSIConverterDictionary["True_Vertical_Depth"] = converter.TrueVerticalDepthToSI;
            ToEngineConverterDictionary["True_Vertical_Depth"] = converter.TrueVerticalDepthToEngine;
            ToSIConverterDictionary["Tube_Wall_Thickness"] = converter.TubeWallThicknessToSI;
            ToEngineConverterDictionary["Tube_Wall_Thickness"] = converter.TubeWallThicknessToEngine;
            ToSIConverterDictionary["Velocity"] = converter.VelocityToSI;
            ToEngineConverterDictionary["Velocity"] = converter.VelocityToEngine;
            ToSIConverterDictionary["Viscosity"] = converter.ViscosityToSI;
            ToEngineConverterDictionary["Viscosity"] = converter.ViscosityToEngine;
            ToSIConverterDictionary["Volume"] = converter.VolumeToSI;
            ToEngineConverterDictionary["Volume"] = converter.VolumeToEngine;
            ToSIConverterDictionary["Water_Cut"] = converter.WaterCutToSI;
            ToEngineConverterDictionary["Water_Cut"] = converter.WaterCutToEngine;
            ToSIConverterDictionary["Water_Flowrate"] = converter.WaterFlowrateToSI;
            ToEngineConverterDictionary["Water_Flowrate"] = converter.WaterFlowrateToEngine;
            ToSIConverterDictionary["Water_Gravity"] = converter.WaterGravityToSI;
            ToEngineConverterDictionary["Water_Gravity"] = converter.WaterGravityToEngine;
            // The underscore falls after the "K" in this key, so callers must write
            // "WatsonK_Factor".
            ToSIConverterDictionary["WatsonK_Factor"] = converter.WatsonKFactorToSI;
            ToEngineConverterDictionary["WatsonK_Factor"] = converter.WatsonKFactorToEngine;
            // The two electric entries follow the alphabetical run, but position has no effect on
            // dictionary lookup.
            ToSIConverterDictionary["Electric_Potential"] = converter.ElectricPotentialToSI;
            ToEngineConverterDictionary["Electric_Potential"] = converter.ElectricPotentialToEngine;
            ToSIConverterDictionary["Electric_Current"] = converter.ElectricCurrentToSI;
            ToEngineConverterDictionary["Electric_Current"] = converter.ElectricCurrentToEngine;
        }
        /// <summary>
        /// Returns a delegate, not a converted value: the caller invokes it, so
        /// ToEngineConverter("Pressure")(x) runs converter.PressureToEngine(x) on the converter
        /// passed to SetupUnitConverterDictionary. A null, empty or whitespace name gets the stored
        /// converter's identity delegate. Any other name must be an exact key, or an
        /// ArgumentException naming it is thrown. If the tables were never filled, every non-blank
        /// name throws.
        /// </summary>
        public static Func<double, double> ToEngineConverter(string measurement)
        {
            // IsNullOrWhiteSpace treats null, "" and "   " alike, so none of them reaches the
            // dictionary, where a null key would throw.
            if (string.IsNullOrWhiteSpace(measurement))
            {
              // The identity delegate comes from the UnitConverter property at the moment of the
              // call, so it follows the latest SetupUnitConverter call. If that property is null,
              // this line throws.
              return UnitConverter.IdentityToEngine;
            }
            Func<double, double> func;
            // TryGetValue turns a missing key into this ArgumentException, with the name in the
            // message, rather than a KeyNotFoundException. A name that differs only in case or
            // spacing, such as "Pressure ", fails here because it is not blank and does not match
            // exactly.
            if (!ToEngineConverterDictionary.TryGetValue(measurement, out func))
            throw new ArgumentException("The provided measurement " + measurement + " is not valid for unit converter.");
            // The same delegate instance stored in the table is returned on each call for a given
            // name until setup rebinds it.
            return func;
        }
        /// <summary>
        /// Mirror of ToEngineConverter for the SI direction: blank names get the stored converter's
        /// IdentityToSI, known names get the delegate bound by SetupUnitConverterDictionary, and
        /// unknown names throw. For example, ToSIConverter("Temperature")(t) runs
        /// converter.TemperatureToSI(t).
        /// </summary>
        public static Func<double, double> ToSIConverter(string measurement)
        {
            // Blank input is handled before the lookup for the same reason as in
            // ToEngineConverter, because a null key would throw inside the dictionary.
            if (string.IsNullOrWhiteSpace(measurement))
            {
              // Read from UnitConverter at call time, so a null stored converter makes this line
              // throw.
              return UnitConverter.IdentityToSI;
            }
            Func<double, double> func;
            // The exception message here leaves out the measurement name, unlike the
            // engine-direction method, so the name has to be found from the calling code or the
            // stack trace.
            if (!ToSIConverterDictionary.TryGetValue(measurement, out func))
            throw new ArgumentException("The provided measurement is not valid for unit converter.");
            // The caller receives the stored delegate and applies it to as many values as it
            // needs; later rebinding by setup does not change a delegate already returned.
            return func;
        }
    }
}
