/*
 * Converts numbers between the form a caller labels SI and the form labelled Engine, one physical
 * quantity at a time. Each value is handed to a converter object tied to a named quantity key.
 * Every key is a string constant, and the constructor wraps one converter per key in a Lazy<T>, so
 * no converter exists until one of its two public methods is first called. All factories read the
 * single production units service field. Each public method reads .Value and forwards the number
 * to ToEngine or ToSI, so both directions for a quantity share one instance. Two extra methods
 * bypass these converters and ask the service's unit catalog directly for a one-unit conversion
 * factor, fetching the service from the global service locator if the field is still null.
 */
using Velroren.Ocean.Core;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Implements IModelUnitConverter as a flat list of ToEngine/ToSI pairs. No per-call state is
    /// kept: after construction, only the lazily built converters change, and the service field can
    /// change once through the factor methods' null fallback.
    /// </summary>
    public class ModelUnitConverterImpl : IModelUnitConverter
    {
        #region Private members
        /// <summary>
        /// Quantity keys. Each constant's text is passed unchanged as the second constructor
        /// argument of one MeasurementUnitConverter. Editing a value here changes the key that
        /// quantity's converter is built with. The constant's C# name only matters to the
        /// constructor code below.
        /// </summary>
        private const string absoluteRoughness = "Absolute_Roughness";
        /// <summary>
        /// Actual, plain, flowing and surface gas flow rate are four separate keys further down
        /// this list, and each gets its own converter instance.
        /// </summary>
        private const string actualGasFlowrate = "Actual_Gas_Flowrate";
        private const string aPIOilGravity = "API_Oil_Gravity";
        private const string area = "Area";
        private const string azimuth = "Azimuth";
        /// <summary>
        /// The value has no underscores, unlike most keys here. The distributed variant further
        /// down embeds the same spelling after its prefix, so the two keys stay consistent only if
        /// both are edited together.
        /// </summary>
        private const string backPressureEquation = "BackPressureEquation";
        private const string chokeSize = "Choke_Size";
        private const string compressibility = "Compressibility";
        private const string compressorHead = "Compressor_Head";
        private const string corrosionRate = "Corrosion_Rate";
        /// <summary>
        /// One of five diameter keys, together with Diameter, Inside_Diameter, Outside_Diameter and
        /// Perforation_Diameter. Each key produces its own independently created converter.
        /// </summary>
        private const string cylinderDiameter = "Cylinder_Diameter";
        private const string density = "Density";
        /// <summary>
        /// Deviation, Azimuth, Inclination and Plane_Angle are four distinct keys. None of their
        /// converters is derived from another in this class.
        /// </summary>
        private const string deviation = "Deviation";
        private const string diameter = "Diameter";
        private const string differentialPressure = "Differential_Pressure";
        private const string differentialTemperature = "Differential_Temperature";
        /// <summary>
        /// Dimensionless, Fraction, Percent, Ratio, Efficiency, Porosity and Mole_Fraction are all
        /// separate keys. Each one is routed to its own converter rather than one shared no-unit
        /// converter.
        /// </summary>
        private const string dimensionless = "Dimensionless";
        private const string directionalPermeability = "Directional_Permeability";
        private const string distance = "Distance";
        /// <summary>
        /// Combines a Distributed_ prefix with the no-underscore back-pressure spelling from the
        /// plain key above. This is the only key here that mixes the two styles.
        /// </summary>
        private const string distributedBackPressureEquation = "Distributed_BackPressureEquation";
        private const string distributedGasProductivityIndexPerPressure = "Distributed_Gas_Productivity_Index_Per_Pressure";
        private const string distributedLiquidProductivityIndex = "Distributed_Liquid_Productivity_Index";
        private const string duty = "Duty";
        private const string efficiency = "Efficiency";
        private const string elevation = "Elevation";
        private const string energyPerMass = "Energy_Per_Mass";
        private const string erosionalVelocityK = "Erosional_Velocity_K";
        /// <summary>
        /// Separate from the plain Velocity key further down, so flow velocity gets its own
        /// converter instance even if both happen to convert the same way.
        /// </summary>
        private const string flowVelocity = "Flow_Velocity";
        private const string flowingGasFlowrate = "Flowing_Gas_Flowrate";
        private const string flowingGasProductionVolume = "Flowing_Gas_Production_Volume";
        private const string flowingInverseGasFlowrate = "Flowing_Inverse_Gas_Flowrate";
        private const string flowingInverseLiquidFlowrate = "Flowing_Inverse_Liquid_Flowrate";
        private const string flowingLiquidFlowrate = "Flowing_Liquid_Flowrate";
        private const string flowingLiquidProductionVolume = "Flowing_Liquid_Production_Volume";
        /// <summary>
        /// Generic flow-rate key. The gas, liquid, water, total, mass and solid mass flow-rate keys
        /// are all distinct from it.
        /// </summary>
        private const string flowrate = "Flowrate";
        private const string flowratePerPressurePerLength = "Flowrate_Per_Pressure_Per_Length";
        private const string flowratePerPressurePerPressure = "Flowrate_Per_Pressure_Per_Pressure";
        private const string flowratePerPressurePerPressurePerLength = "Flowrate_Per_Pressure_Per_Pressure_Per_Length";
        /// <summary>
        /// Fluid_Temperature, Oil_Temperature and Temperature are three keys.
        /// Differential_Temperature is a fourth, so a temperature difference never shares a
        /// converter with an absolute temperature.
        /// </summary>
        private const string fluidTemperature = "Fluid_Temperature";
        private const string fraction = "Fraction";
        private const string frequency = "Frequency";
        private const string gasFlowrate = "Gas_Flowrate";
        private const string gasFlowratePerLength = "Gas_Flowrate_Per_Length";
        private const string gasGravity = "Gas_Gravity";
        private const string gasProductionVolume = "Gas_Production_Volume";
        private const string gasProductivityIndexPerPressure = "Gas_Productivity_Index_Per_Pressure";
        /// <summary>
        /// Gas_To_Liquid_Ratio and Liquid_To_Gas_Ratio below are separate keys. The class never
        /// derives one from the reciprocal of the other.
        /// </summary>
        private const string gasToLiquidRatio = "Gas_To_Liquid_Ratio";
        private const string gasViscosity = "Gas_Viscosity";
        private const string geothermalGradient = "Geothermal_Gradient";
        private const string heatCapacity = "Heat_Capacity";
        private const string heatPerMass = "Heat_Per_Mass";
        private const string heatTransferCoefficient = "Heat_Transfer_Coefficient";
        private const string inclination = "Inclination";
        private const string insideDiameter = "Inside_Diameter";
        private const string intervalLength = "Interval_Length";
        private const string inverseFlowrate = "Inverse_Flowrate";
        private const string inverseGasFlowrate = "Inverse_Gas_Flowrate";
        /// <summary>
        /// The inverse-temperature keys form a family of five (plain, squared, cubed, foured,
        /// fived), each a key of its own.
        /// </summary>
        private const string inverseTemperature = "Inverse_Temperature";
        private const string inverseTemperatureCubed = "Inverse_Temperature_Cubed";
        /// <summary>
        /// The Fived and Foured spellings are part of both the key text and the member names built
        /// from them. Keep them as written so the key and its methods still line up.
        /// </summary>
        private const string inverseTemperatureFived = "Inverse_Temperature_Fived";
        private const string inverseTemperatureFoured = "Inverse_Temperature_Foured";
        private const string inverseTemperatureSquared = "Inverse_Temperature_Squared";
        /// <summary>
        /// The four Jones coefficient keys are independent. Each coefficient has its own converter,
        /// and A and B are never combined here.
        /// </summary>
        private const string jonesGasCoeffA = "Jones_Gas_Coeff_A";
        private const string jonesGasCoeffB = "Jones_Gas_Coeff_B";
        private const string jonesLiquidCoeffA = "Jones_Liquid_Coeff_A";
        private const string jonesLiquidCoeffB = "Jones_Liquid_Coeff_B";
        private const string latitude = "Latitude";
        private const string length = "Length";
        private const string liquidFlowrate = "Liquid_Flowrate";
        private const string liquidFlowratePerLength = "Liquid_Flowrate_Per_Length";
        private const string liquidProductionVolume = "Liquid_Production_Volume";
        private const string liquidProductivityIndex = "Liquid_Productivity_Index";
        private const string liquidToGasRatio = "Liquid_To_Gas_Ratio";
        private const string longitude = "Longitude";
        private const string mass = "Mass";
        private const string massConcentration = "Mass_Concentration";
        private const string massFlowrate = "Mass_Flowrate";
        private const string massPerLength = "Mass_Per_Length";
        private const string massPerTime = "Mass_Per_Time";
        private const string massPerTimePerLength = "Mass_Per_Time_Per_Length";
        /// <summary>
        /// Measured depth, true vertical depth, penetration depth, length, interval length,
        /// distance, reservoir distance and producing thickness each use their own key. None of
        /// them shares a converter with another.
        /// </summary>
        private const string measuredDepth = "Measured_Depth";
        private const string molarEnergy = "Molar_Energy";
        private const string molarEnthalpy = "Molar_Enthalpy";
        private const string molarEntropy = "Molar_Entropy";
        private const string molarHeatCapacity = "Molar_Heat_Capacity";
        private const string molarVolume = "Molar_Volume";
        private const string moleFraction = "Mole_Fraction";
        private const string molePerVolume = "Mole_Per_Volume";
        private const string motorSpeed = "Motor_Speed";
        private const string oilTemperature = "Oil_Temperature";
        private const string oilViscosity = "Oil_Viscosity";
        private const string outsideDiameter = "Outside_Diameter";
        private const string penetrationDepth = "Penetration_Depth";
        private const string percent = "Percent";
        private const string perforationDiameter = "Perforation_Diameter";
        private const string perforationShotDensity = "Perforation_Shot_Density";
        private const string permeability = "Permeability";
        private const string planeAngle = "Plane_Angle";
        private const string porosity = "Porosity";
        private const string power = "Power";
        private const string powerGradient = "Power_Gradient";
        /// <summary>
        /// Pressure and Differential_Pressure are separate keys, so an absolute pressure and a
        /// pressure difference pass through different converters.
        /// </summary>
        private const string pressure = "Pressure";
        private const string pressureGradient = "Pressure_Gradient";
        private const string producingThickness = "Producing_Thickness";
        private const string ratio = "Ratio";
        private const string reservoirDistance = "Reservoir_Distance";
        private const string rotationalVelocity = "Rotational_Velocity";
        private const string salinity = "Salinity";
        private const string screenMeshSize = "Screen_Mesh_Size";
        /// <summary>
        /// Small_Area is separate from Area. Calling one pair never creates the other pair's
        /// converter.
        /// </summary>
        private const string smallArea = "Small_Area";
        private const string solidMassFlowrate = "Solid_Mass_Flowrate";
        private const string specificEnergy = "Specific_Energy";
        private const string specificEntropy = "Specific_Entropy";
        private const string specificHeatCapacity = "Specific_Heat_Capacity";
        private const string surfaceGasFlowrate = "Surface_Gas_Flowrate";
        private const string surfaceTension = "Surface_Tension";
        private const string temperature = "Temperature";
        private const string temperaturePerPressure = "Temperature_Per_Pressure";
        private const string thermalConductivity = "Thermal_Conductivity";
        private const string time = "Time";
        private const string timePerVolume = "Time_Per_Volume";
        private const string tolerance = "Tolerance";
        private const string torque = "Torque";
        private const string totalFlowrate = "Total_Flowrate";
        private const string trueVerticalDepth = "True_Vertical_Depth";
        private const string tubeWallThickness = "Tube_Wall_Thickness";
        private const string velocity = "Velocity";
        private const string viscosity = "Viscosity";
        private const string volume = "Volume";
        private const string waterCut = "Water_Cut";
        private const string waterFlowrate = "Water_Flowrate";
        private const string waterGravity = "Water_Gravity";
        /// <summary>
        /// Joins Watson and K without an underscore, unlike the underscore pattern of the
        /// neighbouring keys.
        /// </summary>
        private const string watsonKFactor = "WatsonK_Factor";
        /// <summary>
        /// The two electric keys sit after the alphabetical run. Their position has no effect,
        /// because every lookup goes through a named field rather than through list order.
        /// </summary>
        private const string electricPotential = "Electric_Potential";
        private const string electricCurrent = "Electric_Current";


        /// <summary>
        /// Not readonly. It is set from the constructor argument and overwritten by either
        /// conversion-factor method when it is null. The lazy factories read this field, not the
        /// constructor parameter, at the moment each converter is first needed.
        /// </summary>
        private IProductionUnitsService productionUnitsService;

        /// <summary>
        /// One lazily built converter per quantity. Lazy&lt;T&gt; constructed with only a factory
        /// uses the thread-safe ExecutionAndPublication mode, so concurrent first calls still build
        /// a single instance. If a factory throws, that exception is cached and rethrown on every
        /// later access to Value for that quantity, so both methods of the pair keep failing.
        /// </summary>
        private readonly Lazy<IMeasurementUnitConverter> _absoluteRoughnessConverter;
        private readonly Lazy<IMeasurementUnitConverter> _actualGasFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _aPIOilGravityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _areaConverter;
        private readonly Lazy<IMeasurementUnitConverter> _azimuthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _backPressureEquationConverter;
        private readonly Lazy<IMeasurementUnitConverter> _chokeSizeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _compressibilityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _compressorHeadConverter;
        private readonly Lazy<IMeasurementUnitConverter> _corrosionRateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _cylinderDiameterConverter;
        private readonly Lazy<IMeasurementUnitConverter> _densityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _deviationConverter;
        private readonly Lazy<IMeasurementUnitConverter> _diameterConverter;
        private readonly Lazy<IMeasurementUnitConverter> _differentialPressureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _differentialTemperatureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _dimensionlessConverter;
        private readonly Lazy<IMeasurementUnitConverter> _directionalPermeabilityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _distanceConverter;
        private readonly Lazy<IMeasurementUnitConverter> _distributedBackPressureEquationConverter;
        private readonly Lazy<IMeasurementUnitConverter> _distributedGasProductivityIndexPerPressureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _distributedLiquidProductivityIndexConverter;
        private readonly Lazy<IMeasurementUnitConverter> _dutyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _efficiencyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _elevationConverter;
        private readonly Lazy<IMeasurementUnitConverter> _energyPerMassConverter;
        private readonly Lazy<IMeasurementUnitConverter> _erosionalVelocityKConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowVelocityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowingGasFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowingGasProductionVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowingInverseGasFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowingInverseLiquidFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowingLiquidFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowingLiquidProductionVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowratePerPressurePerLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowratePerPressurePerPressureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _flowratePerPressurePerPressurePerLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _fluidTemperatureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _fractionConverter;
        private readonly Lazy<IMeasurementUnitConverter> _frequencyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasFlowratePerLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasGravityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasProductionVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasProductivityIndexPerPressureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasToLiquidRatioConverter;
        private readonly Lazy<IMeasurementUnitConverter> _gasViscosityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _geothermalGradientConverter;
        private readonly Lazy<IMeasurementUnitConverter> _heatCapacityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _heatPerMassConverter;
        private readonly Lazy<IMeasurementUnitConverter> _heatTransferCoefficientConverter;
        /// <summary>
        /// The only converter field with no matching key constant. Its factory passes string.Empty
        /// instead of a named key.
        /// </summary>
        private readonly Lazy<IMeasurementUnitConverter> _identityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inclinationConverter;
        private readonly Lazy<IMeasurementUnitConverter> _insideDiameterConverter;
        private readonly Lazy<IMeasurementUnitConverter> _intervalLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseGasFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseTemperatureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseTemperatureCubedConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseTemperatureFivedConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseTemperatureFouredConverter;
        private readonly Lazy<IMeasurementUnitConverter> _inverseTemperatureSquaredConverter;
        private readonly Lazy<IMeasurementUnitConverter> _jonesGasCoeffAConverter;
        private readonly Lazy<IMeasurementUnitConverter> _jonesGasCoeffBConverter;
        private readonly Lazy<IMeasurementUnitConverter> _jonesLiquidCoeffAConverter;
        private readonly Lazy<IMeasurementUnitConverter> _jonesLiquidCoeffBConverter;
        private readonly Lazy<IMeasurementUnitConverter> _latitudeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _lengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _liquidFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _liquidFlowratePerLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _liquidProductionVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _liquidProductivityIndexConverter;
        private readonly Lazy<IMeasurementUnitConverter> _liquidToGasRatioConverter;
        private readonly Lazy<IMeasurementUnitConverter> _longitudeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _massConverter;
        private readonly Lazy<IMeasurementUnitConverter> _massConcentrationConverter;
        private readonly Lazy<IMeasurementUnitConverter> _massFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _massPerLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _massPerTimeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _massPerTimePerLengthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _measuredDepthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _molarEnergyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _molarEnthalpyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _molarEntropyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _molarHeatCapacityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _molarVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _moleFractionConverter;
        private readonly Lazy<IMeasurementUnitConverter> _molePerVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _motorSpeedConverter;
        private readonly Lazy<IMeasurementUnitConverter> _oilTemperatureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _oilViscosityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _outsideDiameterConverter;
        private readonly Lazy<IMeasurementUnitConverter> _penetrationDepthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _percentConverter;
        private readonly Lazy<IMeasurementUnitConverter> _perforationDiameterConverter;
        private readonly Lazy<IMeasurementUnitConverter> _perforationShotDensityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _permeabilityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _planeAngleConverter;
        private readonly Lazy<IMeasurementUnitConverter> _porosityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _powerConverter;
        private readonly Lazy<IMeasurementUnitConverter> _powerGradientConverter;
        private readonly Lazy<IMeasurementUnitConverter> _pressureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _pressureGradientConverter;
        private readonly Lazy<IMeasurementUnitConverter> _producingThicknessConverter;
        private readonly Lazy<IMeasurementUnitConverter> _ratioConverter;
        private readonly Lazy<IMeasurementUnitConverter> _reservoirDistanceConverter;
        private readonly Lazy<IMeasurementUnitConverter> _rotationalVelocityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _salinityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _screenMeshSizeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _smallAreaConverter;
        private readonly Lazy<IMeasurementUnitConverter> _solidMassFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _specificEnergyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _specificEntropyConverter;
        private readonly Lazy<IMeasurementUnitConverter> _specificHeatCapacityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _surfaceGasFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _surfaceTensionConverter;
        private readonly Lazy<IMeasurementUnitConverter> _temperatureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _temperaturePerPressureConverter;
        private readonly Lazy<IMeasurementUnitConverter> _thermalConductivityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _timeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _timePerVolumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _toleranceConverter;
        private readonly Lazy<IMeasurementUnitConverter> _torqueConverter;
        private readonly Lazy<IMeasurementUnitConverter> _totalFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _trueVerticalDepthConverter;
        private readonly Lazy<IMeasurementUnitConverter> _tubeWallThicknessConverter;
        private readonly Lazy<IMeasurementUnitConverter> _velocityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _viscosityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _volumeConverter;
        private readonly Lazy<IMeasurementUnitConverter> _waterCutConverter;
        private readonly Lazy<IMeasurementUnitConverter> _waterFlowrateConverter;
        private readonly Lazy<IMeasurementUnitConverter> _waterGravityConverter;
        private readonly Lazy<IMeasurementUnitConverter> _watsonKFactorConverter;
        private readonly Lazy<IMeasurementUnitConverter> _electricPotentialConverter;
        /// <summary>
        /// Last of the 136 converter fields: 135 match a key constant one to one, plus the identity
        /// field. Each field backs exactly one ToEngine/ToSI method pair.
        /// </summary>
        private readonly Lazy<IMeasurementUnitConverter> _electricCurrentConverter;
        #endregion
        #region Constructors

        /// <summary>
        /// Builds no converter itself. It stores the service and registers one factory per field,
        /// so construction stays cheap and a converter that no caller ever uses is never created. A
        /// null productionService is accepted without any check here.
        /// </summary>
        public ModelUnitConverterImpl(IProductionUnitsService productionService)
        {
            // The factories below run only on the first access to .Value, so what each converter
            // receives is the field's value at that moment, not necessarily this assignment.
            productionUnitsService = productionService;

            // Each lambda captures this and reads productionUnitsService when it runs, not now.
            // For example, if the object is constructed with null and
            // GetConversionFactorFromPaToBar is called first, that method fills the field from the
            // service locator. A later first call to AbsoluteRoughnessToEngine then builds its
            // converter with the located service rather than null.
            _absoluteRoughnessConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, absoluteRoughness));
            _actualGasFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, actualGasFlowrate));
            _aPIOilGravityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, aPIOilGravity));
            _areaConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, area));
            _azimuthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, azimuth));
            _backPressureEquationConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, backPressureEquation));
            _chokeSizeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, chokeSize));
            _compressibilityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, compressibility));
            _compressorHeadConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, compressorHead));
            _corrosionRateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, corrosionRate));
            _cylinderDiameterConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, cylinderDiameter));
            _densityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, density));
            _deviationConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, deviation));
            _diameterConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, diameter));
            _differentialPressureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, differentialPressure));
            _differentialTemperatureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, differentialTemperature));
            // Every factory follows the same shape, a new MeasurementUnitConverter with the shared
            // service and one key. The only differences between lines are the field assigned and
            // the key passed.
            _dimensionlessConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, dimensionless));
            _directionalPermeabilityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, directionalPermeability));
            _distanceConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, distance));
            _distributedBackPressureEquationConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, distributedBackPressureEquation));
            _distributedGasProductivityIndexPerPressureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, distributedGasProductivityIndexPerPressure));
            _distributedLiquidProductivityIndexConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, distributedLiquidProductivityIndex));
            _dutyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, duty));
            _efficiencyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, efficiency));
            _elevationConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, elevation));
            _energyPerMassConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, energyPerMass));
            _erosionalVelocityKConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, erosionalVelocityK));
            _flowVelocityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowVelocity));
            _flowingGasFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowingGasFlowrate));
            _flowingGasProductionVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowingGasProductionVolume));
            _flowingInverseGasFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowingInverseGasFlowrate));
            _flowingInverseLiquidFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowingInverseLiquidFlowrate));
            _flowingLiquidFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowingLiquidFlowrate));
            _flowingLiquidProductionVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowingLiquidProductionVolume));
            _flowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowrate));
            _flowratePerPressurePerLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowratePerPressurePerLength));
            _flowratePerPressurePerPressureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowratePerPressurePerPressure));
            _flowratePerPressurePerPressurePerLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, flowratePerPressurePerPressurePerLength));
            _fluidTemperatureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, fluidTemperature));
            _fractionConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, fraction));
            _frequencyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, frequency));
            _gasFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasFlowrate));
            _gasFlowratePerLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasFlowratePerLength));
            _gasGravityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasGravity));
            _gasProductionVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasProductionVolume));
            _gasProductivityIndexPerPressureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasProductivityIndexPerPressure));
            _gasToLiquidRatioConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasToLiquidRatio));
            _gasViscosityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, gasViscosity));
            _geothermalGradientConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, geothermalGradient));
            _heatCapacityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, heatCapacity));
            _heatPerMassConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, heatPerMass));
            _heatTransferCoefficientConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, heatTransferCoefficient));
            // Passes string.Empty where every other factory passes a key constant.
            // IdentityToEngine and IdentityToSI return whatever the converter built with that
            // argument yields.
            _identityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, string.Empty));
            _inclinationConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inclination));
            _insideDiameterConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, insideDiameter));
            _intervalLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, intervalLength));
            _inverseFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseFlowrate));
            _inverseGasFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseGasFlowrate));
            _inverseTemperatureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseTemperature));
            _inverseTemperatureCubedConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseTemperatureCubed));
            _inverseTemperatureFivedConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseTemperatureFived));
            _inverseTemperatureFouredConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseTemperatureFoured));
            _inverseTemperatureSquaredConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, inverseTemperatureSquared));
            _jonesGasCoeffAConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, jonesGasCoeffA));
            _jonesGasCoeffBConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, jonesGasCoeffB));
            _jonesLiquidCoeffAConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, jonesLiquidCoeffA));
            _jonesLiquidCoeffBConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, jonesLiquidCoeffB));
            _latitudeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, latitude));
            _lengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, length));
            _liquidFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, liquidFlowrate));
            _liquidFlowratePerLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, liquidFlowratePerLength));
            _liquidProductionVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, liquidProductionVolume));
            _liquidProductivityIndexConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, liquidProductivityIndex));
            _liquidToGasRatioConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, liquidToGasRatio));
            _longitudeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, longitude));
            _massConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, mass));
            _massConcentrationConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, massConcentration));
            _massFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, massFlowrate));
            _massPerLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, massPerLength));
            _massPerTimeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, massPerTime));
            _massPerTimePerLengthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, massPerTimePerLength));
            _measuredDepthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, measuredDepth));
            _molarEnergyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, molarEnergy));
            _molarEnthalpyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, molarEnthalpy));
            _molarEntropyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, molarEntropy));
            _molarHeatCapacityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, molarHeatCapacity));
            _molarVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, molarVolume));
            _moleFractionConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, moleFraction));
            _molePerVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, molePerVolume));
            _motorSpeedConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, motorSpeed));
            _oilTemperatureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, oilTemperature));
            _oilViscosityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, oilViscosity));
            _outsideDiameterConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, outsideDiameter));
            _penetrationDepthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, penetrationDepth));
            _percentConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, percent));
            _perforationDiameterConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, perforationDiameter));
            _perforationShotDensityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, perforationShotDensity));
            _permeabilityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, permeability));
            _planeAngleConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, planeAngle));
            _porosityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, porosity));
            _powerConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, power));
            _powerGradientConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, powerGradient));
            _pressureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, pressure));
            _pressureGradientConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, pressureGradient));
            _producingThicknessConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, producingThickness));
            _ratioConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, ratio));
            _reservoirDistanceConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, reservoirDistance));
            _rotationalVelocityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, rotationalVelocity));
            _salinityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, salinity));
            _screenMeshSizeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, screenMeshSize));
            _smallAreaConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, smallArea));
            _solidMassFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, solidMassFlowrate));
            _specificEnergyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, specificEnergy));
            _specificEntropyConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, specificEntropy));
            _specificHeatCapacityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, specificHeatCapacity));
            _surfaceGasFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, surfaceGasFlowrate));
            _surfaceTensionConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, surfaceTension));
            _temperatureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, temperature));
            _temperaturePerPressureConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, temperaturePerPressure));
            _thermalConductivityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, thermalConductivity));
            _timeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, time));
            _timePerVolumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, timePerVolume));
            _toleranceConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, tolerance));
            _torqueConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, torque));
            _totalFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, totalFlowrate));
            _trueVerticalDepthConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, trueVerticalDepth));
            _tubeWallThicknessConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, tubeWallThickness));
            _velocityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, velocity));
            _viscosityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, viscosity));
            _volumeConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, volume));
            _waterCutConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, waterCut));
            _waterFlowrateConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, waterFlowrate));
            _waterGravityConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, waterGravity));
            _watsonKFactorConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, watsonKFactor));
            _electricPotentialConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, electricPotential));
            // Last factory. Adding a quantity takes four matching edits: a constant, a readonly
            // field, a factory here and a method pair. The factory must use its own constant, or
            // two quantities end up with the same key while still holding separate instances.
            _electricCurrentConverter = new Lazy<IMeasurementUnitConverter>(() => new MeasurementUnitConverter(productionUnitsService, electricCurrent));
        }

        #endregion
        #region Public methods

        /// <summary>
        /// The first call to either roughness method creates the converter keyed
        /// Absolute_Roughness. ToEngine and ToSI then share that one cached instance for the life
        /// of this object.
        /// </summary>
        public double AbsoluteRoughnessToEngine(double absoluteRoughnessSI)
        {
            return _absoluteRoughnessConverter.Value.ToEngine(absoluteRoughnessSI);

        }
        /// <summary>
        /// Uses the same instance as the method above, in the other direction. The method adds no
        /// checks, so NaN, infinite or negative input goes straight to the converter.
        /// </summary>
        public double AbsoluteRoughnessToSI(double absoluteRoughnessEngine)
        {
            return _absoluteRoughnessConverter.Value.ToSI(absoluteRoughnessEngine);
        }

        /// <summary>
        /// Forwards the SI-labelled value to the Actual_Gas_Flowrate converter. That key is
        /// separate from the plain, flowing and surface gas flow-rate keys, so each converter is
        /// built on its own first use.
        /// </summary>
        public double ActualGasFlowrateToEngine(double actualGasFlowrateSI)
        {
            return _actualGasFlowrateConverter.Value.ToEngine(actualGasFlowrateSI);

        }
        /// <summary>
        /// Returns the converter's ToSI result unchanged. Nothing here rounds or clamps it.
        /// </summary>
        public double ActualGasFlowrateToSI(double actualGasFlowrateEngine)
        {
            return _actualGasFlowrateConverter.Value.ToSI(actualGasFlowrateEngine);
        }

        /// <summary>
        /// Uses the API_Oil_Gravity converter. The wrapper does no range checking, so zero or
        /// negative values are passed on as they are.
        /// </summary>
        public double APIOilGravityToEngine(double aPIOilGravitySI)
        {
            return _aPIOilGravityConverter.Value.ToEngine(aPIOilGravitySI);

        }
        public double APIOilGravityToSI(double aPIOilGravityEngine)
        {
            return _aPIOilGravityConverter.Value.ToSI(aPIOilGravityEngine);
        }

        /// <summary>
        /// Calling AreaToEngine never creates the Small_Area converter, and calling the small-area
        /// pair never creates this one.
        /// </summary>
        public double AreaToEngine(double areaSI)
        {
            return _areaConverter.Value.ToEngine(areaSI);

        }
        public double AreaToSI(double areaEngine)
        {
            return _areaConverter.Value.ToSI(areaEngine);
        }

        /// <summary>
        /// Azimuth has its own converter. Nothing in this class wraps or normalizes the angle
        /// before or after conversion.
        /// </summary>
        public double AzimuthToEngine(double azimuthSI)
        {
            return _azimuthConverter.Value.ToEngine(azimuthSI);

        }
        public double AzimuthToSI(double azimuthEngine)
        {
            return _azimuthConverter.Value.ToSI(azimuthEngine);
        }

        /// <summary>
        /// Routes to the back-pressure converter, whose key is written without underscores. The
        /// distributed variant further down is a separate instance.
        /// </summary>
        public double BackPressureEquationToEngine(double backPressureEquationSI)
        {
            return _backPressureEquationConverter.Value.ToEngine(backPressureEquationSI);

        }
        public double BackPressureEquationToSI(double backPressureEquationEngine)
        {
            return _backPressureEquationConverter.Value.ToSI(backPressureEquationEngine);
        }

        /// <summary>
        /// Choke_Size has its own converter and does not reuse any of the diameter converters.
        /// </summary>
        public double ChokeSizeToEngine(double chokeSizeSI)
        {
            return _chokeSizeConverter.Value.ToEngine(chokeSizeSI);

        }
        public double ChokeSizeToSI(double chokeSizeEngine)
        {
            return _chokeSizeConverter.Value.ToSI(chokeSizeEngine);
        }

        /// <summary>
        /// Forwards the compressibility value unchanged. The result is whatever the lazily built
        /// converter's ToEngine returns.
        /// </summary>
        public double CompressibilityToEngine(double compressibilitySI)
        {
            return _compressibilityConverter.Value.ToEngine(compressibilitySI);

        }
        public double CompressibilityToSI(double compressibilityEngine)
        {
            return _compressibilityConverter.Value.ToSI(compressibilityEngine);
        }

        /// <summary>
        /// The first use of the Compressor_Head pair triggers its factory, which reads
        /// productionUnitsService at that moment.
        /// </summary>
        public double CompressorHeadToEngine(double compressorHeadSI)
        {
            return _compressorHeadConverter.Value.ToEngine(compressorHeadSI);

        }
        public double CompressorHeadToSI(double compressorHeadEngine)
        {
            return _compressorHeadConverter.Value.ToSI(compressorHeadEngine);
        }

        /// <summary>
        /// The Corrosion_Rate converter is created only when this method or CorrosionRateToSI is
        /// first called.
        /// </summary>
        public double CorrosionRateToEngine(double corrosionRateSI)
        {
            return _corrosionRateConverter.Value.ToEngine(corrosionRateSI);

        }
        public double CorrosionRateToSI(double corrosionRateEngine)
        {
            return _corrosionRateConverter.Value.ToSI(corrosionRateEngine);
        }

        /// <summary>
        /// Uses the Cylinder_Diameter converter, never the plain Diameter one, even though both are
        /// lengths across a circle by name.
        /// </summary>
        public double CylinderDiameterToEngine(double cylinderDiameterSI)
        {
            return _cylinderDiameterConverter.Value.ToEngine(cylinderDiameterSI);

        }
        public double CylinderDiameterToSI(double cylinderDiameterEngine)
        {
            return _cylinderDiameterConverter.Value.ToSI(cylinderDiameterEngine);
        }

        /// <summary>
        /// One Density instance serves both directions, so a failure while building it affects
        /// DensityToEngine and DensityToSI alike.
        /// </summary>
        public double DensityToEngine(double densitySI)
        {
            return _densityConverter.Value.ToEngine(densitySI);

        }
        public double DensityToSI(double densityEngine)
        {
            return _densityConverter.Value.ToSI(densityEngine);
        }

        /// <summary>
        /// Uses the Deviation converter, which is distinct from the Inclination and Azimuth
        /// converters.
        /// </summary>
        public double DeviationToEngine(double deviationSI)
        {
            return _deviationConverter.Value.ToEngine(deviationSI);

        }
        public double DeviationToSI(double deviationEngine)
        {
            return _deviationConverter.Value.ToSI(deviationEngine);
        }

        /// <summary>
        /// Uses the plain Diameter key. A value sent through this pair uses the Diameter converter,
        /// not the inside- or outside-diameter ones.
        /// </summary>
        public double DiameterToEngine(double diameterSI)
        {
            return _diameterConverter.Value.ToEngine(diameterSI);

        }
        public double DiameterToSI(double diameterEngine)
        {
            return _diameterConverter.Value.ToSI(diameterEngine);
        }

        /// <summary>
        /// Differential_Pressure is a separate key, so a pressure difference sent here never
        /// touches the absolute Pressure converter.
        /// </summary>
        public double DifferentialPressureToEngine(double differentialPressureSI)
        {
            return _differentialPressureConverter.Value.ToEngine(differentialPressureSI);

        }
        public double DifferentialPressureToSI(double differentialPressureEngine)
        {
            return _differentialPressureConverter.Value.ToSI(differentialPressureEngine);
        }

        /// <summary>
        /// A temperature difference sent here goes to the Differential_Temperature converter, never
        /// through Temperature or Fluid_Temperature.
        /// </summary>
        public double DifferentialTemperatureToEngine(double differentialTemperatureSI)
        {
            return _differentialTemperatureConverter.Value.ToEngine(differentialTemperatureSI);

        }
        public double DifferentialTemperatureToSI(double differentialTemperatureEngine)
        {
            return _differentialTemperatureConverter.Value.ToSI(differentialTemperatureEngine);
        }

        /// <summary>
        /// The Dimensionless pair still goes through a converter and the unit service. The wrapper
        /// does not short-circuit by returning its input.
        /// </summary>
        public double DimensionlessToEngine(double dimensionlessSI)
        {
            return _dimensionlessConverter.Value.ToEngine(dimensionlessSI);

        }
        public double DimensionlessToSI(double dimensionlessEngine)
        {
            return _dimensionlessConverter.Value.ToSI(dimensionlessEngine);
        }

        /// <summary>
        /// Directional_Permeability and Permeability are two keys backed by two converters.
        /// </summary>
        public double DirectionalPermeabilityToEngine(double directionalPermeabilitySI)
        {
            return _directionalPermeabilityConverter.Value.ToEngine(directionalPermeabilitySI);

        }
        public double DirectionalPermeabilityToSI(double directionalPermeabilityEngine)
        {
            return _directionalPermeabilityConverter.Value.ToSI(directionalPermeabilityEngine);
        }

        /// <summary>
        /// Uses the Distance converter, separate from the Reservoir_Distance and Length converters.
        /// </summary>
        public double DistanceToEngine(double distanceSI)
        {
            return _distanceConverter.Value.ToEngine(distanceSI);

        }
        public double DistanceToSI(double distanceEngine)
        {
            return _distanceConverter.Value.ToSI(distanceEngine);
        }

        /// <summary>
        /// Uses the Distributed_BackPressureEquation converter, distinct from the non-distributed
        /// back-pressure pair above.
        /// </summary>
        public double DistributedBackPressureEquationToEngine(double distributedBackPressureEquationSI)
        {
            return _distributedBackPressureEquationConverter.Value.ToEngine(distributedBackPressureEquationSI);

        }
        public double DistributedBackPressureEquationToSI(double distributedBackPressureEquationEngine)
        {
            return _distributedBackPressureEquationConverter.Value.ToSI(distributedBackPressureEquationEngine);
        }

        /// <summary>
        /// This distributed variant of the gas productivity index per pressure shares only the
        /// service with the non-distributed pair further down.
        /// </summary>
        public double DistributedGasProductivityIndexPerPressureToEngine(double distributedGasProductivityIndexPerPressureSI)
        {
            return _distributedGasProductivityIndexPerPressureConverter.Value.ToEngine(distributedGasProductivityIndexPerPressureSI);

        }
        public double DistributedGasProductivityIndexPerPressureToSI(double distributedGasProductivityIndexPerPressureEngine)
        {
            return _distributedGasProductivityIndexPerPressureConverter.Value.ToSI(distributedGasProductivityIndexPerPressureEngine);
        }

        /// <summary>
        /// The distributed liquid productivity index converter is separate from the
        /// Liquid_Productivity_Index converter.
        /// </summary>
        public double DistributedLiquidProductivityIndexToEngine(double distributedLiquidProductivityIndexSI)
        {
            return _distributedLiquidProductivityIndexConverter.Value.ToEngine(distributedLiquidProductivityIndexSI);

        }
        public double DistributedLiquidProductivityIndexToSI(double distributedLiquidProductivityIndexEngine)
        {
            return _distributedLiquidProductivityIndexConverter.Value.ToSI(distributedLiquidProductivityIndexEngine);
        }

        /// <summary>
        /// Uses the Duty converter, which is created independently of the Power converter.
        /// </summary>
        public double DutyToEngine(double dutySI)
        {
            return _dutyConverter.Value.ToEngine(dutySI);

        }
        public double DutyToSI(double dutyEngine)
        {
            return _dutyConverter.Value.ToSI(dutyEngine);
        }

        /// <summary>
        /// As with Fraction, Percent and Ratio, the wrapper imposes no upper or lower bound on the
        /// value.
        /// </summary>
        public double EfficiencyToEngine(double efficiencySI)
        {
            return _efficiencyConverter.Value.ToEngine(efficiencySI);

        }
        public double EfficiencyToSI(double efficiencyEngine)
        {
            return _efficiencyConverter.Value.ToSI(efficiencyEngine);
        }

        /// <summary>
        /// Uses the Elevation converter, separate from every depth key.
        /// </summary>
        public double ElevationToEngine(double elevationSI)
        {
            return _elevationConverter.Value.ToEngine(elevationSI);

        }
        public double ElevationToSI(double elevationEngine)
        {
            return _elevationConverter.Value.ToSI(elevationEngine);
        }

        /// <summary>
        /// Energy_Per_Mass, Heat_Per_Mass and Specific_Energy are three separate keys, so each of
        /// these pairs builds its own converter.
        /// </summary>
        public double EnergyPerMassToEngine(double energyPerMassSI)
        {
            return _energyPerMassConverter.Value.ToEngine(energyPerMassSI);

        }
        public double EnergyPerMassToSI(double energyPerMassEngine)
        {
            return _energyPerMassConverter.Value.ToSI(energyPerMassEngine);
        }

        /// <summary>
        /// Erosional_Velocity_K has no code link to Velocity or Flow_Velocity. It is converted on
        /// its own key.
        /// </summary>
        public double ErosionalVelocityKToEngine(double erosionalVelocityKSI)
        {
            return _erosionalVelocityKConverter.Value.ToEngine(erosionalVelocityKSI);

        }
        public double ErosionalVelocityKToSI(double erosionalVelocityKEngine)
        {
            return _erosionalVelocityKConverter.Value.ToSI(erosionalVelocityKEngine);
        }

        /// <summary>
        /// Uses the Flow_Velocity converter, not the plain Velocity one.
        /// </summary>
        public double FlowVelocityToEngine(double flowVelocitySI)
        {
            return _flowVelocityConverter.Value.ToEngine(flowVelocitySI);

        }
        public double FlowVelocityToSI(double flowVelocityEngine)
        {
            return _flowVelocityConverter.Value.ToSI(flowVelocityEngine);
        }

        /// <summary>
        /// The flowing and non-flowing gas flow-rate keys are separate, so this pair never creates
        /// the Gas_Flowrate converter.
        /// </summary>
        public double FlowingGasFlowrateToEngine(double flowingGasFlowrateSI)
        {
            return _flowingGasFlowrateConverter.Value.ToEngine(flowingGasFlowrateSI);

        }
        public double FlowingGasFlowrateToSI(double flowingGasFlowrateEngine)
        {
            return _flowingGasFlowrateConverter.Value.ToSI(flowingGasFlowrateEngine);
        }

        /// <summary>
        /// The flowing gas production volume converter is separate from both Gas_Production_Volume
        /// and Volume.
        /// </summary>
        public double FlowingGasProductionVolumeToEngine(double flowingGasProductionVolumeSI)
        {
            return _flowingGasProductionVolumeConverter.Value.ToEngine(flowingGasProductionVolumeSI);

        }
        public double FlowingGasProductionVolumeToSI(double flowingGasProductionVolumeEngine)
        {
            return _flowingGasProductionVolumeConverter.Value.ToSI(flowingGasProductionVolumeEngine);
        }

        /// <summary>
        /// The input is forwarded as is, so the wrapper never takes a reciprocal itself and does
        /// not treat zero specially.
        /// </summary>
        public double FlowingInverseGasFlowrateToEngine(double flowingInverseGasFlowrateSI)
        {
            return _flowingInverseGasFlowrateConverter.Value.ToEngine(flowingInverseGasFlowrateSI);

        }
        public double FlowingInverseGasFlowrateToSI(double flowingInverseGasFlowrateEngine)
        {
            return _flowingInverseGasFlowrateConverter.Value.ToSI(flowingInverseGasFlowrateEngine);
        }

        /// <summary>
        /// Same pattern as the gas counterpart: the wrapper computes no reciprocal, and any zero
        /// input reaches the converter unchanged.
        /// </summary>
        public double FlowingInverseLiquidFlowrateToEngine(double flowingInverseLiquidFlowrateSI)
        {
            return _flowingInverseLiquidFlowrateConverter.Value.ToEngine(flowingInverseLiquidFlowrateSI);

        }
        public double FlowingInverseLiquidFlowrateToSI(double flowingInverseLiquidFlowrateEngine)
        {
            return _flowingInverseLiquidFlowrateConverter.Value.ToSI(flowingInverseLiquidFlowrateEngine);
        }

        /// <summary>
        /// Uses the Flowing_Liquid_Flowrate converter, separate from Liquid_Flowrate.
        /// </summary>
        public double FlowingLiquidFlowrateToEngine(double flowingLiquidFlowrateSI)
        {
            return _flowingLiquidFlowrateConverter.Value.ToEngine(flowingLiquidFlowrateSI);

        }
        public double FlowingLiquidFlowrateToSI(double flowingLiquidFlowrateEngine)
        {
            return _flowingLiquidFlowrateConverter.Value.ToSI(flowingLiquidFlowrateEngine);
        }

        /// <summary>
        /// Uses the flowing liquid production volume converter, independent of
        /// Liquid_Production_Volume.
        /// </summary>
        public double FlowingLiquidProductionVolumeToEngine(double flowingLiquidProductionVolumeSI)
        {
            return _flowingLiquidProductionVolumeConverter.Value.ToEngine(flowingLiquidProductionVolumeSI);

        }
        public double FlowingLiquidProductionVolumeToSI(double flowingLiquidProductionVolumeEngine)
        {
            return _flowingLiquidProductionVolumeConverter.Value.ToSI(flowingLiquidProductionVolumeEngine);
        }

        /// <summary>
        /// Generic Flowrate key. Calling this pair never creates the gas, liquid, water, total or
        /// mass flow-rate converters.
        /// </summary>
        public double FlowrateToEngine(double flowrateSI)
        {
            return _flowrateConverter.Value.ToEngine(flowrateSI);

        }
        public double FlowrateToSI(double flowrateEngine)
        {
            return _flowrateConverter.Value.ToSI(flowrateEngine);
        }

        /// <summary>
        /// Each of the three compound flow-rate-per-pressure keys has its own converter. This one
        /// adds a per-length term.
        /// </summary>
        public double FlowratePerPressurePerLengthToEngine(double flowratePerPressurePerLengthSI)
        {
            return _flowratePerPressurePerLengthConverter.Value.ToEngine(flowratePerPressurePerLengthSI);

        }
        public double FlowratePerPressurePerLengthToSI(double flowratePerPressurePerLengthEngine)
        {
            return _flowratePerPressurePerLengthConverter.Value.ToSI(flowratePerPressurePerLengthEngine);
        }

        /// <summary>
        /// Uses the flow rate per pressure per pressure converter, with no length term.
        /// </summary>
        public double FlowratePerPressurePerPressureToEngine(double flowratePerPressurePerPressureSI)
        {
            return _flowratePerPressurePerPressureConverter.Value.ToEngine(flowratePerPressurePerPressureSI);

        }
        public double FlowratePerPressurePerPressureToSI(double flowratePerPressurePerPressureEngine)
        {
            return _flowratePerPressurePerPressureConverter.Value.ToSI(flowratePerPressurePerPressureEngine);
        }

        /// <summary>
        /// Longest compound key here. It has the same lazy, shared-instance behaviour as every
        /// other pair.
        /// </summary>
        public double FlowratePerPressurePerPressurePerLengthToEngine(double flowratePerPressurePerPressurePerLengthSI)
        {
            return _flowratePerPressurePerPressurePerLengthConverter.Value.ToEngine(flowratePerPressurePerPressurePerLengthSI);

        }
        public double FlowratePerPressurePerPressurePerLengthToSI(double flowratePerPressurePerPressurePerLengthEngine)
        {
            return _flowratePerPressurePerPressurePerLengthConverter.Value.ToSI(flowratePerPressurePerPressurePerLengthEngine);
        }

        /// <summary>
        /// Uses the Fluid_Temperature converter, separate from Temperature and Oil_Temperature.
        /// </summary>
        public double FluidTemperatureToEngine(double fluidTemperatureSI)
        {
            return _fluidTemperatureConverter.Value.ToEngine(fluidTemperatureSI);

        }
        public double FluidTemperatureToSI(double fluidTemperatureEngine)
        {
            return _fluidTemperatureConverter.Value.ToSI(fluidTemperatureEngine);
        }

        /// <summary>
        /// The Fraction converter is separate from the Percent, Ratio, Mole_Fraction and Water_Cut
        /// converters.
        /// </summary>
        public double FractionToEngine(double fractionSI)
        {
            return _fractionConverter.Value.ToEngine(fractionSI);

        }
        public double FractionToSI(double fractionEngine)
        {
            return _fractionConverter.Value.ToSI(fractionEngine);
        }

        /// <summary>
        /// The Frequency converter is independent of Motor_Speed and Rotational_Velocity.
        /// </summary>
        public double FrequencyToEngine(double frequencySI)
        {
            return _frequencyConverter.Value.ToEngine(frequencySI);

        }
        public double FrequencyToSI(double frequencyEngine)
        {
            return _frequencyConverter.Value.ToSI(frequencyEngine);
        }

        /// <summary>
        /// Unlike the pairs, this builds a converter from the catalog on every call and caches
        /// nothing, so repeated calls repeat the unit lookups. Converting one unit gives the
        /// multiplier for a pure scale. With the bar defined as 100000 Pa, the result is 0.00001,
        /// so 250000 Pa times it gives 2.5 bar.
        /// </summary>
        public double GetConversionFactorFromPaToBar()
        {
            // Fallback for a null service. It fetches one from the service locator and stores it
            // in the shared field, so lazy converters whose factories have not yet run will also
            // use it.
            if (productionUnitsService == null)
            {
                productionUnitsService = NuSystem.GetService<IProductionUnitsService>();
            }

            // The catalog is read fresh on each call; this object does not cache it.
            var catalog = productionUnitsService.ProductionCatalog;
            // Units are looked up by symbol text, and the returned converter maps from the first
            // unit to the second.
            var convert = catalog.GetConverter(catalog.GetUnit("Pa"), catalog.GetUnit("bar"));

            // 1f is a float literal. One is exact in both float and double, so no precision is
            // lost before the conversion. The result works as a plain multiplier only when the
            // conversion has no offset, which holds for a pressure scale like this.
            return convert.Convert(1f);
        }

        /// <summary>
        /// Uses the same lookup-and-convert-one approach as the pascal-to-bar factor, here for
        /// volumetric rate. It is also uncached and independent of the lazy converters.
        /// </summary>
        public double GetConversionFactorFromCubicMeterPerSecToMillionStandardCubicMeterPerDay()
        {
            // Same null fallback as above. Whichever factor method runs first fills the field for
            // both methods and for every factory not yet run.
            if (productionUnitsService == null)
            {
                productionUnitsService = NuSystem.GetService<IProductionUnitsService>();
            }

            var catalog = productionUnitsService.ProductionCatalog;
            // The source is the catalog unit m3/s. The target symbol text is passed as written,
            // and the factor is whatever the catalog defines between the two.
            var convert = catalog.GetConverter(catalog.GetUnit("m3/s"), catalog.GetUnit("mmsm3/d"));

            // Returns the value of one source unit in target units. When the conversion is a pure
            // scale, a rate in m3/s multiplied by this gives the rate in the target unit.
            return convert.Convert(1f);
        }

        /// <summary>
        /// The Gas_Flowrate converter is distinct from the Actual_, Flowing_ and
        /// Surface_Gas_Flowrate converters.
        /// </summary>
        public double GasFlowrateToEngine(double gasFlowrateSI)
        {
            return _gasFlowrateConverter.Value.ToEngine(gasFlowrateSI);

        }
        public double GasFlowrateToSI(double gasFlowrateEngine)
        {
            return _gasFlowrateConverter.Value.ToSI(gasFlowrateEngine);
        }

        /// <summary>
        /// The gas flow rate per length converter is independent of the liquid per-length
        /// converter.
        /// </summary>
        public double GasFlowratePerLengthToEngine(double gasFlowratePerLengthSI)
        {
            return _gasFlowratePerLengthConverter.Value.ToEngine(gasFlowratePerLengthSI);

        }
        public double GasFlowratePerLengthToSI(double gasFlowratePerLengthEngine)
        {
            return _gasFlowratePerLengthConverter.Value.ToSI(gasFlowratePerLengthEngine);
        }

        /// <summary>
        /// Gas_Gravity is separate from API_Oil_Gravity and Water_Gravity. The three gravity pairs
        /// never share an instance.
        /// </summary>
        public double GasGravityToEngine(double gasGravitySI)
        {
            return _gasGravityConverter.Value.ToEngine(gasGravitySI);

        }
        public double GasGravityToSI(double gasGravityEngine)
        {
            return _gasGravityConverter.Value.ToSI(gasGravityEngine);
        }

        /// <summary>
        /// The gas production volume converter is separate from the flowing variant.
        /// </summary>
        public double GasProductionVolumeToEngine(double gasProductionVolumeSI)
        {
            return _gasProductionVolumeConverter.Value.ToEngine(gasProductionVolumeSI);

        }
        public double GasProductionVolumeToSI(double gasProductionVolumeEngine)
        {
            return _gasProductionVolumeConverter.Value.ToSI(gasProductionVolumeEngine);
        }

        /// <summary>
        /// Uses the non-distributed gas productivity index per pressure converter.
        /// </summary>
        public double GasProductivityIndexPerPressureToEngine(double gasProductivityIndexPerPressureSI)
        {
            return _gasProductivityIndexPerPressureConverter.Value.ToEngine(gasProductivityIndexPerPressureSI);

        }
        public double GasProductivityIndexPerPressureToSI(double gasProductivityIndexPerPressureEngine)
        {
            return _gasProductivityIndexPerPressureConverter.Value.ToSI(gasProductivityIndexPerPressureEngine);
        }

        /// <summary>
        /// Gas_To_Liquid_Ratio and Liquid_To_Gas_Ratio are separate keys. This pair sends its value
        /// to its own converter and does not invert anything.
        /// </summary>
        public double GasToLiquidRatioToEngine(double gasToLiquidRatioSI)
        {
            return _gasToLiquidRatioConverter.Value.ToEngine(gasToLiquidRatioSI);

        }
        public double GasToLiquidRatioToSI(double gasToLiquidRatioEngine)
        {
            return _gasToLiquidRatioConverter.Value.ToSI(gasToLiquidRatioEngine);
        }

        /// <summary>
        /// Uses the Gas_Viscosity converter, separate from Oil_Viscosity and the generic Viscosity.
        /// </summary>
        public double GasViscosityToEngine(double gasViscositySI)
        {
            return _gasViscosityConverter.Value.ToEngine(gasViscositySI);

        }
        public double GasViscosityToSI(double gasViscosityEngine)
        {
            return _gasViscosityConverter.Value.ToSI(gasViscosityEngine);
        }

        /// <summary>
        /// Uses the Geothermal_Gradient converter, separate from Pressure_Gradient and
        /// Power_Gradient.
        /// </summary>
        public double GeothermalGradientToEngine(double geothermalGradientSI)
        {
            return _geothermalGradientConverter.Value.ToEngine(geothermalGradientSI);

        }
        public double GeothermalGradientToSI(double geothermalGradientEngine)
        {
            return _geothermalGradientConverter.Value.ToSI(geothermalGradientEngine);
        }

        /// <summary>
        /// Heat_Capacity, Specific_Heat_Capacity and Molar_Heat_Capacity are three keys with three
        /// converters.
        /// </summary>
        public double HeatCapacityToEngine(double heatCapacitySI)
        {
            return _heatCapacityConverter.Value.ToEngine(heatCapacitySI);

        }
        public double HeatCapacityToSI(double heatCapacityEngine)
        {
            return _heatCapacityConverter.Value.ToSI(heatCapacityEngine);
        }

        /// <summary>
        /// Uses the Heat_Per_Mass converter, distinct from Energy_Per_Mass despite the similar
        /// name.
        /// </summary>
        public double HeatPerMassToEngine(double heatPerMassSI)
        {
            return _heatPerMassConverter.Value.ToEngine(heatPerMassSI);

        }
        public double HeatPerMassToSI(double heatPerMassEngine)
        {
            return _heatPerMassConverter.Value.ToSI(heatPerMassEngine);
        }

        /// <summary>
        /// The heat transfer coefficient converter is independent of Thermal_Conductivity.
        /// </summary>
        public double HeatTransferCoefficientToEngine(double heatTransferCoefficientSI)
        {
            return _heatTransferCoefficientConverter.Value.ToEngine(heatTransferCoefficientSI);

        }
        public double HeatTransferCoefficientToSI(double heatTransferCoefficientEngine)
        {
            return _heatTransferCoefficientConverter.Value.ToSI(heatTransferCoefficientEngine);
        }

        /// <summary>
        /// Uses the converter built with an empty string rather than a named key. The wrapper does
        /// not hand back its input directly; the value still passes through that converter.
        /// </summary>
        public double IdentityToEngine(double valueSI)
        {
            return _identityConverter.Value.ToEngine(valueSI);

        }
        /// <summary>
        /// Same identity converter as above, in the other direction. The first call to either
        /// identity method creates it.
        /// </summary>
        public double IdentityToSI(double valueEngine)
        {
            return _identityConverter.Value.ToSI(valueEngine);
        }

        /// <summary>
        /// Uses the Inclination converter, distinct from Deviation.
        /// </summary>
        public double InclinationToEngine(double inclinationSI)
        {
            return _inclinationConverter.Value.ToEngine(inclinationSI);

        }
        public double InclinationToSI(double inclinationEngine)
        {
            return _inclinationConverter.Value.ToSI(inclinationEngine);
        }

        /// <summary>
        /// Uses the Inside_Diameter converter, one of five separate diameter converters.
        /// </summary>
        public double InsideDiameterToEngine(double insideDiameterSI)
        {
            return _insideDiameterConverter.Value.ToEngine(insideDiameterSI);

        }
        public double InsideDiameterToSI(double insideDiameterEngine)
        {
            return _insideDiameterConverter.Value.ToSI(insideDiameterEngine);
        }

        /// <summary>
        /// Uses the Interval_Length converter, separate from plain Length.
        /// </summary>
        public double IntervalLengthToEngine(double intervalLengthSI)
        {
            return _intervalLengthConverter.Value.ToEngine(intervalLengthSI);

        }
        public double IntervalLengthToSI(double intervalLengthEngine)
        {
            return _intervalLengthConverter.Value.ToSI(intervalLengthEngine);
        }

        /// <summary>
        /// Uses the Inverse_Flowrate converter. The wrapper does not derive the value from the
        /// Flowrate converter.
        /// </summary>
        public double InverseFlowrateToEngine(double inverseFlowrateSI)
        {
            return _inverseFlowrateConverter.Value.ToEngine(inverseFlowrateSI);

        }
        public double InverseFlowrateToSI(double inverseFlowrateEngine)
        {
            return _inverseFlowrateConverter.Value.ToSI(inverseFlowrateEngine);
        }

        /// <summary>
        /// Uses the Inverse_Gas_Flowrate converter, separate from the flowing variant.
        /// </summary>
        public double InverseGasFlowrateToEngine(double inverseGasFlowrateSI)
        {
            return _inverseGasFlowrateConverter.Value.ToEngine(inverseGasFlowrateSI);

        }
        public double InverseGasFlowrateToSI(double inverseGasFlowrateEngine)
        {
            return _inverseGasFlowrateConverter.Value.ToSI(inverseGasFlowrateEngine);
        }

        /// <summary>
        /// Uses the first-power inverse temperature converter.
        /// </summary>
        public double InverseTemperatureToEngine(double inverseTemperatureSI)
        {
            return _inverseTemperatureConverter.Value.ToEngine(inverseTemperatureSI);

        }
        public double InverseTemperatureToSI(double inverseTemperatureEngine)
        {
            return _inverseTemperatureConverter.Value.ToSI(inverseTemperatureEngine);
        }

        /// <summary>
        /// Each power of inverse temperature has its own key. None is computed here by raising
        /// another to a power.
        /// </summary>
        public double InverseTemperatureCubedToEngine(double inverseTemperatureCubedSI)
        {
            return _inverseTemperatureCubedConverter.Value.ToEngine(inverseTemperatureCubedSI);

        }
        public double InverseTemperatureCubedToSI(double inverseTemperatureCubedEngine)
        {
            return _inverseTemperatureCubedConverter.Value.ToSI(inverseTemperatureCubedEngine);
        }

        /// <summary>
        /// Uses the Fived key; the method name carries the same spelling as the key.
        /// </summary>
        public double InverseTemperatureFivedToEngine(double inverseTemperatureFivedSI)
        {
            return _inverseTemperatureFivedConverter.Value.ToEngine(inverseTemperatureFivedSI);

        }
        public double InverseTemperatureFivedToSI(double inverseTemperatureFivedEngine)
        {
            return _inverseTemperatureFivedConverter.Value.ToSI(inverseTemperatureFivedEngine);
        }

        /// <summary>
        /// Uses the Foured key, which is a converter of its own.
        /// </summary>
        public double InverseTemperatureFouredToEngine(double inverseTemperatureFouredSI)
        {
            return _inverseTemperatureFouredConverter.Value.ToEngine(inverseTemperatureFouredSI);

        }
        public double InverseTemperatureFouredToSI(double inverseTemperatureFouredEngine)
        {
            return _inverseTemperatureFouredConverter.Value.ToSI(inverseTemperatureFouredEngine);
        }

        /// <summary>
        /// Uses the Squared key, independent of the first-power converter.
        /// </summary>
        public double InverseTemperatureSquaredToEngine(double inverseTemperatureSquaredSI)
        {
            return _inverseTemperatureSquaredConverter.Value.ToEngine(inverseTemperatureSquaredSI);

        }
        public double InverseTemperatureSquaredToSI(double inverseTemperatureSquaredEngine)
        {
            return _inverseTemperatureSquaredConverter.Value.ToSI(inverseTemperatureSquaredEngine);
        }

        /// <summary>
        /// Each Jones coefficient has its own converter. A and B are converted separately and never
        /// combined here.
        /// </summary>
        public double JonesGasCoeffAToEngine(double jonesGasCoeffASI)
        {
            return _jonesGasCoeffAConverter.Value.ToEngine(jonesGasCoeffASI);

        }
        public double JonesGasCoeffAToSI(double jonesGasCoeffAEngine)
        {
            return _jonesGasCoeffAConverter.Value.ToSI(jonesGasCoeffAEngine);
        }

        /// <summary>
        /// Gas coefficient B gets its own lazily created instance.
        /// </summary>
        public double JonesGasCoeffBToEngine(double jonesGasCoeffBSI)
        {
            return _jonesGasCoeffBConverter.Value.ToEngine(jonesGasCoeffBSI);

        }
        public double JonesGasCoeffBToSI(double jonesGasCoeffBEngine)
        {
            return _jonesGasCoeffBConverter.Value.ToSI(jonesGasCoeffBEngine);
        }

        /// <summary>
        /// The liquid coefficient keys are separate from the gas ones.
        /// </summary>
        public double JonesLiquidCoeffAToEngine(double jonesLiquidCoeffASI)
        {
            return _jonesLiquidCoeffAConverter.Value.ToEngine(jonesLiquidCoeffASI);

        }
        public double JonesLiquidCoeffAToSI(double jonesLiquidCoeffAEngine)
        {
            return _jonesLiquidCoeffAConverter.Value.ToSI(jonesLiquidCoeffAEngine);
        }

        /// <summary>
        /// Liquid coefficient B is the last of the four Jones pairs.
        /// </summary>
        public double JonesLiquidCoeffBToEngine(double jonesLiquidCoeffBSI)
        {
            return _jonesLiquidCoeffBConverter.Value.ToEngine(jonesLiquidCoeffBSI);

        }
        public double JonesLiquidCoeffBToSI(double jonesLiquidCoeffBEngine)
        {
            return _jonesLiquidCoeffBConverter.Value.ToSI(jonesLiquidCoeffBEngine);
        }

        /// <summary>
        /// Latitude and Longitude are separate keys. The wrapper does not check whether the values
        /// fall in any range.
        /// </summary>
        public double LatitudeToEngine(double latitudeSI)
        {
            return _latitudeConverter.Value.ToEngine(latitudeSI);

        }
        public double LatitudeToSI(double latitudeEngine)
        {
            return _latitudeConverter.Value.ToSI(latitudeEngine);
        }

        /// <summary>
        /// Uses the generic Length converter, separate from every depth, distance and diameter key.
        /// </summary>
        public double LengthToEngine(double lengthSI)
        {
            return _lengthConverter.Value.ToEngine(lengthSI);

        }
        public double LengthToSI(double lengthEngine)
        {
            return _lengthConverter.Value.ToSI(lengthEngine);
        }

        /// <summary>
        /// Uses the Liquid_Flowrate converter, separate from the flowing variant.
        /// </summary>
        public double LiquidFlowrateToEngine(double liquidFlowrateSI)
        {
            return _liquidFlowrateConverter.Value.ToEngine(liquidFlowrateSI);

        }
        public double LiquidFlowrateToSI(double liquidFlowrateEngine)
        {
            return _liquidFlowrateConverter.Value.ToSI(liquidFlowrateEngine);
        }

        /// <summary>
        /// Uses the liquid flow rate per length converter.
        /// </summary>
        public double LiquidFlowratePerLengthToEngine(double liquidFlowratePerLengthSI)
        {
            return _liquidFlowratePerLengthConverter.Value.ToEngine(liquidFlowratePerLengthSI);

        }
        public double LiquidFlowratePerLengthToSI(double liquidFlowratePerLengthEngine)
        {
            return _liquidFlowratePerLengthConverter.Value.ToSI(liquidFlowratePerLengthEngine);
        }

        /// <summary>
        /// Uses the liquid production volume converter.
        /// </summary>
        public double LiquidProductionVolumeToEngine(double liquidProductionVolumeSI)
        {
            return _liquidProductionVolumeConverter.Value.ToEngine(liquidProductionVolumeSI);

        }
        public double LiquidProductionVolumeToSI(double liquidProductionVolumeEngine)
        {
            return _liquidProductionVolumeConverter.Value.ToSI(liquidProductionVolumeEngine);
        }

        /// <summary>
        /// Uses the non-distributed liquid productivity index converter.
        /// </summary>
        public double LiquidProductivityIndexToEngine(double liquidProductivityIndexSI)
        {
            return _liquidProductivityIndexConverter.Value.ToEngine(liquidProductivityIndexSI);

        }
        public double LiquidProductivityIndexToSI(double liquidProductivityIndexEngine)
        {
            return _liquidProductivityIndexConverter.Value.ToSI(liquidProductivityIndexEngine);
        }

        /// <summary>
        /// This converter is independent of Gas_To_Liquid_Ratio; no reciprocal is taken here.
        /// </summary>
        public double LiquidToGasRatioToEngine(double liquidToGasRatioSI)
        {
            return _liquidToGasRatioConverter.Value.ToEngine(liquidToGasRatioSI);

        }
        public double LiquidToGasRatioToSI(double liquidToGasRatioEngine)
        {
            return _liquidToGasRatioConverter.Value.ToSI(liquidToGasRatioEngine);
        }

        /// <summary>
        /// Uses the Longitude converter, the counterpart of Latitude with its own instance.
        /// </summary>
        public double LongitudeToEngine(double longitudeSI)
        {
            return _longitudeConverter.Value.ToEngine(longitudeSI);

        }
        public double LongitudeToSI(double longitudeEngine)
        {
            return _longitudeConverter.Value.ToSI(longitudeEngine);
        }

        /// <summary>
        /// Uses the Mass converter.
        /// </summary>
        public double MassToEngine(double massSI)
        {
            return _massConverter.Value.ToEngine(massSI);

        }
        public double MassToSI(double massEngine)
        {
            return _massConverter.Value.ToSI(massEngine);
        }

        /// <summary>
        /// Uses the Mass_Concentration converter, separate from Salinity.
        /// </summary>
        public double MassConcentrationToEngine(double massConcentrationSI)
        {
            return _massConcentrationConverter.Value.ToEngine(massConcentrationSI);

        }
        public double MassConcentrationToSI(double massConcentrationEngine)
        {
            return _massConcentrationConverter.Value.ToSI(massConcentrationEngine);
        }

        /// <summary>
        /// Mass_Flowrate, Mass_Per_Time and Solid_Mass_Flowrate are three distinct keys.
        /// </summary>
        public double MassFlowrateToEngine(double massFlowrateSI)
        {
            return _massFlowrateConverter.Value.ToEngine(massFlowrateSI);

        }
        public double MassFlowrateToSI(double massFlowrateEngine)
        {
            return _massFlowrateConverter.Value.ToSI(massFlowrateEngine);
        }

        /// <summary>
        /// Uses the mass per length converter.
        /// </summary>
        public double MassPerLengthToEngine(double massPerLengthSI)
        {
            return _massPerLengthConverter.Value.ToEngine(massPerLengthSI);

        }
        public double MassPerLengthToSI(double massPerLengthEngine)
        {
            return _massPerLengthConverter.Value.ToSI(massPerLengthEngine);
        }

        /// <summary>
        /// Mass_Per_Time is its own key, not an alias for Mass_Flowrate in this class.
        /// </summary>
        public double MassPerTimeToEngine(double massPerTimeSI)
        {
            return _massPerTimeConverter.Value.ToEngine(massPerTimeSI);

        }
        public double MassPerTimeToSI(double massPerTimeEngine)
        {
            return _massPerTimeConverter.Value.ToSI(massPerTimeEngine);
        }

        /// <summary>
        /// Uses the mass per time per length converter.
        /// </summary>
        public double MassPerTimePerLengthToEngine(double massPerTimePerLengthSI)
        {
            return _massPerTimePerLengthConverter.Value.ToEngine(massPerTimePerLengthSI);

        }
        public double MassPerTimePerLengthToSI(double massPerTimePerLengthEngine)
        {
            return _massPerTimePerLengthConverter.Value.ToSI(massPerTimePerLengthEngine);
        }

        /// <summary>
        /// Measured_Depth is separate from True_Vertical_Depth, so the two depths never share a
        /// converter.
        /// </summary>
        public double MeasuredDepthToEngine(double measuredDepthSI)
        {
            return _measuredDepthConverter.Value.ToEngine(measuredDepthSI);

        }
        public double MeasuredDepthToSI(double measuredDepthEngine)
        {
            return _measuredDepthConverter.Value.ToSI(measuredDepthEngine);
        }

        /// <summary>
        /// Molar_Energy and Molar_Enthalpy are separate keys.
        /// </summary>
        public double MolarEnergyToEngine(double molarEnergySI)
        {
            return _molarEnergyConverter.Value.ToEngine(molarEnergySI);

        }
        public double MolarEnergyToSI(double molarEnergyEngine)
        {
            return _molarEnergyConverter.Value.ToSI(molarEnergyEngine);
        }

        /// <summary>
        /// Uses the molar enthalpy converter.
        /// </summary>
        public double MolarEnthalpyToEngine(double molarEnthalpySI)
        {
            return _molarEnthalpyConverter.Value.ToEngine(molarEnthalpySI);

        }
        public double MolarEnthalpyToSI(double molarEnthalpyEngine)
        {
            return _molarEnthalpyConverter.Value.ToSI(molarEnthalpyEngine);
        }

        /// <summary>
        /// Uses the molar entropy converter, separate from Specific_Entropy.
        /// </summary>
        public double MolarEntropyToEngine(double molarEntropySI)
        {
            return _molarEntropyConverter.Value.ToEngine(molarEntropySI);

        }
        public double MolarEntropyToSI(double molarEntropyEngine)
        {
            return _molarEntropyConverter.Value.ToSI(molarEntropyEngine);
        }

        /// <summary>
        /// Uses the molar heat capacity converter.
        /// </summary>
        public double MolarHeatCapacityToEngine(double molarHeatCapacitySI)
        {
            return _molarHeatCapacityConverter.Value.ToEngine(molarHeatCapacitySI);

        }
        public double MolarHeatCapacityToSI(double molarHeatCapacityEngine)
        {
            return _molarHeatCapacityConverter.Value.ToSI(molarHeatCapacityEngine);
        }

        /// <summary>
        /// Uses the molar volume converter.
        /// </summary>
        public double MolarVolumeToEngine(double molarVolumeSI)
        {
            return _molarVolumeConverter.Value.ToEngine(molarVolumeSI);

        }
        public double MolarVolumeToSI(double molarVolumeEngine)
        {
            return _molarVolumeConverter.Value.ToSI(molarVolumeEngine);
        }

        /// <summary>
        /// Uses the Mole_Fraction converter, separate from the generic Fraction.
        /// </summary>
        public double MoleFractionToEngine(double moleFractionSI)
        {
            return _moleFractionConverter.Value.ToEngine(moleFractionSI);

        }
        public double MoleFractionToSI(double moleFractionEngine)
        {
            return _moleFractionConverter.Value.ToSI(moleFractionEngine);
        }

        /// <summary>
        /// Uses the mole per volume converter.
        /// </summary>
        public double MolePerVolumeToEngine(double molePerVolumeSI)
        {
            return _molePerVolumeConverter.Value.ToEngine(molePerVolumeSI);

        }
        public double MolePerVolumeToSI(double molePerVolumeEngine)
        {
            return _molePerVolumeConverter.Value.ToSI(molePerVolumeEngine);
        }

        /// <summary>
        /// Motor_Speed and Rotational_Velocity are separate keys with separate instances.
        /// </summary>
        public double MotorSpeedToEngine(double motorSpeedSI)
        {
            return _motorSpeedConverter.Value.ToEngine(motorSpeedSI);

        }
        public double MotorSpeedToSI(double motorSpeedEngine)
        {
            return _motorSpeedConverter.Value.ToSI(motorSpeedEngine);
        }

        /// <summary>
        /// Uses the Oil_Temperature converter, separate from Fluid_Temperature and Temperature.
        /// </summary>
        public double OilTemperatureToEngine(double oilTemperatureSI)
        {
            return _oilTemperatureConverter.Value.ToEngine(oilTemperatureSI);

        }
        public double OilTemperatureToSI(double oilTemperatureEngine)
        {
            return _oilTemperatureConverter.Value.ToSI(oilTemperatureEngine);
        }

        /// <summary>
        /// Uses the Oil_Viscosity converter, separate from Gas_Viscosity and Viscosity.
        /// </summary>
        public double OilViscosityToEngine(double oilViscositySI)
        {
            return _oilViscosityConverter.Value.ToEngine(oilViscositySI);

        }
        public double OilViscosityToSI(double oilViscosityEngine)
        {
            return _oilViscosityConverter.Value.ToSI(oilViscosityEngine);
        }

        /// <summary>
        /// Uses the Outside_Diameter converter, independent of Inside_Diameter.
        /// </summary>
        public double OutsideDiameterToEngine(double outsideDiameterSI)
        {
            return _outsideDiameterConverter.Value.ToEngine(outsideDiameterSI);

        }
        public double OutsideDiameterToSI(double outsideDiameterEngine)
        {
            return _outsideDiameterConverter.Value.ToSI(outsideDiameterEngine);
        }

        /// <summary>
        /// Uses the Penetration_Depth converter, not either of the well-depth converters.
        /// </summary>
        public double PenetrationDepthToEngine(double penetrationDepthSI)
        {
            return _penetrationDepthConverter.Value.ToEngine(penetrationDepthSI);

        }
        public double PenetrationDepthToSI(double penetrationDepthEngine)
        {
            return _penetrationDepthConverter.Value.ToSI(penetrationDepthEngine);
        }

        /// <summary>
        /// The Percent converter is distinct from Fraction. The wrapper applies no factor of 100
        /// itself.
        /// </summary>
        public double PercentToEngine(double percentSI)
        {
            return _percentConverter.Value.ToEngine(percentSI);

        }
        public double PercentToSI(double percentEngine)
        {
            return _percentConverter.Value.ToSI(percentEngine);
        }

        /// <summary>
        /// Uses the Perforation_Diameter converter, the fifth diameter key.
        /// </summary>
        public double PerforationDiameterToEngine(double perforationDiameterSI)
        {
            return _perforationDiameterConverter.Value.ToEngine(perforationDiameterSI);

        }
        public double PerforationDiameterToSI(double perforationDiameterEngine)
        {
            return _perforationDiameterConverter.Value.ToSI(perforationDiameterEngine);
        }

        /// <summary>
        /// Uses the perforation shot density converter.
        /// </summary>
        public double PerforationShotDensityToEngine(double perforationShotDensitySI)
        {
            return _perforationShotDensityConverter.Value.ToEngine(perforationShotDensitySI);

        }
        public double PerforationShotDensityToSI(double perforationShotDensityEngine)
        {
            return _perforationShotDensityConverter.Value.ToSI(perforationShotDensityEngine);
        }

        /// <summary>
        /// Uses the generic Permeability converter, separate from Directional_Permeability.
        /// </summary>
        public double PermeabilityToEngine(double permeabilitySI)
        {
            return _permeabilityConverter.Value.ToEngine(permeabilitySI);

        }
        public double PermeabilityToSI(double permeabilityEngine)
        {
            return _permeabilityConverter.Value.ToSI(permeabilityEngine);
        }

        /// <summary>
        /// Uses the Plane_Angle converter, separate from the named angle keys.
        /// </summary>
        public double PlaneAngleToEngine(double planeAngleSI)
        {
            return _planeAngleConverter.Value.ToEngine(planeAngleSI);

        }
        public double PlaneAngleToSI(double planeAngleEngine)
        {
            return _planeAngleConverter.Value.ToSI(planeAngleEngine);
        }

        /// <summary>
        /// Porosity has its own converter. The wrapper does not bound the value.
        /// </summary>
        public double PorosityToEngine(double porositySI)
        {
            return _porosityConverter.Value.ToEngine(porositySI);

        }
        public double PorosityToSI(double porosityEngine)
        {
            return _porosityConverter.Value.ToSI(porosityEngine);
        }

        /// <summary>
        /// Uses the Power converter, independent of Duty and Power_Gradient.
        /// </summary>
        public double PowerToEngine(double powerSI)
        {
            return _powerConverter.Value.ToEngine(powerSI);

        }
        public double PowerToSI(double powerEngine)
        {
            return _powerConverter.Value.ToSI(powerEngine);
        }

        /// <summary>
        /// Uses the power gradient converter.
        /// </summary>
        public double PowerGradientToEngine(double powerGradientSI)
        {
            return _powerGradientConverter.Value.ToEngine(powerGradientSI);

        }
        public double PowerGradientToSI(double powerGradientEngine)
        {
            return _powerGradientConverter.Value.ToSI(powerGradientEngine);
        }

        /// <summary>
        /// Uses the absolute Pressure converter. Pressure differences belong to the
        /// Differential_Pressure pair.
        /// </summary>
        public double PressureToEngine(double pressureSI)
        {
            return _pressureConverter.Value.ToEngine(pressureSI);

        }
        public double PressureToSI(double pressureEngine)
        {
            return _pressureConverter.Value.ToSI(pressureEngine);
        }

        /// <summary>
        /// Uses the pressure gradient converter, separate from Geothermal_Gradient.
        /// </summary>
        public double PressureGradientToEngine(double pressureGradientSI)
        {
            return _pressureGradientConverter.Value.ToEngine(pressureGradientSI);

        }
        public double PressureGradientToSI(double pressureGradientEngine)
        {
            return _pressureGradientConverter.Value.ToSI(pressureGradientEngine);
        }

        /// <summary>
        /// Uses the producing thickness converter.
        /// </summary>
        public double ProducingThicknessToEngine(double producingThicknessSI)
        {
            return _producingThicknessConverter.Value.ToEngine(producingThicknessSI);

        }
        public double ProducingThicknessToSI(double producingThicknessEngine)
        {
            return _producingThicknessConverter.Value.ToSI(producingThicknessEngine);
        }

        /// <summary>
        /// Uses the generic Ratio converter, separate from the two gas/liquid ratio keys.
        /// </summary>
        public double RatioToEngine(double ratioSI)
        {
            return _ratioConverter.Value.ToEngine(ratioSI);

        }
        public double RatioToSI(double ratioEngine)
        {
            return _ratioConverter.Value.ToSI(ratioEngine);
        }

        /// <summary>
        /// Uses the reservoir distance converter, separate from Distance.
        /// </summary>
        public double ReservoirDistanceToEngine(double reservoirDistanceSI)
        {
            return _reservoirDistanceConverter.Value.ToEngine(reservoirDistanceSI);

        }
        public double ReservoirDistanceToSI(double reservoirDistanceEngine)
        {
            return _reservoirDistanceConverter.Value.ToSI(reservoirDistanceEngine);
        }

        /// <summary>
        /// Uses the rotational velocity converter.
        /// </summary>
        public double RotationalVelocityToEngine(double rotationalVelocitySI)
        {
            return _rotationalVelocityConverter.Value.ToEngine(rotationalVelocitySI);

        }
        public double RotationalVelocityToSI(double rotationalVelocityEngine)
        {
            return _rotationalVelocityConverter.Value.ToSI(rotationalVelocityEngine);
        }

        /// <summary>
        /// Uses the Salinity converter, independent of Mass_Concentration.
        /// </summary>
        public double SalinityToEngine(double salinitySI)
        {
            return _salinityConverter.Value.ToEngine(salinitySI);

        }
        public double SalinityToSI(double salinityEngine)
        {
            return _salinityConverter.Value.ToSI(salinityEngine);
        }

        /// <summary>
        /// Uses the screen mesh size converter.
        /// </summary>
        public double ScreenMeshSizeToEngine(double screenMeshSizeSI)
        {
            return _screenMeshSizeConverter.Value.ToEngine(screenMeshSizeSI);

        }
        public double ScreenMeshSizeToSI(double screenMeshSizeEngine)
        {
            return _screenMeshSizeConverter.Value.ToSI(screenMeshSizeEngine);
        }

        /// <summary>
        /// Uses the Small_Area converter, separate from Area.
        /// </summary>
        public double SmallAreaToEngine(double smallAreaSI)
        {
            return _smallAreaConverter.Value.ToEngine(smallAreaSI);

        }
        public double SmallAreaToSI(double smallAreaEngine)
        {
            return _smallAreaConverter.Value.ToSI(smallAreaEngine);
        }

        /// <summary>
        /// Uses the solid mass flow rate converter.
        /// </summary>
        public double SolidMassFlowrateToEngine(double solidMassFlowrateSI)
        {
            return _solidMassFlowrateConverter.Value.ToEngine(solidMassFlowrateSI);

        }
        public double SolidMassFlowrateToSI(double solidMassFlowrateEngine)
        {
            return _solidMassFlowrateConverter.Value.ToSI(solidMassFlowrateEngine);
        }

        /// <summary>
        /// Uses the specific energy converter, separate from Energy_Per_Mass and Heat_Per_Mass.
        /// </summary>
        public double SpecificEnergyToEngine(double specificEnergySI)
        {
            return _specificEnergyConverter.Value.ToEngine(specificEnergySI);

        }
        public double SpecificEnergyToSI(double specificEnergyEngine)
        {
            return _specificEnergyConverter.Value.ToSI(specificEnergyEngine);
        }

        /// <summary>
        /// Uses the specific entropy converter.
        /// </summary>
        public double SpecificEntropyToEngine(double specificEntropySI)
        {
            return _specificEntropyConverter.Value.ToEngine(specificEntropySI);

        }
        public double SpecificEntropyToSI(double specificEntropyEngine)
        {
            return _specificEntropyConverter.Value.ToSI(specificEntropyEngine);
        }

        /// <summary>
        /// Uses the specific heat capacity converter.
        /// </summary>
        public double SpecificHeatCapacityToEngine(double specificHeatCapacitySI)
        {
            return _specificHeatCapacityConverter.Value.ToEngine(specificHeatCapacitySI);

        }
        public double SpecificHeatCapacityToSI(double specificHeatCapacityEngine)
        {
            return _specificHeatCapacityConverter.Value.ToSI(specificHeatCapacityEngine);
        }

        /// <summary>
        /// Uses the Surface_Gas_Flowrate converter, the fourth gas flow-rate key.
        /// </summary>
        public double SurfaceGasFlowrateToEngine(double surfaceGasFlowrateSI)
        {
            return _surfaceGasFlowrateConverter.Value.ToEngine(surfaceGasFlowrateSI);

        }
        public double SurfaceGasFlowrateToSI(double surfaceGasFlowrateEngine)
        {
            return _surfaceGasFlowrateConverter.Value.ToSI(surfaceGasFlowrateEngine);
        }

        /// <summary>
        /// Uses the surface tension converter.
        /// </summary>
        public double SurfaceTensionToEngine(double surfaceTensionSI)
        {
            return _surfaceTensionConverter.Value.ToEngine(surfaceTensionSI);

        }
        public double SurfaceTensionToSI(double surfaceTensionEngine)
        {
            return _surfaceTensionConverter.Value.ToSI(surfaceTensionEngine);
        }

        /// <summary>
        /// Uses the absolute Temperature converter. Differences belong to the
        /// Differential_Temperature pair.
        /// </summary>
        public double TemperatureToEngine(double temperatureSI)
        {
            return _temperatureConverter.Value.ToEngine(temperatureSI);

        }
        public double TemperatureToSI(double temperatureEngine)
        {
            return _temperatureConverter.Value.ToSI(temperatureEngine);
        }

        /// <summary>
        /// Uses the temperature per pressure converter.
        /// </summary>
        public double TemperaturePerPressureToEngine(double temperaturePerPressureSI)
        {
            return _temperaturePerPressureConverter.Value.ToEngine(temperaturePerPressureSI);

        }
        public double TemperaturePerPressureToSI(double temperaturePerPressureEngine)
        {
            return _temperaturePerPressureConverter.Value.ToSI(temperaturePerPressureEngine);
        }

        /// <summary>
        /// Uses the thermal conductivity converter.
        /// </summary>
        public double ThermalConductivityToEngine(double thermalConductivitySI)
        {
            return _thermalConductivityConverter.Value.ToEngine(thermalConductivitySI);

        }
        public double ThermalConductivityToSI(double thermalConductivityEngine)
        {
            return _thermalConductivityConverter.Value.ToSI(thermalConductivityEngine);
        }

        /// <summary>
        /// Uses the Time converter, separate from Time_Per_Volume.
        /// </summary>
        public double TimeToEngine(double timeSI)
        {
            return _timeConverter.Value.ToEngine(timeSI);

        }
        public double TimeToSI(double timeEngine)
        {
            return _timeConverter.Value.ToSI(timeEngine);
        }

        /// <summary>
        /// Uses the time per volume converter.
        /// </summary>
        public double TimePerVolumeToEngine(double timePerVolumeSI)
        {
            return _timePerVolumeConverter.Value.ToEngine(timePerVolumeSI);

        }
        public double TimePerVolumeToSI(double timePerVolumeEngine)
        {
            return _timePerVolumeConverter.Value.ToSI(timePerVolumeEngine);
        }

        /// <summary>
        /// Tolerance has its own converter and is not treated as dimensionless here.
        /// </summary>
        public double ToleranceToEngine(double toleranceSI)
        {
            return _toleranceConverter.Value.ToEngine(toleranceSI);

        }
        public double ToleranceToSI(double toleranceEngine)
        {
            return _toleranceConverter.Value.ToSI(toleranceEngine);
        }

        /// <summary>
        /// Uses the Torque converter.
        /// </summary>
        public double TorqueToEngine(double torqueSI)
        {
            return _torqueConverter.Value.ToEngine(torqueSI);

        }
        public double TorqueToSI(double torqueEngine)
        {
            return _torqueConverter.Value.ToSI(torqueEngine);
        }

        /// <summary>
        /// Total_Flowrate is separate from the generic Flowrate key.
        /// </summary>
        public double TotalFlowrateToEngine(double totalFlowrateSI)
        {
            return _totalFlowrateConverter.Value.ToEngine(totalFlowrateSI);

        }
        public double TotalFlowrateToSI(double totalFlowrateEngine)
        {
            return _totalFlowrateConverter.Value.ToSI(totalFlowrateEngine);
        }

        /// <summary>
        /// Uses the True_Vertical_Depth converter, independent of Measured_Depth.
        /// </summary>
        public double TrueVerticalDepthToEngine(double trueVerticalDepthSI)
        {
            return _trueVerticalDepthConverter.Value.ToEngine(trueVerticalDepthSI);

        }
        public double TrueVerticalDepthToSI(double trueVerticalDepthEngine)
        {
            return _trueVerticalDepthConverter.Value.ToSI(trueVerticalDepthEngine);
        }

        /// <summary>
        /// Uses the tube wall thickness converter.
        /// </summary>
        public double TubeWallThicknessToEngine(double tubeWallThicknessSI)
        {
            return _tubeWallThicknessConverter.Value.ToEngine(tubeWallThicknessSI);

        }
        public double TubeWallThicknessToSI(double tubeWallThicknessEngine)
        {
            return _tubeWallThicknessConverter.Value.ToSI(tubeWallThicknessEngine);
        }

        /// <summary>
        /// Uses the generic Velocity converter, separate from Flow_Velocity.
        /// </summary>
        public double VelocityToEngine(double velocitySI)
        {
            return _velocityConverter.Value.ToEngine(velocitySI);

        }
        public double VelocityToSI(double velocityEngine)
        {
            return _velocityConverter.Value.ToSI(velocityEngine);
        }

        /// <summary>
        /// Uses the generic Viscosity converter, separate from the gas and oil viscosity
        /// converters.
        /// </summary>
        public double ViscosityToEngine(double viscositySI)
        {
            return _viscosityConverter.Value.ToEngine(viscositySI);

        }
        public double ViscosityToSI(double viscosityEngine)
        {
            return _viscosityConverter.Value.ToSI(viscosityEngine);
        }

        /// <summary>
        /// Uses the generic Volume converter, separate from every production volume key.
        /// </summary>
        public double VolumeToEngine(double volumeSI)
        {
            return _volumeConverter.Value.ToEngine(volumeSI);

        }
        public double VolumeToSI(double volumeEngine)
        {
            return _volumeConverter.Value.ToSI(volumeEngine);
        }

        /// <summary>
        /// Water_Cut is separate from Fraction and Percent. No bound is applied.
        /// </summary>
        public double WaterCutToEngine(double waterCutSI)
        {
            return _waterCutConverter.Value.ToEngine(waterCutSI);

        }
        public double WaterCutToSI(double waterCutEngine)
        {
            return _waterCutConverter.Value.ToSI(waterCutEngine);
        }

        /// <summary>
        /// Uses the water flow rate converter.
        /// </summary>
        public double WaterFlowrateToEngine(double waterFlowrateSI)
        {
            return _waterFlowrateConverter.Value.ToEngine(waterFlowrateSI);

        }
        public double WaterFlowrateToSI(double waterFlowrateEngine)
        {
            return _waterFlowrateConverter.Value.ToSI(waterFlowrateEngine);
        }

        /// <summary>
        /// Uses the Water_Gravity converter, the third gravity key.
        /// </summary>
        public double WaterGravityToEngine(double waterGravitySI)
        {
            return _waterGravityConverter.Value.ToEngine(waterGravitySI);

        }
        public double WaterGravityToSI(double waterGravityEngine)
        {
            return _waterGravityConverter.Value.ToSI(waterGravityEngine);
        }

        /// <summary>
        /// Uses the converter keyed with the joined WatsonK spelling.
        /// </summary>
        public double WatsonKFactorToEngine(double watsonKFactorSI)
        {
            return _watsonKFactorConverter.Value.ToEngine(watsonKFactorSI);

        }
        public double WatsonKFactorToSI(double watsonKFactorEngine)
        {
            return _watsonKFactorConverter.Value.ToSI(watsonKFactorEngine);
        }

        /// <summary>
        /// Uses the Electric_Potential converter, independent of Electric_Current.
        /// </summary>
        public double ElectricPotentialToEngine(double electricPotentialSI)
        {
            return _electricPotentialConverter.Value.ToEngine(electricPotentialSI);
        }

        public double ElectricPotentialToSI(double electricPotentialEngine)
        {
            return _electricPotentialConverter.Value.ToSI(electricPotentialEngine);
        }

        /// <summary>
        /// Although the parameter is named electricPotentialSI, the value goes to the
        /// Electric_Current converter, not the potential one.
        /// </summary>
        public double ElectricCurrentToEngine(double electricPotentialSI)
        {
            return _electricCurrentConverter.Value.ToEngine(electricPotentialSI);
        }

        /// <summary>
        /// Also routes to the current converter, whatever the parameter name suggests.
        /// </summary>
        public double ElectricCurrentToSI(double electricPotentialEngine)
        {
            return _electricCurrentConverter.Value.ToSI(electricPotentialEngine);
        }
        #endregion
    }
}
