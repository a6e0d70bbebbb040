/*
 * Declares how numeric model values are converted between SI units and the engine's units, one
 * physical quantity at a time. Every quantity has a pair of methods: the ToEngine method takes an
 * SI value and returns it in engine units, and the ToSI method takes an engine value and returns
 * it in SI. Values are going into the engine or coming back out. All methods take and return plain
 * doubles with no unit attached. The caller must therefore pick the method that names the quantity
 * the number stands for, because a mismatched method still compiles and returns a
 * plausible-looking number. Two methods break the pairing and return a bare conversion factor
 * instead.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Provides methods to convert model value between from SI to Engine and vice versa
    /// </summary>
    public interface IModelUnitConverter
    {
        #region Convert To/From SI

        /// <summary>
        /// Each pair is named after the quantity it converts. The parameter suffix tells which side
        /// the input is on: SI for the ToEngine method and Engine for the ToSI method.
        /// </summary>
        double AbsoluteRoughnessToEngine(double absoluteRoughnessSI);
        double AbsoluteRoughnessToSI(double absoluteRoughnessEngine);

        double ActualGasFlowrateToEngine(double actualGasFlowrateSI);
        double ActualGasFlowrateToSI(double actualGasFlowrateEngine);

        double APIOilGravityToEngine(double aPIOilGravitySI);
        double APIOilGravityToSI(double aPIOilGravityEngine);

        double AreaToEngine(double areaSI);
        double AreaToSI(double areaEngine);

        /// <summary>
        /// Azimuth, Deviation, Inclination, PlaneAngle, Latitude and Longitude are all angles, but
        /// each has its own pair. Use the one that names the quantity rather than assuming they
        /// share engine units.
        /// </summary>
        double AzimuthToEngine(double azimuthSI);
        double AzimuthToSI(double azimuthEngine);

        double BackPressureEquationToEngine(double backPressureEquationSI);
        double BackPressureEquationToSI(double backPressureEquationEngine);

        double ChokeSizeToEngine(double chokeSizeSI);
        double ChokeSizeToSI(double chokeSizeEngine);

        double CompressibilityToEngine(double compressibilitySI);
        double CompressibilityToSI(double compressibilityEngine);

        double CompressorHeadToEngine(double compressorHeadSI);
        double CompressorHeadToSI(double compressorHeadEngine);

        double CorrosionRateToEngine(double corrosionRateSI);
        double CorrosionRateToSI(double corrosionRateEngine);

        double CylinderDiameterToEngine(double cylinderDiameterSI);
        double CylinderDiameterToSI(double cylinderDiameterEngine);

        double DensityToEngine(double densitySI);
        double DensityToSI(double densityEngine);

        double DeviationToEngine(double deviationSI);
        double DeviationToSI(double deviationEngine);

        double DiameterToEngine(double diameterSI);
        double DiameterToSI(double diameterEngine);

        double DifferentialPressureToEngine(double differentialPressureSI);
        double DifferentialPressureToSI(double differentialPressureEngine);

        /// <summary>
        /// Kept apart from the Temperature pairs because a temperature difference needs no zero
        /// offset when two scales differ, while an absolute temperature does. Using
        /// TemperatureToEngine on a difference would add that offset wrongly.
        /// </summary>
        double DifferentialTemperatureToEngine(double differentialTemperatureSI);
        double DifferentialTemperatureToSI(double differentialTemperatureEngine);

        /// <summary>
        /// Dimensionless values still get a pair, so code that chooses a converter by quantity has
        /// one to call here too. What it does to the number is up to the implementation.
        /// </summary>
        double DimensionlessToEngine(double dimensionlessSI);
        double DimensionlessToSI(double dimensionlessEngine);

        double DirectionalPermeabilityToEngine(double directionalPermeabilitySI);
        double DirectionalPermeabilityToSI(double directionalPermeabilityEngine);

        /// <summary>
        /// Distance, Elevation, Length, MeasuredDepth, TrueVerticalDepth, IntervalLength,
        /// ReservoirDistance and the diameter and thickness quantities all measure length. They are
        /// separate methods, so an implementation may give each a different engine unit. Call the
        /// specific one.
        /// </summary>
        double DistanceToEngine(double distanceSI);
        double DistanceToSI(double distanceEngine);

        double DistributedBackPressureEquationToEngine(double distributedBackPressureEquationSI);
        double DistributedBackPressureEquationToSI(double distributedBackPressureEquationEngine);

        double DistributedGasProductivityIndexPerPressureToEngine(double distributedGasProductivityIndexPerPressureSI);
        double DistributedGasProductivityIndexPerPressureToSI(double distributedGasProductivityIndexPerPressureEngine);

        double DistributedLiquidProductivityIndexToEngine(double distributedLiquidProductivityIndexSI);
        double DistributedLiquidProductivityIndexToSI(double distributedLiquidProductivityIndexEngine);

        double DutyToEngine(double dutySI);
        double DutyToSI(double dutyEngine);

        double EfficiencyToEngine(double efficiencySI);
        double EfficiencyToSI(double efficiencyEngine);

        double ElevationToEngine(double elevationSI);
        double ElevationToSI(double elevationEngine);

        double EnergyPerMassToEngine(double energyPerMassSI);
        double EnergyPerMassToSI(double energyPerMassEngine);

        double ErosionalVelocityKToEngine(double erosionalVelocityKSI);
        double ErosionalVelocityKToSI(double erosionalVelocityKEngine);

        /// <summary>
        /// FlowVelocity and Velocity are two separate pairs, so pick the one that names the
        /// quantity being converted.
        /// </summary>
        double FlowVelocityToEngine(double flowVelocitySI);
        double FlowVelocityToSI(double flowVelocityEngine);

        /// <summary>
        /// The Flowing prefix marks separate gas and liquid flowrate and volume quantities. They
        /// sit apart from the plain, Actual, Surface and Total flowrate pairs below, so each may
        /// use its own engine unit.
        /// </summary>
        double FlowingGasFlowrateToEngine(double flowingGasFlowrateSI);
        double FlowingGasFlowrateToSI(double flowingGasFlowrateEngine);

        double FlowingGasProductionVolumeToEngine(double flowingGasProductionVolumeSI);
        double FlowingGasProductionVolumeToSI(double flowingGasProductionVolumeEngine);

        /// <summary>
        /// Inverse flowrates are separate pairs from the flowrates they invert. Passing an inverse
        /// flowrate to the plain flowrate method would scale the number the wrong way.
        /// </summary>
        double FlowingInverseGasFlowrateToEngine(double flowingInverseGasFlowrateSI);
        double FlowingInverseGasFlowrateToSI(double flowingInverseGasFlowrateEngine);

        double FlowingInverseLiquidFlowrateToEngine(double flowingInverseLiquidFlowrateSI);
        double FlowingInverseLiquidFlowrateToSI(double flowingInverseLiquidFlowrateEngine);

        double FlowingLiquidFlowrateToEngine(double flowingLiquidFlowrateSI);
        double FlowingLiquidFlowrateToSI(double flowingLiquidFlowrateEngine);

        double FlowingLiquidProductionVolumeToEngine(double flowingLiquidProductionVolumeSI);
        double FlowingLiquidProductionVolumeToSI(double flowingLiquidProductionVolumeEngine);

        double FlowrateToEngine(double flowrateSI);
        double FlowrateToSI(double flowrateEngine);

        double FlowratePerPressurePerLengthToEngine(double flowratePerPressurePerLengthSI);
        double FlowratePerPressurePerLengthToSI(double flowratePerPressurePerLengthEngine);

        double FlowratePerPressurePerPressureToEngine(double flowratePerPressurePerPressureSI);
        double FlowratePerPressurePerPressureToSI(double flowratePerPressurePerPressureEngine);

        double FlowratePerPressurePerPressurePerLengthToEngine(double flowratePerPressurePerPressurePerLengthSI);
        double FlowratePerPressurePerPressurePerLengthToSI(double flowratePerPressurePerPressurePerLengthEngine);

        /// <summary>
        /// FluidTemperature, OilTemperature and Temperature are three separate pairs for absolute
        /// temperatures; choose by the quantity the value describes.
        /// </summary>
        double FluidTemperatureToEngine(double fluidTemperatureSI);
        double FluidTemperatureToSI(double fluidTemperatureEngine);

        /// <summary>
        /// Fraction, MoleFraction, Porosity, WaterCut, Percent, Efficiency and Ratio are each
        /// converted through their own pair. Do not reuse one for another, since their engine units
        /// need not match.
        /// </summary>
        double FractionToEngine(double fractionSI);
        double FractionToSI(double fractionEngine);

        double FrequencyToEngine(double frequencySI);
        double FrequencyToSI(double frequencyEngine);

        double GasFlowrateToEngine(double gasFlowrateSI);
        double GasFlowrateToSI(double gasFlowrateEngine);

        double GasFlowratePerLengthToEngine(double gasFlowratePerLengthSI);
        double GasFlowratePerLengthToSI(double gasFlowratePerLengthEngine);

        double GasGravityToEngine(double gasGravitySI);
        double GasGravityToSI(double gasGravityEngine);

        double GasProductionVolumeToEngine(double gasProductionVolumeSI);
        double GasProductionVolumeToSI(double gasProductionVolumeEngine);

        double GasProductivityIndexPerPressureToEngine(double gasProductivityIndexPerPressureSI);
        double GasProductivityIndexPerPressureToSI(double gasProductivityIndexPerPressureEngine);

        double GasToLiquidRatioToEngine(double gasToLiquidRatioSI);
        double GasToLiquidRatioToSI(double gasToLiquidRatioEngine);

        double GasViscosityToEngine(double gasViscositySI);
        double GasViscosityToSI(double gasViscosityEngine);

        double GeothermalGradientToEngine(double geothermalGradientSI);
        double GeothermalGradientToSI(double geothermalGradientEngine);

        /// <summary>
        /// Unlike the surrounding pairs, these two take no value and return a single factor.
        /// Applying it to a number is left to the caller.
        /// </summary>
        double GetConversionFactorFromPaToBar();
        double GetConversionFactorFromCubicMeterPerSecToMillionStandardCubicMeterPerDay();

        double HeatCapacityToEngine(double heatCapacitySI);
        double HeatCapacityToSI(double heatCapacityEngine);

        double HeatPerMassToEngine(double heatPerMassSI);
        double HeatPerMassToSI(double heatPerMassEngine);

        double HeatTransferCoefficientToEngine(double heatTransferCoefficientSI);
        double HeatTransferCoefficientToSI(double heatTransferCoefficientEngine);

        /// <summary>
        /// The identity pair uses generic parameter names, valueSI and valueEngine, instead of a
        /// named quantity.
        /// </summary>
        double IdentityToEngine(double valueSI);
        double IdentityToSI(double valueEngine);

        double InclinationToEngine(double inclinationSI);
        double InclinationToSI(double inclinationEngine);

        double InsideDiameterToEngine(double insideDiameterSI);
        double InsideDiameterToSI(double insideDiameterEngine);

        double IntervalLengthToEngine(double intervalLengthSI);
        double IntervalLengthToSI(double intervalLengthEngine);

        double InverseFlowrateToEngine(double inverseFlowrateSI);
        double InverseFlowrateToSI(double inverseFlowrateEngine);

        double InverseGasFlowrateToEngine(double inverseGasFlowrateSI);
        double InverseGasFlowrateToSI(double inverseGasFlowrateEngine);

        /// <summary>
        /// Each power of inverse temperature has its own pair because, for a pure scale change,
        /// 1/T^n scales by the n-th power of the temperature factor. One method cannot serve every
        /// power.
        /// </summary>
        double InverseTemperatureToEngine(double inverseTemperatureSI);
        double InverseTemperatureToSI(double inverseTemperatureEngine);

        double InverseTemperatureCubedToEngine(double inverseTemperatureCubedSI);
        double InverseTemperatureCubedToSI(double inverseTemperatureCubedEngine);

        double InverseTemperatureFivedToEngine(double inverseTemperatureFivedSI);
        double InverseTemperatureFivedToSI(double inverseTemperatureFivedEngine);

        double InverseTemperatureFouredToEngine(double inverseTemperatureFouredSI);
        double InverseTemperatureFouredToSI(double inverseTemperatureFouredEngine);

        double InverseTemperatureSquaredToEngine(double inverseTemperatureSquaredSI);
        double InverseTemperatureSquaredToSI(double inverseTemperatureSquaredEngine);

        /// <summary>
        /// The Jones coefficients A and B for gas and for liquid are four separate pairs, so each
        /// coefficient is converted on its own.
        /// </summary>
        double JonesGasCoeffAToEngine(double jonesGasCoeffASI);
        double JonesGasCoeffAToSI(double jonesGasCoeffAEngine);

        double JonesGasCoeffBToEngine(double jonesGasCoeffBSI);
        double JonesGasCoeffBToSI(double jonesGasCoeffBEngine);

        double JonesLiquidCoeffAToEngine(double jonesLiquidCoeffASI);
        double JonesLiquidCoeffAToSI(double jonesLiquidCoeffAEngine);

        double JonesLiquidCoeffBToEngine(double jonesLiquidCoeffBSI);
        double JonesLiquidCoeffBToSI(double jonesLiquidCoeffBEngine);

        double LatitudeToEngine(double latitudeSI);
        double LatitudeToSI(double latitudeEngine);

        double LengthToEngine(double lengthSI);
        double LengthToSI(double lengthEngine);

        double LiquidFlowrateToEngine(double liquidFlowrateSI);
        double LiquidFlowrateToSI(double liquidFlowrateEngine);

        double LiquidFlowratePerLengthToEngine(double liquidFlowratePerLengthSI);
        double LiquidFlowratePerLengthToSI(double liquidFlowratePerLengthEngine);

        double LiquidProductionVolumeToEngine(double liquidProductionVolumeSI);
        double LiquidProductionVolumeToSI(double liquidProductionVolumeEngine);

        double LiquidProductivityIndexToEngine(double liquidProductivityIndexSI);
        double LiquidProductivityIndexToSI(double liquidProductivityIndexEngine);

        double LiquidToGasRatioToEngine(double liquidToGasRatioSI);
        double LiquidToGasRatioToSI(double liquidToGasRatioEngine);

        double LongitudeToEngine(double longitudeSI);
        double LongitudeToSI(double longitudeEngine);

        double MassToEngine(double massSI);
        double MassToSI(double massEngine);

        double MassConcentrationToEngine(double massConcentrationSI);
        double MassConcentrationToSI(double massConcentrationEngine);

        double MassFlowrateToEngine(double massFlowrateSI);
        double MassFlowrateToSI(double massFlowrateEngine);

        double MassPerLengthToEngine(double massPerLengthSI);
        double MassPerLengthToSI(double massPerLengthEngine);

        double MassPerTimeToEngine(double massPerTimeSI);
        double MassPerTimeToSI(double massPerTimeEngine);

        double MassPerTimePerLengthToEngine(double massPerTimePerLengthSI);
        double MassPerTimePerLengthToSI(double massPerTimePerLengthEngine);

        double MeasuredDepthToEngine(double measuredDepthSI);
        double MeasuredDepthToSI(double measuredDepthEngine);

        /// <summary>
        /// Molar and specific (per-mass) energy, enthalpy, entropy and heat capacity are separate
        /// pairs. A per-mole value must not go through the per-mass method.
        /// </summary>
        double MolarEnergyToEngine(double molarEnergySI);
        double MolarEnergyToSI(double molarEnergyEngine);

        double MolarEnthalpyToEngine(double molarEnthalpySI);
        double MolarEnthalpyToSI(double molarEnthalpyEngine);

        double MolarEntropyToEngine(double molarEntropySI);
        double MolarEntropyToSI(double molarEntropyEngine);

        double MolarHeatCapacityToEngine(double molarHeatCapacitySI);
        double MolarHeatCapacityToSI(double molarHeatCapacityEngine);

        double MolarVolumeToEngine(double molarVolumeSI);
        double MolarVolumeToSI(double molarVolumeEngine);

        double MoleFractionToEngine(double moleFractionSI);
        double MoleFractionToSI(double moleFractionEngine);

        double MolePerVolumeToEngine(double molePerVolumeSI);
        double MolePerVolumeToSI(double molePerVolumeEngine);

        double MotorSpeedToEngine(double motorSpeedSI);
        double MotorSpeedToSI(double motorSpeedEngine);

        double OilTemperatureToEngine(double oilTemperatureSI);
        double OilTemperatureToSI(double oilTemperatureEngine);

        double OilViscosityToEngine(double oilViscositySI);
        double OilViscosityToSI(double oilViscosityEngine);

        double OutsideDiameterToEngine(double outsideDiameterSI);
        double OutsideDiameterToSI(double outsideDiameterEngine);

        double PenetrationDepthToEngine(double penetrationDepthSI);
        double PenetrationDepthToSI(double penetrationDepthEngine);

        double PercentToEngine(double percentSI);
        double PercentToSI(double percentEngine);

        double PerforationDiameterToEngine(double perforationDiameterSI);
        double PerforationDiameterToSI(double perforationDiameterEngine);

        double PerforationShotDensityToEngine(double perforationShotDensitySI);
        double PerforationShotDensityToSI(double perforationShotDensityEngine);

        double PermeabilityToEngine(double permeabilitySI);
        double PermeabilityToSI(double permeabilityEngine);

        double PlaneAngleToEngine(double planeAngleSI);
        double PlaneAngleToSI(double planeAngleEngine);

        double PorosityToEngine(double porositySI);
        double PorosityToSI(double porosityEngine);

        double PowerToEngine(double powerSI);
        double PowerToSI(double powerEngine);

        double PowerGradientToEngine(double powerGradientSI);
        double PowerGradientToSI(double powerGradientEngine);

        /// <summary>
        /// PressureGradient and DifferentialPressure sit in pairs of their own, apart from absolute
        /// pressure.
        /// </summary>
        double PressureToEngine(double pressureSI);
        double PressureToSI(double pressureEngine);

        double PressureGradientToEngine(double pressureGradientSI);
        double PressureGradientToSI(double pressureGradientEngine);

        double ProducingThicknessToEngine(double producingThicknessSI);
        double ProducingThicknessToSI(double producingThicknessEngine);

        double RatioToEngine(double ratioSI);
        double RatioToSI(double ratioEngine);

        double ReservoirDistanceToEngine(double reservoirDistanceSI);
        double ReservoirDistanceToSI(double reservoirDistanceEngine);

        double RotationalVelocityToEngine(double rotationalVelocitySI);
        double RotationalVelocityToSI(double rotationalVelocityEngine);

        double SalinityToEngine(double salinitySI);
        double SalinityToSI(double salinityEngine);

        double ScreenMeshSizeToEngine(double screenMeshSizeSI);
        double ScreenMeshSizeToSI(double screenMeshSizeEngine);

        double SmallAreaToEngine(double smallAreaSI);
        double SmallAreaToSI(double smallAreaEngine);

        double SolidMassFlowrateToEngine(double solidMassFlowrateSI);
        double SolidMassFlowrateToSI(double solidMassFlowrateEngine);

        double SpecificEnergyToEngine(double specificEnergySI);
        double SpecificEnergyToSI(double specificEnergyEngine);

        double SpecificEntropyToEngine(double specificEntropySI);
        double SpecificEntropyToSI(double specificEntropyEngine);

        double SpecificHeatCapacityToEngine(double specificHeatCapacitySI);
        double SpecificHeatCapacityToSI(double specificHeatCapacityEngine);

        double SurfaceGasFlowrateToEngine(double surfaceGasFlowrateSI);
        double SurfaceGasFlowrateToSI(double surfaceGasFlowrateEngine);

        double SurfaceTensionToEngine(double surfaceTensionSI);
        double SurfaceTensionToSI(double surfaceTensionEngine);

        double TemperatureToEngine(double temperatureSI);
        double TemperatureToSI(double temperatureEngine);

        double TemperaturePerPressureToEngine(double temperaturePerPressureSI);
        double TemperaturePerPressureToSI(double temperaturePerPressureEngine);

        double ThermalConductivityToEngine(double thermalConductivitySI);
        double ThermalConductivityToSI(double thermalConductivityEngine);

        double TimeToEngine(double timeSI);
        double TimeToSI(double timeEngine);

        double TimePerVolumeToEngine(double timePerVolumeSI);
        double TimePerVolumeToSI(double timePerVolumeEngine);

        double ToleranceToEngine(double toleranceSI);
        double ToleranceToSI(double toleranceEngine);

        double TorqueToEngine(double torqueSI);
        double TorqueToSI(double torqueEngine);

        double TotalFlowrateToEngine(double totalFlowrateSI);
        double TotalFlowrateToSI(double totalFlowrateEngine);

        double TrueVerticalDepthToEngine(double trueVerticalDepthSI);
        double TrueVerticalDepthToSI(double trueVerticalDepthEngine);

        double TubeWallThicknessToEngine(double tubeWallThicknessSI);
        double TubeWallThicknessToSI(double tubeWallThicknessEngine);

        double VelocityToEngine(double velocitySI);
        double VelocityToSI(double velocityEngine);

        double ViscosityToEngine(double viscositySI);
        double ViscosityToSI(double viscosityEngine);

        double VolumeToEngine(double volumeSI);
        double VolumeToSI(double volumeEngine);

        double WaterCutToEngine(double waterCutSI);
        double WaterCutToSI(double waterCutEngine);

        double WaterFlowrateToEngine(double waterFlowrateSI);
        double WaterFlowrateToSI(double waterFlowrateEngine);

        double WaterGravityToEngine(double waterGravitySI);
        double WaterGravityToSI(double waterGravityEngine);

        double WatsonKFactorToEngine(double watsonKFactorSI);
        double WatsonKFactorToSI(double watsonKFactorEngine);

        /// <summary>
        /// ElectricPotential and ElectricCurrent are the last two pairs and follow the same
        /// SI-to-engine and engine-to-SI direction as the rest.
        /// </summary>
        double ElectricPotentialToEngine(double electricPotentialSI);
        double ElectricPotentialToSI(double electricPotentialEngine);

        double ElectricCurrentToEngine(double electricPotentialSI);
        double ElectricCurrentToSI(double electricPotentialEngine);

        #endregion
    }
}
