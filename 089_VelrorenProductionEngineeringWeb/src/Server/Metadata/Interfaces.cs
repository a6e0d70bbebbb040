/*
 * Declares metadata contracts for web API types. Each interface extends IWebApiType and adds only
 * get-only IWebApiProperty members, so code that holds one of these interfaces reaches a given
 * property descriptor through a compile-time member name. No interface here declares methods,
 * setters or state, and none refers to another, so each can be implemented and used on its own.
 * Many member names recur across interfaces, such as Name, IsActive, WellString, Location and
 * Network, but each interface declares its own copy rather than inheriting a common interface.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Each member returns only an IWebApiProperty handle, not a value, so the limit values
    /// themselves and any checks on them live with the implementer. InflowPoints and OutflowPoints
    /// are typed the same way as the scalar limits, so nothing at compile time marks them as
    /// collections.
    /// </summary>
    public interface IWebApiNodalAnalysisLimits : IWebApiType
    {
        IWebApiProperty MaxFlowRateType { get; }
        IWebApiProperty MaxOutflowPressure { get; }
        IWebApiProperty MaxGasRate { get; }
        IWebApiProperty MaxLiquidRate { get; }
        IWebApiProperty MaxMassRate { get; }
        IWebApiProperty InflowPoints { get; }
        IWebApiProperty OutflowPoints { get; }
        IWebApiProperty LimitInflow { get; }
        IWebApiProperty LimitOutflow { get; }
    }

    /// <summary>
    /// The block from Model through GasliftSensitivity is repeated member for member in
    /// IWebApiPerforationAnalysisOperation. Because there is no shared base interface, adding or
    /// renaming a member in one list leaves the other unchanged, and implementers of both must be
    /// kept in step by hand.
    /// </summary>
    public interface IWebApiNodalAnalysisOperation : IWebApiType
    {
        IWebApiProperty MeasurementPoint { get; }
        IWebApiProperty OutletPressure { get; }
        /// <summary>
        /// Limits is an IWebApiProperty, like every other member here, so nothing in the declared
        /// types ties it to IWebApiNodalAnalysisLimits.
        /// </summary>
        IWebApiProperty Limits { get; }
        IWebApiProperty OutflowFluidSensitivity { get; }
        IWebApiProperty OutflowSystemSensitivity { get; }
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
        IWebApiProperty Producer { get; }
        IWebApiProperty BranchTerminator { get; }
        IWebApiProperty CalculationVariableType { get; }
        IWebApiProperty CalcVariable { get; }
        IWebApiProperty InflowFluidSensitivity { get; }
        IWebApiProperty InflowSystemSensitivity { get; }
        IWebApiProperty GasliftSensitivity { get; }
    }

    /// <summary>
    /// Lists the same Name, IsActive, WellString and Location members found on IWebApiPCP and
    /// IWebApiPacker, plus ConnectedToStartEquipment and ConnectionPoint. It does not include the
    /// Network member that those two interfaces declare.
    /// </summary>
    public interface IWebApiNodalMeasurementPoint : IWebApiType
    {
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty ConnectedToStartEquipment { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty ConnectionPoint { get; }
        IWebApiProperty Location { get; }
    }

    /// <summary>
    /// Shares PumpModel, TuningFactor, NumberOfBoostersInParallel and Booster with
    /// IWebApiMelteToWetGasCompressorParameterBag. The recirculation member is named
    /// RecirculationFlowRate here but RecirculationRate there, so code written against both bags
    /// cannot bind that member by a single name.
    /// </summary>
    public interface IWebApiMelteToBoosterParameterBag : IWebApiType
    {
        IWebApiProperty PumpModel { get; }
        IWebApiProperty PumpDataFile { get; }
        IWebApiProperty TuningFactor { get; }
        IWebApiProperty SpeedLimit { get; }
        IWebApiProperty NumberOfBoostersInParallel { get; }
        IWebApiProperty RecirculationFlowRate { get; }
        IWebApiProperty Booster { get; }
    }

    /// <summary>
    /// Adds the cooler members, SpeedSetPoint and MaxTemperature to the members it shares with
    /// IWebApiMelteToBoosterParameterBag. It has no SpeedLimit and no PumpDataFile member.
    /// </summary>
    public interface IWebApiMelteToWetGasCompressorParameterBag : IWebApiType
    {
        IWebApiProperty PumpModel { get; }
        IWebApiProperty NumberOfBoostersInParallel { get; }
        IWebApiProperty TuningFactor { get; }
        IWebApiProperty SpeedSetPoint { get; }
        IWebApiProperty RecirculationRate { get; }
        IWebApiProperty UpstreamCoolerModel { get; }
        IWebApiProperty UpstreamCoolerDuty { get; }
        IWebApiProperty DownstreamCoolerModel { get; }
        IWebApiProperty DownstreamCoolerDuty { get; }
        IWebApiProperty MaxTemperature { get; }
        IWebApiProperty Booster { get; }
    }

    /// <summary>
    /// Has the widest member list among the equipment interfaces in this file. It carries the Name,
    /// IsActive, WellString, Location and Network group that IWebApiPacker and IWebApiPerforation
    /// also declare separately.
    /// </summary>
    public interface IWebApiPCP : IWebApiType
    {
        IWebApiProperty BaseSpeed { get; }
        IWebApiProperty CasingID { get; }
        IWebApiProperty OperatingProductionRate { get; }
        IWebApiProperty OperatingSpeed { get; }
        IWebApiProperty Diameter { get; }
        IWebApiProperty GasSeparatorEfficiency { get; }
        IWebApiProperty HasGasSeparator { get; }
        IWebApiProperty HeadFactor { get; }
        IWebApiProperty Manufacturer { get; }
        IWebApiProperty NominalFlowRate { get; }
        IWebApiProperty Model { get; }
        IWebApiProperty UseViscosityCorrection { get; }
        IWebApiProperty Power { get; }
        IWebApiProperty UsePower { get; }
        IWebApiProperty SpeedFactor { get; }
        IWebApiProperty SlipFactor { get; }
        IWebApiProperty FlowrateFactor { get; }
        IWebApiProperty PowerFactor { get; }
        IWebApiProperty IsTopDrive { get; }
        IWebApiProperty RodDiameter { get; }
        IWebApiProperty PowerCorrection { get; }
        IWebApiProperty CoefficientA { get; }
        IWebApiProperty CoefficientB { get; }
        /// <summary>
        /// The declared type is IWebApiProperty, not IWebApiPCPCatalogData. The link to that
        /// interface is therefore not expressed here, even though it repeats Manufacturer, Model,
        /// BaseSpeed and OperatingSpeed from this list.
        /// </summary>
        IWebApiProperty CatalogData { get; }
        IWebApiProperty RecombineGas { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }

    /// <summary>
    /// Its four members Manufacturer, Model, BaseSpeed and OperatingSpeed have the same names as
    /// members of IWebApiPCP, but they are declared separately. ShowPower has no counterpart of
    /// that name in IWebApiPCP, which has Power and UsePower instead.
    /// </summary>
    public interface IWebApiPCPCatalogData : IWebApiType
    {
        IWebApiProperty Manufacturer { get; }
        IWebApiProperty Model { get; }
        IWebApiProperty BaseSpeed { get; }
        IWebApiProperty OperatingSpeed { get; }
        IWebApiProperty ShowPower { get; }
    }

    /// <summary>
    /// Both GasPI and LiquidPI are declared alongside IsGasModel. Nothing in the interface selects
    /// between them, so that choice rests with whoever reads the properties.
    /// </summary>
    public interface IWebApiPIModel : IWebApiType
    {
        IWebApiProperty GasPI { get; }
        IWebApiProperty IsGasModel { get; }
        IWebApiProperty LiquidPI { get; }
        IWebApiProperty UseVogelBelowBubblepoint { get; }
        IWebApiProperty UseVogelWaterCutCorrection { get; }
        IWebApiProperty FluidLink { get; }
    }

    /// <summary>
    /// This is the only interface in the file with a single member.
    /// </summary>
    public interface IWebApiPQCurve : IWebApiType
    {
        IWebApiProperty FlowRateType { get; }
    }

    /// <summary>
    /// PQCurve is a plain IWebApiProperty handle. No compile-time link to IWebApiPQCurve exists.
    /// </summary>
    public interface IWebApiPQData : IWebApiType
    {
        /// <summary>
        /// The gas, liquid and mass rate members sit side by side with no constraint among them, so
        /// an implementer can expose all three at once.
        /// </summary>
        IWebApiProperty PQCurve { get; }
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty MassFlowRate { get; }
        IWebApiProperty Pressure { get; }
    }

    /// <summary>
    /// IsTemplate, IsBuiltinTemplate, HasOverride and TemplateFluid are independent handles. The
    /// interface states no rule tying an override to a template.
    /// </summary>
    public interface IWebApiPVTFluid : IWebApiType
    {
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty FluidLink { get; }
        IWebApiProperty Injector { get; }
        IWebApiProperty Model { get; }
        IWebApiProperty Source { get; }
        IWebApiProperty Zone { get; }
        IWebApiProperty UserEquipment { get; }
        IWebApiProperty WellHead { get; }
        IWebApiProperty Comment { get; }
        IWebApiProperty IsTemplate { get; }
        IWebApiProperty IsBuiltinTemplate { get; }
        IWebApiProperty HasOverride { get; }
        IWebApiProperty TemplateFluid { get; }
        IWebApiProperty FluidFileName { get; }
    }

    /// <summary>
    /// Holds the smallest equipment member set in the file. Apart from Length, it consists of the
    /// shared group of Name, IsActive, WellString, Location and Network.
    /// </summary>
    public interface IWebApiPacker : IWebApiType
    {
        IWebApiProperty Length { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }

    /// <summary>
    /// Mixes geometry, reservoir, test, coning, fluid-link and ratio members in one flat list.
    /// </summary>
    public interface IWebApiPerforation : IWebApiType
    {
        IWebApiProperty Diameter { get; }
        IWebApiProperty Length { get; }
        IWebApiProperty PhaseAngle { get; }
        IWebApiProperty ShotDensity { get; }
        IWebApiProperty PenetrationDepth { get; }
        IWebApiProperty FluidEntryType { get; }
        IWebApiProperty GeometryProfileType { get; }
        IWebApiProperty SandProductionRatio { get; }
        IWebApiProperty SandGrainSize { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
        IWebApiProperty ReservoirPressure { get; }
        IWebApiProperty ReservoirTemperature { get; }
        IWebApiProperty CompletionTestType { get; }
        IWebApiProperty UseTestData { get; }
        IWebApiProperty UseConingData { get; }
        IWebApiProperty ConedGasSG { get; }
        IWebApiProperty CompModel { get; }
        IWebApiProperty Gravel { get; }
        IWebApiProperty AssociatedBlackOilFluid { get; }
        IWebApiProperty AssociatedCompositionalFluid { get; }
        IWebApiProperty AssociatedMFLFluid { get; }
        /// <summary>
        /// Each ratio member gets its own handle, paired with the UseGasRatio and UseWaterRatio
        /// flags. The interface does not limit how many of them an implementer may expose.
        /// </summary>
        IWebApiProperty UseGasRatio { get; }
        IWebApiProperty UseWaterRatio { get; }
        IWebApiProperty GOR { get; }
        IWebApiProperty OGR { get; }
        IWebApiProperty GLR { get; }
        IWebApiProperty LGR { get; }
        IWebApiProperty GWR { get; }
        IWebApiProperty WGR { get; }
        IWebApiProperty WaterCut { get; }
        IWebApiProperty UseFluidOverrides { get; }
        IWebApiProperty OverridesInitialized { get; }
    }

    /// <summary>
    /// The first block carries members specific to the analysis. Everything from Model onward
    /// repeats IWebApiNodalAnalysisOperation member for member.
    /// </summary>
    public interface IWebApiPerforationAnalysisOperation : IWebApiType
    {
        /// <summary>
        /// AssociatedPerforation is an IWebApiProperty, not IWebApiPerforation, so the link between
        /// the two types is not checked by the compiler.
        /// </summary>
        IWebApiProperty AssociatedPerforation { get; }
        IWebApiProperty WellName { get; }
        IWebApiProperty FieldName { get; }
        IWebApiProperty Country { get; }
        IWebApiProperty GeneratedBy { get; }
        IWebApiProperty GeneratedFor { get; }
        IWebApiProperty PerforationDepth { get; }
        IWebApiProperty PerforationName { get; }
        IWebApiProperty BoreholeFluidType { get; }
        IWebApiProperty BoreholeFluidDensity { get; }
        IWebApiProperty FormationFluidType { get; }
        IWebApiProperty BulkDensity { get; }
        IWebApiProperty Porosity { get; }
        IWebApiProperty RockType { get; }
        IWebApiProperty RockStrength { get; }
        IWebApiProperty VerticalStress { get; }
        IWebApiProperty VerticalStressGradient { get; }
        IWebApiProperty PorePressure { get; }
        IWebApiProperty DamagedZoneThickness { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty FlowingBHP { get; }
        /// <summary>
        /// UseFlowrate and CalculateVerticalStress sit beside the values they relate to,
        /// LiquidFlowRate, GasFlowRate, FlowingBHP, VerticalStress and VerticalStressGradient. Both
        /// the flags and the values are exposed as handles, and any choice between them is made by
        /// the code that reads them.
        /// </summary>
        IWebApiProperty UseFlowrate { get; }
        IWebApiProperty CalculateVerticalStress { get; }
        IWebApiProperty PerforationFlowRateType { get; }
        IWebApiProperty Model { get; }
        /// <summary>
        /// OperationID, Name and the other members through GasliftSensitivity must match the block
        /// in IWebApiNodalAnalysisOperation by hand. A member added to only one interface will not
        /// appear on the other.
        /// </summary>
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
        IWebApiProperty Producer { get; }
        IWebApiProperty BranchTerminator { get; }
        IWebApiProperty CalculationVariableType { get; }
        IWebApiProperty CalcVariable { get; }
        IWebApiProperty InflowFluidSensitivity { get; }
        IWebApiProperty InflowSystemSensitivity { get; }
        IWebApiProperty GasliftSensitivity { get; }
    }
}
