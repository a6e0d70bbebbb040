/*
 * Declares ten read-only metadata interfaces for Web API types. Each one extends IWebApiType and
 * exposes one IWebApiProperty getter per member of its type, with no setters, methods or shared
 * state. A caller reads a property object by name through these getters, and any implementing
 * class must supply every getter listed. Several interfaces repeat the same run of getters:
 * identity and activity, network placement, or operation context. Code that handles those getters
 * alike can rely on the names matching across interfaces.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;


namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	/// <summary>
	///  Provides WebApiLocalConstraintItem relationship information.
	/// </summary>
	public interface IWebApiLocalConstraintItem : IWebApiType
	{
		/// <summary>
		/// The first two getters, Operation and BoundaryNode, come before the limit getters; the
		/// members in this interface have no other ordering.
		/// </summary>
		IWebApiProperty Operation { get; }
		IWebApiProperty BoundaryNode { get; }
		IWebApiProperty SiblingWellId { get; }
		IWebApiProperty IsControlledWell { get; }
		IWebApiProperty AlhanatiCheck { get; }
		IWebApiProperty ForceStableFlow { get; }
		IWebApiProperty WellMayShutIn { get; }
		/// <summary>
		/// Limits from here to MaxOilRate either come in Min/Max pairs or stand alone. The pairs
		/// cover gas lift rate, liquid rate, total gas rate, power, frequency, speed and bean size.
		/// MinBubblePointPressure is the only lone minimum. The rest are lone maximums, such as
		/// water rate, drawdown pressure and the H2s and Co2 limits.
		/// </summary>
		IWebApiProperty MinGasliftRate { get; }
		IWebApiProperty MaxGasliftRate { get; }
		IWebApiProperty MaxChpForGasInjection { get; }
		IWebApiProperty MinLiquidRate { get; }
		IWebApiProperty MaxLiquidRate { get; }
		IWebApiProperty MinTotalGasRate { get; }
		IWebApiProperty MaxTotalGasRate { get; }
		IWebApiProperty MaxWaterRate { get; }
		IWebApiProperty MaxWellheadTemperature { get; }
		IWebApiProperty MaxDrawdownPressure { get; }
		IWebApiProperty MinBubblePointPressure { get; }
		IWebApiProperty MaxEvr { get; }
		IWebApiProperty MaxVelocity { get; }
		IWebApiProperty MinPower { get; }
		IWebApiProperty MaxPower { get; }
		IWebApiProperty MinFrequency { get; }
		IWebApiProperty MaxFrequency { get; }
		IWebApiProperty MinSpeed { get; }
		IWebApiProperty MaxSpeed { get; }
		IWebApiProperty MinBeanSize { get; }
		IWebApiProperty MaxBeanSize { get; }
		IWebApiProperty MaxProducedGasRate { get; }
		IWebApiProperty MaxInjectionGasRate { get; }
		IWebApiProperty MaxGor { get; }
		IWebApiProperty MaxCo2 { get; }
		IWebApiProperty MaxH2s { get; }
		IWebApiProperty MaxOilRate { get; }
		IWebApiProperty ConstraintType { get; }
		IWebApiProperty RegenerateCurves { get; }
		/// <summary>
		/// Name and IsActive close this interface, in the same order in which they open
		/// IWebApiMFLFluid and appear in the booster and multiplier interfaces below.
		/// </summary>
		IWebApiProperty Name { get; }
		IWebApiProperty IsActive { get; }
	}
	/// <summary>
	///  Provides WebApiMFLFluid relationship information.
	/// </summary>
	public interface IWebApiMFLFluid : IWebApiType
	{
		IWebApiProperty Name { get; }
		IWebApiProperty IsActive { get; }
		/// <summary>
		/// FluidLink is also the only getter on IWebApiMultiPointIPRModel, so code that reads
		/// FluidLink can treat both types alike.
		/// </summary>
		IWebApiProperty FluidLink { get; }
		IWebApiProperty Injector { get; }
		IWebApiProperty Model { get; }
		IWebApiProperty Source { get; }
		IWebApiProperty Zone { get; }
		IWebApiProperty UserEquipment { get; }
		IWebApiProperty WellHead { get; }
		IWebApiProperty Comment { get; }
		/// <summary>
		/// These four getters form the template group: two flags, an override flag, and a
		/// TemplateFluid reference. FluidFileName follows them as a separate member.
		/// </summary>
		IWebApiProperty IsTemplate { get; }
		IWebApiProperty IsBuiltinTemplate { get; }
		IWebApiProperty HasOverride { get; }
		IWebApiProperty TemplateFluid { get; }
		IWebApiProperty FluidFileName { get; }
	}
	/// <summary>
	///  Provides WebApiMeasuredDataPoint relationship information.
	/// </summary>
	public interface IWebApiMeasuredDataPoint : IWebApiType
	{
		/// <summary>
		/// Two operation getters, one prefixed Well and one Flowline, sit beside four measurement
		/// getters. Each calibration-operation getter shares its prefix with the survey getters on
		/// IWebApiModelCalibrationOperation.
		/// </summary>
		IWebApiProperty WellModelCalibrationOperation { get; }
		IWebApiProperty FlowlineModelCalibrationOperation { get; }
		IWebApiProperty MeasuredDepth { get; }
		IWebApiProperty Pressure { get; }
		IWebApiProperty Temperature { get; }
		IWebApiProperty LiquidHoldup { get; }
	}
	/// <summary>
	///  Provides WebApiModel relationship information.
	/// </summary>
	public interface IWebApiModel : IWebApiType
	{
		/// <summary>
		/// This is the largest interface in the file. Its getters run in rough groups: network
		/// solver settings, environmental conditions, fluid package and correlation choices,
		/// erosion settings, and default model and limit pairs.
		/// </summary>
		IWebApiProperty AirTemperature { get; }
		IWebApiProperty FluidType { get; }
		IWebApiProperty Name { get; }
		IWebApiProperty NetTopKeywords { get; }
		IWebApiProperty NetBottomKeywords { get; }
		IWebApiProperty NetMaxIterations { get; }
		IWebApiProperty NetTolerance { get; }
		IWebApiProperty AdvancedWellTolerance { get; }
		IWebApiProperty NetSolver { get; }
		IWebApiProperty UseWellCurves { get; }
		IWebApiProperty SingleBranchKeywords { get; }
		IWebApiProperty AtmosphericPressure { get; }
		IWebApiProperty GeothermalGradient { get; }
		IWebApiProperty SeawaterSurfaceTemperature { get; }
		IWebApiProperty SeaWaterGradientType { get; }
		IWebApiProperty WindSpeed { get; }
		IWebApiProperty SoilConductivity { get; }
		IWebApiProperty SoilType { get; }
		IWebApiProperty FluidPackage { get; }
		IWebApiProperty EoS { get; }
		IWebApiProperty ViscosityCorrelation { get; }
		IWebApiProperty ShowAllComponents { get; }
		IWebApiProperty CharacterizationSystem { get; }
		IWebApiProperty AcfCorrelation { get; }
		IWebApiProperty CriticalPropCorrelation { get; }
		IWebApiProperty VolumeShiftCorrelation { get; }
		IWebApiProperty ThermalCoefficientsCorrelation { get; }
		IWebApiProperty BICsCorrelation { get; }
		IWebApiProperty UserDefinedBICs { get; }
		/// <summary>
		/// The erosion getters run from DefaultErosionModel to ErosionEfficiency. ErosionLimits
		/// appears later, next to the other limit getters.
		/// </summary>
		IWebApiProperty DefaultErosionModel { get; }
		IWebApiProperty DefaultErosionalVelocityConstant { get; }
		IWebApiProperty AcceptableErosionRate { get; }
		IWebApiProperty ErosionGeometryConstant { get; }
		IWebApiProperty ErosionEfficiency { get; }
		IWebApiProperty CorrosionModel { get; }
		IWebApiProperty SalinityModelType { get; }
		IWebApiProperty DefaultCompositionPPMethod { get; }
		IWebApiProperty DefaultCompositionTHMethod { get; }
		IWebApiProperty DefaultCompositionSingle { get; }
		IWebApiProperty DisableWellChangeTracking { get; }
		IWebApiProperty UseVPCForGasLift { get; }
		IWebApiProperty DefaultFlowCorrelation { get; }
		IWebApiProperty DefaultHeatTransferOptions { get; }
		IWebApiProperty UnitSet { get; }
		IWebApiProperty Options { get; }
		IWebApiProperty UserProfileObject { get; }
		IWebApiProperty GISSettings { get; }
		IWebApiProperty ErosionLimits { get; }
		/// <summary>
		/// Default-model getters each come right before their limits getter: DeWaard with
		/// CorrosionLimits, Tpa with TpaCorrosionLimits, and MAOP with MAOPLimits.
		/// </summary>
		IWebApiProperty DefaultDeWaardCorrosionModel { get; }
		IWebApiProperty CorrosionLimits { get; }
		IWebApiProperty DefaultTpaCorrosionModel { get; }
		IWebApiProperty TpaCorrosionLimits { get; }
		IWebApiProperty DefaultMAOPModel { get; }
		IWebApiProperty MAOPLimits { get; }
	}
	/// <summary>
	///  Provides WebApiModelCalibrationOperation relationship information.
	/// </summary>
	public interface IWebApiModelCalibrationOperation : IWebApiType
	{
		/// <summary>
		/// The three flow-rate getters (gas, liquid and mass) come first, then FlowRateType and two
		/// survey GUID getters, one for the well level and one for the flowline.
		/// </summary>
		IWebApiProperty GasFlowRate { get; }
		IWebApiProperty LiquidFlowRate { get; }
		IWebApiProperty MassFlowRate { get; }
		IWebApiProperty InletPressure { get; }
		IWebApiProperty OutletPressure { get; }
		IWebApiProperty FlowRateType { get; }
		IWebApiProperty WellLevelSurveyDataGuid { get; }
		IWebApiProperty FlowlineSurveyDataGuid { get; }
		/// <summary>
		/// The ten getters from WellSurveyName to UseWellSurveyData mirror the ten Fl-prefixed
		/// getters that follow, suffix for suffix and in the same order. A change to one block
		/// usually needs the matching change in the other.
		/// </summary>
		IWebApiProperty WellSurveyName { get; }
		IWebApiProperty WellSurveyOilRate { get; }
		IWebApiProperty WellSurveyGasRate { get; }
		IWebApiProperty WellSurveyWaterRate { get; }
		IWebApiProperty WellSurveyWaterOilRatio { get; }
		IWebApiProperty WellSurveyWaterGasRatio { get; }
		IWebApiProperty WellSurveyComment { get; }
		IWebApiProperty WellSurveyType { get; }
		IWebApiProperty WellSurveyPhase { get; }
		IWebApiProperty UseWellSurveyData { get; }
		IWebApiProperty FlSurveyName { get; }
		IWebApiProperty FlSurveyOilRate { get; }
		IWebApiProperty FlSurveyGasRate { get; }
		IWebApiProperty FlSurveyWaterRate { get; }
		IWebApiProperty FlSurveyWaterOilRatio { get; }
		IWebApiProperty FlSurveyWaterGasRatio { get; }
		IWebApiProperty FlSurveyComment { get; }
		IWebApiProperty FlSurveyType { get; }
		IWebApiProperty FlSurveyPhase { get; }
		IWebApiProperty UseFlSurveyData { get; }
		IWebApiProperty DefaultProfilePlotOption { get; }
		IWebApiProperty SwapAngle { get; }
		/// <summary>
		/// Two enable flags come before two override getters, one for the well and one for the
		/// flowline.
		/// </summary>
		IWebApiProperty EnableOverrideTransferOptions { get; }
		IWebApiProperty EnableOverrideSurveyData { get; }
		IWebApiProperty OverrideWellTransferOptions { get; }
		IWebApiProperty OverrideFlowlineTransferOptions { get; }
		/// <summary>
		/// The eleven getters from Model to FlowRateConditionPressure repeat, in the same order, as
		/// the last eleven getters of IWebApiNetworkSimOperation.
		/// </summary>
		IWebApiProperty Model { get; }
		IWebApiProperty OperationID { get; }
		IWebApiProperty Name { get; }
		IWebApiProperty Description { get; }
		IWebApiProperty Context { get; }
		IWebApiProperty Study { get; }
		IWebApiProperty Options { get; }
		IWebApiProperty UsePhaseRatio { get; }
		IWebApiProperty FlowRateCondition { get; }
		IWebApiProperty FlowRateConditionTemperature { get; }
		IWebApiProperty FlowRateConditionPressure { get; }
		/// <summary>
		/// Producer and BranchTerminator come before the calculation-variable getters and the three
		/// sensitivity getters.
		/// </summary>
		IWebApiProperty Producer { get; }
		IWebApiProperty BranchTerminator { get; }
		IWebApiProperty CalculationVariableType { get; }
		IWebApiProperty CalcVariable { get; }
		IWebApiProperty InflowFluidSensitivity { get; }
		IWebApiProperty InflowSystemSensitivity { get; }
		IWebApiProperty GasliftSensitivity { get; }
	}
	/// <summary>
	///  Provides WebApiMultiPhaseFlowCorrelation relationship information.
	/// </summary>
	public interface IWebApiMultiPhaseFlowCorrelation : IWebApiType
	{
		/// <summary>
		/// Two calibration-operation getters, prefixed V and H, come first, then the correlation
		/// source, the correlation itself, and two factor getters.
		/// </summary>
		IWebApiProperty VModelCalibrationOperation { get; }
		IWebApiProperty HModelCalibrationOperation { get; }
		IWebApiProperty CorrelationSource { get; }
		IWebApiProperty Correlation { get; }
		IWebApiProperty FrictionFactor { get; }
		IWebApiProperty HoldupFactor { get; }
	}
	/// <summary>
	///  Provides WebApiMultiPointIPRModel relationship information.
	/// </summary>
	public interface IWebApiMultiPointIPRModel : IWebApiType
	{
		/// <summary>
		/// FluidLink is the single member of this interface.
		/// </summary>
		IWebApiProperty FluidLink { get; }
	}
	/// <summary>
	///  Provides WebApiMultiphaseBooster relationship information.
	/// </summary>
	public interface IWebApiMultiphaseBooster : IWebApiType
	{
		/// <summary>
		/// Four getters for power and pressure settings come before SelectedParameterBag. The last
		/// five getters match those at the end of IWebApiMultiplierAdder.
		/// </summary>
		IWebApiProperty Power { get; }
		IWebApiProperty Pressure { get; }
		IWebApiProperty PressureDifferential { get; }
		IWebApiProperty PressureRatio { get; }
		IWebApiProperty SelectedParameterBag { get; }
		IWebApiProperty Name { get; }
		IWebApiProperty IsActive { get; }
		IWebApiProperty WellString { get; }
		IWebApiProperty Location { get; }
		IWebApiProperty Network { get; }
	}
	/// <summary>
	///  Provides WebApiMultiplierAdder relationship information.
	/// </summary>
	public interface IWebApiMultiplierAdder : IWebApiType
	{
		/// <summary>
		/// Adder, Scaler and UseAsMultiplier come first, then AdderRateType and three
		/// added-quantity getters for liquid, gas and mass.
		/// </summary>
		IWebApiProperty Adder { get; }
		IWebApiProperty Scaler { get; }
		IWebApiProperty UseAsMultiplier { get; }
		IWebApiProperty AdderRateType { get; }
		IWebApiProperty AddedLiquid { get; }
		IWebApiProperty AddedGas { get; }
		IWebApiProperty AddedMass { get; }
		IWebApiProperty Name { get; }
		IWebApiProperty IsActive { get; }
		/// <summary>
		/// WellString, Location and Network repeat, in the same order, the placement getters on
		/// IWebApiMultiphaseBooster.
		/// </summary>
		IWebApiProperty WellString { get; }
		IWebApiProperty Location { get; }
		IWebApiProperty Network { get; }
	}
	/// <summary>
	///  Provides WebApiNetworkSimOperation relationship information.
	/// </summary>
	public interface IWebApiNetworkSimOperation : IWebApiType
	{
		/// <summary>
		/// UseSurfaceBoundaryConditions is the only getter here that
		/// IWebApiModelCalibrationOperation lacks; the remaining eleven come from the shared
		/// operation-context run.
		/// </summary>
		IWebApiProperty UseSurfaceBoundaryConditions { get; }
		IWebApiProperty Model { get; }
		IWebApiProperty OperationID { get; }
		IWebApiProperty Name { get; }
		IWebApiProperty Description { get; }
		IWebApiProperty Context { get; }
		IWebApiProperty Study { get; }
		IWebApiProperty Options { get; }
		IWebApiProperty UsePhaseRatio { get; }
		IWebApiProperty FlowRateCondition { get; }
		IWebApiProperty FlowRateConditionTemperature { get; }
		IWebApiProperty FlowRateConditionPressure { get; }
	}
}
