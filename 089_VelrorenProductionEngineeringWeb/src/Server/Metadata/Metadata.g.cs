using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    public interface IWebApiPipe : IWebApiType
    {
        IWebApiProperty EnterOD { get; }
        IWebApiProperty Network { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty AnnulusFlow { get; }
        IWebApiProperty InnerDiameter { get; }
        IWebApiProperty Length { get; }
        IWebApiProperty Roughness { get; }
        IWebApiProperty WallThickness { get; }
        IWebApiProperty CatalogName { get; }
        IWebApiProperty CatalogLabel { get; }
        IWebApiProperty InnerPipeOutsideDiameter { get; }
        IWebApiProperty OuterPipeInsideDiameter { get; }
        IWebApiProperty OuterPipeWallThickness { get; }
        IWebApiProperty HeatTransfer { get; }
    }
    
    public interface IWebApiPipeHeatTransfer : IWebApiType
    {
        IWebApiProperty GroundConductivity { get; }
        IWebApiProperty IncludeInsideFilmCoeff { get; }
        IWebApiProperty IsUCalculated { get; }
        IWebApiProperty PipeBurialDepth { get; }
        IWebApiProperty PipeConductivity { get; }
        IWebApiProperty SurroundingFluidVelocity { get; }
        IWebApiProperty UseThermalSurvey { get; }
        IWebApiProperty UCoeffUser { get; }
        IWebApiProperty UCoeffUserAir { get; }
        IWebApiProperty UCoeffUserWater { get; }
        IWebApiProperty UType { get; }
        IWebApiProperty UTypeAir { get; }
        IWebApiProperty UTypeWater { get; }
        IWebApiProperty Survey { get; }
    }
    
    public interface IWebApiPressureTempProfileOperation : IWebApiType
    {
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty MassFlowRate { get; }
        IWebApiProperty InletPressure { get; }
        IWebApiProperty OutletPressure { get; }
        IWebApiProperty DefaultProfilePlotOption { get; }
        IWebApiProperty FlowRateType { get; }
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
    
    public interface IWebApiPump : IWebApiType
    {
        IWebApiProperty Efficiency { get; }
        IWebApiProperty Power { get; }
        IWebApiProperty Pressure { get; }
        IWebApiProperty PressureDifferential { get; }
        IWebApiProperty PressureRatio { get; }
        IWebApiProperty UseCurves { get; }
        IWebApiProperty CatalogData { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }
    
    public interface IWebApiRateConstraintItem : IWebApiType
    {
        IWebApiProperty Operation { get; }
        IWebApiProperty BoundaryNode { get; }
        IWebApiProperty OilFlowRate { get; }
        IWebApiProperty WaterFlowRate { get; }
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty MassFlowRate { get; }
        IWebApiProperty ConstraintName { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
    }
    
    public interface IWebApiReciprocatingCompressorCatalogData : IWebApiType
    {
        IWebApiProperty AbsMinSuctionPressure { get; }
        IWebApiProperty AbsMaxCapacity { get; }
        IWebApiProperty NumberStages { get; }
        IWebApiProperty InterstageTemperature { get; }
        IWebApiProperty Manufacturer { get; }
        IWebApiProperty Model { get; }
        IWebApiProperty BaseSpeed { get; }
        IWebApiProperty OperatingSpeed { get; }
        IWebApiProperty ShowPower { get; }
    }
    
    public interface IWebApiReciprocatingCompressorCurveData : IWebApiType
    {
        IWebApiProperty ReciprocatingCompressorCatalogData { get; }
        IWebApiProperty Pressure { get; }
    }
    
    public interface IWebApiRiskIndexLimits : IWebApiType
    {
        IWebApiProperty Negligible { get; }
        IWebApiProperty Low { get; }
        IWebApiProperty Moderate { get; }
        IWebApiProperty High { get; }
    }
    
    public interface IWebApiRodPump : IWebApiType
    {
        IWebApiProperty GasSeparatorEfficiency { get; }
        IWebApiProperty HasGasSeparator { get; }
        IWebApiProperty HasGasRecombinedAtWellHead { get; }
        IWebApiProperty NominalFlowRate { get; }
        IWebApiProperty UseViscosityCorrection { get; }
        IWebApiProperty MaxDP { get; }
        IWebApiProperty MaxPower { get; }
        IWebApiProperty RodDiameter { get; }
        IWebApiProperty BasisType { get; }
        IWebApiProperty SlipCoefficient { get; }
        IWebApiProperty PumpEfficiency { get; }
        IWebApiProperty StrokesPerMinute { get; }
        IWebApiProperty StrokeLength { get; }
        IWebApiProperty PlungerDiameter { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }
    
    public interface IWebApiSSSV : IWebApiType
    {
        IWebApiProperty BeanID { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }
    
    public interface IWebApiSeawaterGeothermalSurvey : IWebApiType
    {
        IWebApiProperty Model { get; }
        IWebApiProperty MeasuredDistance { get; }
        IWebApiProperty HorizontalDistance { get; }
        IWebApiProperty Temperature { get; }
        IWebApiProperty CurrentVelocity { get; }
        IWebApiProperty UCoeff { get; }
        IWebApiProperty ThermalConductivity { get; }
        IWebApiProperty Density { get; }
        IWebApiProperty SpecificHeatCapacity { get; }
    }
    
    public interface IWebApiSensitivityVariable : IWebApiType
    {
        IWebApiProperty Operation { get; }
        IWebApiProperty VariableType { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty ApplyAll { get; }
        IWebApiProperty DisplayName { get; }
        IWebApiProperty ValuesType { get; }
        IWebApiProperty UnitMeasurementName { get; }
        IWebApiProperty Values { get; }
        IWebApiProperty Units { get; }
        IWebApiProperty BaseObject { get; }
        IWebApiProperty ValuesRange { get; }
        IWebApiProperty PropertyOwner { get; }
        IWebApiProperty PropertyName { get; }
    }
    
    public interface IWebApiSimpleGeographicSurvey : IWebApiType
    {
        IWebApiProperty Flowline { get; }
        IWebApiProperty MeasuredDistance { get; }
        IWebApiProperty HorizontalDistance { get; }
        IWebApiProperty Elevation { get; }
        IWebApiProperty Latitude { get; }
        IWebApiProperty Longitude { get; }
        IWebApiProperty IsVertex { get; }
    }
    
    public interface IWebApiSinglePhaseFlowCorrelation : IWebApiType
    {
        IWebApiProperty Correlation { get; }
        IWebApiProperty AGADragFactor { get; }
        IWebApiProperty PanHandleAEfficiency { get; }
        IWebApiProperty PanHandleBEfficiency { get; }
        IWebApiProperty CFactor { get; }
        IWebApiProperty WeymouthEfficiency { get; }
    }
    
    public interface IWebApiSinglePointCalibration : IWebApiType
    {
        IWebApiProperty CalibrationMode { get; }
        IWebApiProperty AboveBBPType { get; }
        IWebApiProperty BelowBBPType { get; }
        IWebApiProperty BubblepointSatGas { get; }
        IWebApiProperty AboveBBPDensity { get; }
        IWebApiProperty AboveBBPOFVF { get; }
        IWebApiProperty AboveBBPUndersatOilViscosity { get; }
        IWebApiProperty AboveBBPCompressibility { get; }
        IWebApiProperty BelowBBPDensity { get; }
        IWebApiProperty BelowBBPOFVF { get; }
        IWebApiProperty BelowBBPLiveOilViscosity { get; }
        IWebApiProperty BelowBBPGasViscosity { get; }
        IWebApiProperty BelowBBPGasZ { get; }
        IWebApiProperty CalibrationFluidType { get; }
        IWebApiProperty UseOilDensity { get; }
        IWebApiProperty TestTemperature { get; }
        IWebApiProperty OilFVFAboveBpCorrelation { get; }
        IWebApiProperty DeadOilViscCorrelation { get; }
        IWebApiProperty WaterFvfCorrelation { get; }
        IWebApiProperty WaterViscosityCorrelation { get; }
        IWebApiProperty GorCalibrationFactorData { get; }
        IWebApiProperty OilFvfAboveBpCalibrationFactorData { get; }
        IWebApiProperty OilFvfAtOrBelowBpCalibrationFactorData { get; }
        IWebApiProperty OilViscosityAboveBpCalibrationFactorData { get; }
        IWebApiProperty OilViscosityAtOrBelowBpCalibrationFactorData { get; }
        IWebApiProperty DeadOilViscosityCalibrationFactorData { get; }
        IWebApiProperty GasZCalibrationFactorData { get; }
        IWebApiProperty GasViscosityCalibrationFactorData { get; }
        IWebApiProperty WaterFvfCalibrationFactorData { get; }
        IWebApiProperty WaterViscosityCalibrationFactorData { get; }
        IWebApiProperty SolutionGas { get; }
        IWebApiProperty OilFVFCorrelation { get; }
        IWebApiProperty LiveOilViscCorrelation { get; }
        IWebApiProperty GasCompressCorrelation { get; }
        IWebApiProperty GasViscCorrelation { get; }
    }
    
    public interface IWebApiSinglephaseSeparator : IWebApiType
    {
        IWebApiProperty Efficiency { get; }
        IWebApiProperty SeparatedFluid { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }
    
    public interface IWebApiSink : IWebApiType
    {
        IWebApiProperty GasFlowRate { get; }
        IWebApiProperty LiquidFlowRate { get; }
        IWebApiProperty MassFlowRate { get; }
        IWebApiProperty Pressure { get; }
        IWebApiProperty FlowrateType { get; }
        IWebApiProperty Name { get; }
        IWebApiProperty IsActive { get; }
        IWebApiProperty WellString { get; }
        IWebApiProperty Location { get; }
        IWebApiProperty Network { get; }
    }
}
