// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    // Used in SingleBranchResult.Nodal.cs.
    internal static partial class CommonResultConstants
    {
        internal const string CaseName = "CaseName";
        internal const string SequenceCount = "SequenceCount";
    }

    // Used in ResultMapping.GasLiftDesignAndNodalSystemVariables.cs.
    internal static partial class ConnectionSetup
    {
        internal const string Name = "Name";
        internal const string nameTooltip = "nameTooltip";
    }

    // Used in ResultsHelper.VisualizationFiles.cs.
    internal static partial class DescriptionTypeUtil
    {
        internal const string OperationGeneralDataSetName = "OperationGeneralDataSetName";
        internal const string SpotReport = "SpotReport";
        internal const string SpotReportPattern = "SpotReportPattern";
    }

    // Used in ResultsHelper.CaseResults.cs.
    internal static partial class EngineServiceStrings
    {
        internal const string ANALYSIS_RE_Exported_Variables = "ANALYSIS_RE_Exported_Variables";
        internal const string ANALYSIS_RE_Profile_Vars = "ANALYSIS_RE_Profile_Vars";
        internal const string ANALYSIS_RE_Stream_Displays = "ANALYSIS_RE_Stream_Displays";
        internal const string Analysis_RE_Equipment = "Analysis_RE_Equipment";
        internal const string Analysis_RE_System = "Analysis_RE_System";
        internal const string Profile = "Profile";
        internal const string VPC_Simulation = "VPC_Simulation";
    }

    // Used in ResultMapping.OptimizerAndSystemAnalysisVariables.cs.
    internal static partial class EquipmentConstants
    {
        internal const string VirtualColumn = "VirtualColumn";
    }

    // Used in ResultMapping.BranchAndNodalOperatingVariables.cs.
    internal static partial class EquipmentResults
    {
        internal const string FlowInGas = "FlowInGas";
        internal const string FlowInOil = "FlowInOil";
        internal const string Length = "Length";
        internal const string TotalMassIn = "TotalMassIn";
        internal const string VariableVector = "VariableVector";
    }

    // Used in ResultMapping.FluidStreamVariables.cs.
    internal static partial class FluidResultConstants
    {
        internal const string ErosionRatio = "ErosionRatio";
        internal const string ErosionVelocity = "ErosionVelocity";
        internal const string FlowingGasInSituFlowRate = "FlowingGasInSituFlowRate";
        internal const string FlowingGasOilRatio = "FlowingGasOilRatio";
        internal const string FlowingGasStandardVolumeFlowRate = "FlowingGasStandardVolumeFlowRate";
        internal const string FlowingGasWaterRatio = "FlowingGasWaterRatio";
        internal const string FlowingLiquidVolumeFlowRate = "FlowingLiquidVolumeFlowRate";
        internal const string FlowingOilStockTankFlowrate = "FlowingOilStockTankFlowrate";
        internal const string FlowingWaterGasRatio = "FlowingWaterGasRatio";
        internal const string FlowingWaterStockTankFlowrate = "FlowingWaterStockTankFlowrate";
        internal const string FlowingWatercut = "FlowingWatercut";
        internal const string GasVelocity = "GasVelocity";
        internal const string LiquidVelocity = "LiquidVelocity";
        internal const string MaxErosionVelocity = "MaxErosionVelocity";
        internal const string MaxErosionVelocityRatio = "MaxErosionVelocityRatio";
        internal const string MaxGasVelocity = "MaxGasVelocity";
        internal const string MaxLiquidVelocity = "MaxLiquidVelocity";
        internal const string OutletPressure = "OutletPressure";
        internal const string OutletTemperature = "OutletTemperature";
        internal const string StockTankEnthalpy = "StockTankEnthalpy";
        internal const string StockTankGasDensity = "StockTankGasDensity";
        internal const string StockTankGasLiquidRatio = "StockTankGasLiquidRatio";
        internal const string StockTankGasMassFlowRate = "StockTankGasMassFlowRate";
        internal const string StockTankGasOilRatio = "StockTankGasOilRatio";
        internal const string StockTankGasSpecificGravity = "StockTankGasSpecificGravity";
        internal const string StockTankGasVolumeFlowRate = "StockTankGasVolumeFlowRate";
        internal const string StockTankLiquidGasRatio = "StockTankLiquidGasRatio";
        internal const string StockTankLiquidVolumeFlowRate = "StockTankLiquidVolumeFlowRate";
        internal const string StockTankMassFlowRate = "StockTankMassFlowRate";
        internal const string StockTankOilDensity = "StockTankOilDensity";
        internal const string StockTankOilMassFlowRate = "StockTankOilMassFlowRate";
        internal const string StockTankOilVolumeFlowRate = "StockTankOilVolumeFlowRate";
        internal const string StockTankWaterDensity = "StockTankWaterDensity";
        internal const string StockTankWaterMassFlowRate = "StockTankWaterMassFlowRate";
        internal const string StockTankWaterVolumeFlowRate = "StockTankWaterVolumeFlowRate";
        internal const string StockTankWatercut = "StockTankWatercut";
    }

    // Used in Results.EngineResultHelpers.cs.
    internal static partial class GenId
    {
        internal const string ADDER = "ADDER";
        internal const string ADDER_MULTIPLIER = "ADDER_MULTIPLIER";
        internal const string CHOKE = "CHOKE";
        internal const string COMPRESSOR = "COMPRESSOR";
        internal const string ESP = "ESP";
        internal const string FACILITYMAPPINGPROCESSDEVICE = "FACILITYMAPPINGPROCESSDEVICE";
        internal const string FLOW_CONTROL_VALVE = "FLOW_CONTROL_VALVE";
        internal const string GENERIC_EQUIPMENT = "GENERIC_EQUIPMENT";
        internal const string GENERIC_MULTI_PHASE_BOOSTER = "GENERIC_MULTI_PHASE_BOOSTER";
        internal const string GENERIC_PUMP = "GENERIC_PUMP";
        internal const string HEAT_EXCHANGER = "HEAT_EXCHANGER";
        internal const string HORIZONTAL_PIPELINE = "HORIZONTAL_PIPELINE";
        internal const string IGLIFT = "IGLIFT";
        internal const string INJECTION_POINT = "INJECTION_POINT";
        internal const string INJECTOR = "INJECTOR";
        internal const string MELTETO_BOOSTER = "MELTETO_BOOSTER";
        internal const string MELTETO_WETGAS_COMPRESSOR = "MELTETO_WETGAS_COMPRESSOR";
        internal const string MULTIPLIER = "MULTIPLIER";
        internal const string MULTI_PHASE_BOOSTER = "MULTI_PHASE_BOOSTER";
        internal const string PCP = "PCP";
        internal const string PIPE = "PIPE";
        internal const string PIPELINE = "PIPELINE";
        internal const string RISER = "RISER";
        internal const string RODPUMP = "RODPUMP";
        internal const string SEPARATOR = "SEPARATOR";
        internal const string SINK = "SINK";
        internal const string SOURCE = "SOURCE";
        internal const string SPOT_REPORT = "SPOT_REPORT";
        internal const string TUBING = "TUBING";
        internal const string TUBING_SECTION = "TUBING_SECTION";
    }

    // Used in ResultMapping.InjectorVariables.cs.
    internal static partial class InputOutputResultVariables
    {
        internal const string ClosingPressureThreshold = "ClosingPressureThreshold";
        internal const string ConditionCalculatedUsingLiftData = "ConditionCalculatedUsingLiftData";
        internal const string CurveName = "CurveName";
        internal const string DownstreamTemperature = "DownstreamTemperature";
        internal const string EfficiencyViscosityCorrectionFactor = "EfficiencyViscosityCorrectionFactor";
        internal const string FlowRateBeyondCurveMaxRate = "FlowRateBeyondCurveMaxRate";
        internal const string FlowRateViscosityCorrectionFactor = "FlowRateViscosityCorrectionFactor";
        internal const string FrictionPressureDifference_psi = "FrictionPressureDifference_psi";
        internal const string GL_ValveRatedGasFlowRate_STMSCFD = "GL_ValveRatedGasFlowRate_STMSCFD";
        internal const string HeadViscosityCorrectionFactor = "HeadViscosityCorrectionFactor";
        internal const string Head_ft = "Head_ft";
        internal const string OpenCloseStatus = "OpenCloseStatus";
        internal const string PipelineEfficiency = "PipelineEfficiency";
        internal const string PowerViscosityCorrectionFactor = "PowerViscosityCorrectionFactor";
        internal const string PressureBelowInletChoke_psia = "PressureBelowInletChoke_psia";
        internal const string PressureReductionPerStage_psi = "PressureReductionPerStage_psi";
        internal const string SelfCalculatedEfficiency = "SelfCalculatedEfficiency";
        internal const string Stages = "Stages";
        internal const string TotalPressureDifference_psi = "TotalPressureDifference_psi";
        internal const string ValveEfficiency = "ValveEfficiency";
        internal const string ValveStatus = "ValveStatus";
        internal const string device_efficiency = "device_efficiency";
        internal const string gaslift_valve_status = "gaslift_valve_status";
        internal const string openingForce_Psi = "openingForce_Psi";
        internal const string pwr_hp = "pwr_hp";
        internal const string rpm = "rpm";
        internal const string sg = "sg";
    }

    // Used in ResultMapping.InjectorVariables.cs.
    internal static partial class InputResultVariables
    {
        internal const string DomePressure_psi = "DomePressure_psi";
        internal const string ElevationPressureDifference = "ElevationPressureDifference";
        internal const string GL_UpstreamTemperature = "GL_UpstreamTemperature";
        internal const string GL_Valve_GasRatePerValve = "GL_Valve_GasRatePerValve";
        internal const string InjectionPressure_psi = "InjectionPressure_psi";
        internal const string OpeningPressure_dpsi = "OpeningPressure_dpsi";
        internal const string ProductionPressure_psi = "ProductionPressure_psi";
        internal const string TemperaturedegF = "TemperaturedegF";
    }

    // Used in ResultProfile.cs.
    internal static partial class InternalResultHelper
    {
        internal const string ANALYSIS_PREFIX = "ANALYSIS_PREFIX";
        internal const string SENSITIVITY_PREFIX = "SENSITIVITY_PREFIX";
    }

    // Used in ResultMapping.BranchAndNodalOperatingVariables.cs.
    internal static partial class KNOWN_SOURCE_VARIABLE_TYPE
    {
        internal const string MassFlowRate = "MassFlowRate";
        internal const string Pressure = "Pressure";
    }

    // Used in PerforationAnalysisOperationExtension.cs.
    internal static partial class Nexus
    {
        internal static partial class Resources
        {
            internal static partial class Measurement
            {
                internal static partial class Units
                {
                    internal const string GasOilRatioGLR = "GasOilRatioGLR";
                    internal const string GasOilRatioGOR = "GasOilRatioGOR";
                    internal const string GasOilRatioLGR = "GasOilRatioLGR";
                    internal const string GasOilRatioOGR = "GasOilRatioOGR";
                    internal const string WaterCutGWR = "WaterCutGWR";
                    internal const string WaterCutWGR = "WaterCutWGR";
                    internal const string WaterCutWatercut = "WaterCutWatercut";
                }
            }
        }
    }

    // Used in ResultMapping.BranchAndNodalOperatingVariables.cs.
    internal static partial class NodalOperationResults
    {
        internal const string GasFlowInCalc = "GasFlowInCalc";
        internal const string LiquidFlowInCalc = "LiquidFlowInCalc";
        internal const string OilFlowInCalc = "OilFlowInCalc";
        internal const string PNode1_Res = "PNode1_Res";
        internal const string TotalMassInCalc = "TotalMassInCalc";
    }

    // Used in ResultsHelper.BranchMapsAndStoreOnWorkflow.cs.
    internal static partial class NuConstants
    {
        internal const string TEMP_FILE_POSTFIX = "TEMP_FILE_POSTFIX";
    }

    // Used in SingleBranchResult.Nodal.cs.
    internal static partial class OperationTagConstants
    {
        internal const string SubOperationType = "SubOperationType";
    }

    // Used in ResultMapping.BranchAndNodalOperatingVariables.cs.
    internal static partial class OutletsResults
    {
        internal const string CO2_H2SPartialPressure = "CO2_H2SPartialPressure";
        internal const string CorrosionRate = "CorrosionRate";
        internal const string ErosionRate = "ErosionRate";
        internal const string ErosionVelocity = "ErosionVelocity";
        internal const string ErosionVelocityRatio = "ErosionVelocityRatio";
        internal const string FlowRegime = "FlowRegime";
        internal const string FlowRegime_ULC = "FlowRegime_ULC";
        internal const string FluidHoldup_Gas = "FluidHoldup_Gas";
        internal const string FluidHoldup_Oil = "FluidHoldup_Oil";
        internal const string FluidHoldup_Water = "FluidHoldup_Water";
        internal const string Holdup_Liquid = "Holdup_Liquid";
        internal const string VelocityRatio = "VelocityRatio";
        internal const string Velocity_Fluid = "Velocity_Fluid";
        internal const string Velocity_Gas = "Velocity_Gas";
        internal const string Velocity_Liquid = "Velocity_Liquid";
        internal const string Velocity_Mixture = "Velocity_Mixture";
        internal const string Velocity_Ratio = "Velocity_Ratio";
        internal const string Volume = "Volume";
    }

    // Used in OperationResult.cs.
    internal static partial class OutputFileTypeConstants
    {
        internal const string BrPressBalInFile = "BrPressBalInFile";
        internal const string FlbrInFile = "FlbrInFile";
        internal const string InjgInFile = "InjgInFile";
        internal const string ProdInFile = "ProdInFile";
        internal const string SetupInFile = "SetupInFile";
    }

    // Used in ResultsHelper.VisualizationFiles.cs.
    internal static partial class ParameterName
    {
        internal const string DataSourceName = "DataSourceName";
        internal const string EspHeadFactor = "EspHeadFactor";
        internal const string EspSlippageFactor = "EspSlippageFactor";
        internal const string FlowAdjustmentFactor = "FlowAdjustmentFactor";
        internal const string MaxFlowRate2 = "MaxFlowRate2";
        internal const string MinFlowRate2 = "MinFlowRate2";
        internal const string ModelName = "ModelName";
        internal const string NumPoles = "NumPoles";
        internal const string NumStages = "NumStages";
    }

    // Used in ResultsHelper.VisualizationFiles.cs.
    internal static partial class PipesimPfmFiles
    {
        internal const string DisplayName = "DisplayName";
        internal const string PfmFilePattern = "PfmFilePattern";
        internal const string RequestType = "RequestType";
    }

    // Used in ResultsHelper.SystemResults.cs.
    internal static partial class ProdEquipClass
    {
        internal const string PIPE = "PIPE";
        internal const string TANK = "TANK";
        internal const string VALVE = "VALVE";
    }

    // Used in ResultMapping.ChokeVariables.cs.
    internal static partial class PropertyName
    {
        internal static partial class Choke
        {
            internal const string BeanSize = "BeanSize";
            internal const string BothPhasesFlowCoefficient = "BothPhasesFlowCoefficient";
            internal const string ConstraintType = "ConstraintType";
            internal const string Correlation = "Correlation";
            internal const string Critical = "Critical";
            internal const string CriticalAverageQuality = "CriticalAverageQuality";
            internal const string CriticalPressureRatio = "CriticalPressureRatio";
            internal const string DiameterRatio = "DiameterRatio";
            internal const string DischargeCoefficient = "DischargeCoefficient";
            internal const string DownstreamDensity = "DownstreamDensity";
            internal const string DownstreamHeatCapacityRatio = "DownstreamHeatCapacityRatio";
            internal const string DownstreamMachNumber = "DownstreamMachNumber";
            internal const string DownstreamPressure = "DownstreamPressure";
            internal const string DownstreamSonicVelocity = "DownstreamSonicVelocity";
            internal const string DownstreamVelocity = "DownstreamVelocity";
            internal const string FlowFactor = "FlowFactor";
            internal const string FlowRateRatioCritical = "FlowRateRatioCritical";
            internal const string FlowrateDerivativeOutletPressure = "FlowrateDerivativeOutletPressure";
            internal const string GLR = "GLR";
            internal const string GasExpansionFactor = "GasExpansionFactor";
            internal const string GasExpansionFactorCritical = "GasExpansionFactorCritical";
            internal const string GasPhaseFlowCoefficient = "GasPhaseFlowCoefficient";
            internal const string LiquidPhaseFlowCoefficient = "LiquidPhaseFlowCoefficient";
            internal const string LiquidRate = "LiquidRate";
            internal const string LiquidRateCritical = "LiquidRateCritical";
            internal const string MassRate = "MassRate";
            internal const string MassRateCritical = "MassRateCritical";
            internal const string MaxRatioCritical = "MaxRatioCritical";
            internal const string OilSG = "OilSG";
            internal const string Pressure = "Pressure";
            internal const string PressureDifference = "PressureDifference";
            internal const string PressureDifferenceCritical = "PressureDifferenceCritical";
            internal const string PressureInletDerivativeFlowrate = "PressureInletDerivativeFlowrate";
            internal const string PressureInletDerivativeOutletPressure = "PressureInletDerivativeOutletPressure";
            internal const string PressureOutletDerivativeFlowrate = "PressureOutletDerivativeFlowrate";
            internal const string PressureRatio = "PressureRatio";
            internal const string PressureRatioCritical = "PressureRatioCritical";
            internal const string Temperature = "Temperature";
            internal const string UpstreamDensity = "UpstreamDensity";
            internal const string UpstreamHeatCapacityRatio = "UpstreamHeatCapacityRatio";
            internal const string UpstreamMachNumber = "UpstreamMachNumber";
            internal const string UpstreamPipeID = "UpstreamPipeID";
            internal const string UpstreamPressure = "UpstreamPressure";
            internal const string UpstreamSonicVelocity = "UpstreamSonicVelocity";
            internal const string UpstreamVelocity = "UpstreamVelocity";
            internal const string VelocityRatioDownstreamCritical = "VelocityRatioDownstreamCritical";
            internal const string VelocityRatioUpstreamCritical = "VelocityRatioUpstreamCritical";
            internal const string WaterOilRatio = "WaterOilRatio";
            internal const string WaterSG = "WaterSG";
        }
    }

    // Used in ResultMapping.OptimizerAndSystemAnalysisVariables.cs.
    internal static partial class QuantityConstants
    {
        internal const string DeltaT = "DeltaT";
        internal const string EROSIONRATIO = "EROSIONRATIO";
        internal const string Elevation = "Elevation";
        internal const string Equipment = "Equipment";
        internal const string FlowRegimeNumberGL = "FlowRegimeNumberGL";
        internal const string FlowRegimeNumberOW = "FlowRegimeNumberOW";
        internal const string FluidVelocity = "FluidVelocity";
        internal const string LiquidHoldUpFraction = "LiquidHoldUpFraction";
        internal const string OverallEROSIONRatio = "OverallEROSIONRatio";
        internal const string Pressure = "Pressure";
        internal const string PressureDelta = "PressureDelta";
        internal const string STGORAtOutlet = "STGORAtOutlet";
        internal const string STGasAtOutlet = "STGasAtOutlet";
        internal const string STLiquidFlowRateatOutlet = "STLiquidFlowRateatOutlet";
        internal const string STOilatOutlet = "STOilatOutlet";
        internal const string STWaterAtOutlet = "STWaterAtOutlet";
        internal const string STWatercutAtOutlet = "STWatercutAtOutlet";
        internal const string SystemPressureLoss = "SystemPressureLoss";
        internal const string Temperature = "Temperature";
        internal const string TotalDistance = "TotalDistance";
        internal const string Type = "Type";
    }

    // Used in ResultsHelper.VisualizationFiles.cs, ResultsHelper.ProfileResults.cs.
    internal static partial class Resources
    {
        internal const string CreateProfileResultError = "CreateProfileResultError";
        internal const string ResultsHelper_RevertNameChange_Branch0 = "ResultsHelper_RevertNameChange_Branch0";
        internal const string ResultsHelper_RevertNameChange_Branch1 = "ResultsHelper_RevertNameChange_Branch1";
        internal const string ResultsHelper_RevertNameChange_DownholeOutletPressureUpstream = "ResultsHelper_RevertNameChange_DownholeOutletPressureUpstream";
        internal const string ResultsHelper_RevertNameChange_OutletPressureUpstream = "ResultsHelper_RevertNameChange_OutletPressureUpstream";
    }

    // Used in ResultsHelper.BranchMapsAndStoreOnWorkflow.cs.
    internal static partial class ResultConstant
    {
        internal const string INPUT_FILE_HEADER_CASE = "INPUT_FILE_HEADER_CASE";
        internal const string INPUT_FILE_HEADER_NWX = "INPUT_FILE_HEADER_NWX";
        internal const string INPUT_FILE_HEADER_PRO = "INPUT_FILE_HEADER_PRO";
        internal const string REEF3T_TEMPERATURE_TBL_FILE_DATA_ITEM_HEADER = "REEF3T_TEMPERATURE_TBL_FILE_DATA_ITEM_HEADER";
        internal const string REEF3T_TEMPERATURE_TBL_FILE_DATA_ITEM_NAME = "REEF3T_TEMPERATURE_TBL_FILE_DATA_ITEM_NAME";
        internal const string VFP_TABLE_FILE_DATAITEM_HEADER = "VFP_TABLE_FILE_DATAITEM_HEADER";
        internal const string VFP_TABLE_FILE_DATAITEM_NAME = "VFP_TABLE_FILE_DATAITEM_NAME";
        internal const string VFP_TABLE_FILE_DATAITEM_TYPE = "VFP_TABLE_FILE_DATAITEM_TYPE";
        internal const string VFP_TABLE_HEADER_INJECTION = "VFP_TABLE_HEADER_INJECTION";
        internal const string VFP_TABLE_HEADER_PRODUCTION = "VFP_TABLE_HEADER_PRODUCTION";
    }

    // Used in ResultMapping.PumpAndCompressorVariables.cs.
    internal static partial class ResultPaths
    {
        internal static partial class Compressor
        {
            internal const string CableVoltageDrop = "CableVoltageDrop";
            internal const string Curve = "Curve";
            internal const string DifferentialTemperatureAbbrev = "DifferentialTemperatureAbbrev";
            internal const string EquipmentTotalFlowRate = "EquipmentTotalFlowRate";
            internal const string FlowingLiquidFlowRateFromFlash = "FlowingLiquidFlowRateFromFlash";
            internal const string HeadAbbrev = "HeadAbbrev";
            internal const string InletPressureAbbrev = "InletPressureAbbrev";
            internal const string MotorCurrent = "MotorCurrent";
            internal const string MotorEfficiency = "MotorEfficiency";
            internal const string MotorLoad = "MotorLoad";
            internal const string MotorPowerFactor = "MotorPowerFactor";
            internal const string MotorVoltage = "MotorVoltage";
            internal const string OutletPressureAbbrev = "OutletPressureAbbrev";
            internal const string StagesAbbrev = "StagesAbbrev";
        }
        internal static partial class PCP
        {
            internal const string TorqueAbbrev = "TorqueAbbrev";
        }
        internal static partial class Pump
        {
            internal const string CurveAbbrev = "CurveAbbrev";
            internal const string DeltaHeadAbbrev = "DeltaHeadAbbrev";
            internal const string DeltaPressureAbbrev = "DeltaPressureAbbrev";
            internal const string EfficiencyAbbrev = "EfficiencyAbbrev";
            internal const string ElevationDeltaHeadAbbrev = "ElevationDeltaHeadAbbrev";
            internal const string ElevationPressureDifferenceAbbrev = "ElevationPressureDifferenceAbbrev";
            internal const string FlowRateBeyondCurveMaxRateAbbrev = "FlowRateBeyondCurveMaxRateAbbrev";
            internal const string FluidMeanDensityAbbrev = "FluidMeanDensityAbbrev";
            internal const string FrictionPressureDifferenceAbbrev = "FrictionPressureDifferenceAbbrev";
            internal const string HeadAbbrev = "HeadAbbrev";
            internal const string InletQAbbrev = "InletQAbbrev";
            internal const string Inlet_Q_SCFD_Abbrev = "Inlet_Q_SCFD_Abbrev";
            internal const string LimitedByAbbrev = "LimitedByAbbrev";
            internal const string OutletQAbbrev = "OutletQAbbrev";
            internal const string Outlet_Q_SCFD_Abbrev = "Outlet_Q_SCFD_Abbrev";
            internal const string PowerAbbrev = "PowerAbbrev";
            internal const string PressureReductionPerStageAbbrev = "PressureReductionPerStageAbbrev";
            internal const string RouteAbbrev = "RouteAbbrev";
            internal const string SpeedAbbrev = "SpeedAbbrev";
            internal const string StaticPressureDifferenceAbbrev = "StaticPressureDifferenceAbbrev";
            internal const string StonewallLimitExceededAbbrev = "StonewallLimitExceededAbbrev";
            internal const string SuctionInletGasVolumePercentAbbrev = "SuctionInletGasVolumePercentAbbrev";
            internal const string SuctionPressureDownstreamOfInletChokeAbbrev = "SuctionPressureDownstreamOfInletChokeAbbrev";
            internal const string SurfacePowerAbbrev = "SurfacePowerAbbrev";
            internal const string TotalDeltaHeadAbbrev = "TotalDeltaHeadAbbrev";
            internal const string TotalPressureDifferenceAbbrev = "TotalPressureDifferenceAbbrev";
            internal const string ViscosityCorrelationFactorForEfficiencyAbbrev = "ViscosityCorrelationFactorForEfficiencyAbbrev";
            internal const string ViscosityCorrelationFactorForFlowrateAbbrev = "ViscosityCorrelationFactorForFlowrateAbbrev";
            internal const string ViscosityCorrelationFactorForHeadAbbrev = "ViscosityCorrelationFactorForHeadAbbrev";
            internal const string ViscosityCorrelationFactorForPowerAbbrev = "ViscosityCorrelationFactorForPowerAbbrev";
        }
    }

    // Used in ResultsHelper.SystemResults.cs.
    internal static partial class ResultTypeNames
    {
        internal const string GAS_USER_RATE = "GAS_USER_RATE";
        internal const string GAS_USER_RATE_INT = "GAS_USER_RATE_INT";
        internal const string INLET_PRESSURE = "INLET_PRESSURE";
        internal const string LIQUID_USER_RATE = "LIQUID_USER_RATE";
        internal const string LIQUID_USER_RATE_INT = "LIQUID_USER_RATE_INT";
        internal const string MASS_USER_RATE = "MASS_USER_RATE";
        internal const string MASS_USER_RATE_INT = "MASS_USER_RATE_INT";
        internal const string OUTLET_PRESSURE = "OUTLET_PRESSURE";
        internal const string RESULTS = "RESULTS";
        internal const string RESULTS_LABEL = "RESULTS_LABEL";
    }

    // Used in ResultMapping.PnsVariables.cs.
    internal static partial class ResultVariableConstants
    {
        internal const string networkEquipmentTypeName = "networkEquipmentTypeName";
    }

    // Used in ResultTagCollection.cs.
    internal static partial class ResultsResourceStrings
    {
        internal const string UnsupportedType_RadixBugOrMajorVersionMismatch = "UnsupportedType_RadixBugOrMajorVersionMismatch";
    }

    // Used in ResultsHelper.CaseResults.cs.
    internal static partial class SimResourceStrings
    {
        internal const string ANALYSIS_RE_Pressure_Check_Before_Simulation_Available = "ANALYSIS_RE_Pressure_Check_Before_Simulation_Available";
        internal const string MultiPointBranch = "MultiPointBranch";
    }

    // Used in SpotReportResultHelper.cs.
    internal static partial class SimulationResultProperty
    {
        internal const string Distance = "Distance";
        internal const string LocationName = "LocationName";
    }

    // Used in ResultMapping.GasLiftDesignAndNodalSystemVariables.cs.
    internal static partial class SpecialUnitsConstant
    {
        internal const string GAS_FLOW_RATE_FORMAT = "GAS_FLOW_RATE_FORMAT";
        internal const string GAS_FLOW_RATE_SURFACE_FLOW = "GAS_FLOW_RATE_SURFACE_FLOW";
        internal const string LIQUID_FLOW_RATE_FORMAT = "LIQUID_FLOW_RATE_FORMAT";
        internal const string LIQUID_FLOW_RATE_SURFACE_FLOW = "LIQUID_FLOW_RATE_SURFACE_FLOW";
        internal const string MASS_FLOW_RATE = "MASS_FLOW_RATE";
        internal const string MASS_FLOW_RATE_FORMAT = "MASS_FLOW_RATE_FORMAT";
        internal const string NODE_PRESSURE = "NODE_PRESSURE";
        internal const string NO_UNIT = "NO_UNIT";
        internal const string OIL_FLOW_RATE_SURFACE_FLOW = "OIL_FLOW_RATE_SURFACE_FLOW";
        internal const string PRESSURE_FORMAT = "PRESSURE_FORMAT";
        internal const string PRESSURE_INT = "PRESSURE_INT";
        internal const string PRESSURE_POINT_ALIAS_SUFFIX = "PRESSURE_POINT_ALIAS_SUFFIX";
        internal const string PRESSURE_PRESSURE = "PRESSURE_PRESSURE";
        internal const string R0_TEMPERATURE = "R0_TEMPERATURE";
        internal const string R15_LIQUID_DENSITY = "R15_LIQUID_DENSITY";
        internal const string R20_DELTA_PRESSURE = "R20_DELTA_PRESSURE";
        internal const string STRING = "STRING";
    }

    // Used in ResultMapping.OptimizerAndSystemAnalysisVariables.cs.
    internal static partial class StringConstants
    {
        internal const string DoubleType = "DoubleType";
        internal const string IntType = "IntType";
        internal const string StringType = "StringType";
    }

    // Used in OperationResultStream.cs.
    internal static partial class Strings
    {
        internal const string TimeoutWaitingForStreamToBeUnlocked = "TimeoutWaitingForStreamToBeUnlocked";
    }

    // Used in ResultMapping.BranchAndNodalOperatingVariables.cs.
    internal static partial class ThermalResults
    {
        internal const string AsphalteneSubCooling = "AsphalteneSubCooling";
        internal const string CorrosionRate = "CorrosionRate";
        internal const string ErosionRate = "ErosionRate";
        internal const string HydrateSubCooling = "HydrateSubCooling";
        internal const string MaxErosionVelocity1 = "MaxErosionVelocity1";
        internal const string MaxErosionVelocityRatio1 = "MaxErosionVelocityRatio1";
        internal const string Stability = "Stability";
        internal const string Status = "Status";
        internal const string TotalVolume = "TotalVolume";
        internal const string WaxSubCooling = "WaxSubCooling";
    }

    // Used in ResultsHelper.ProfileResults.cs.
    internal static partial class TrajectoryMeasurementProperty
    {
        internal const string MD_MUD_TVD = "MD_MUD_TVD";
    }

    // Used in ResultMapping.ChokeVariables.cs.
    internal static partial class Unit
    {
        internal const string BeanSize = "BeanSize";
        internal const string DensityMass = "DensityMass";
        internal const string Diameter = "Diameter";
        internal const string Mass_Rate = "Mass_Rate";
        internal const string Pressure = "Pressure";
        internal const string PressureDifference = "PressureDifference";
        internal const string S_BAR = "S_BAR";
        internal const string S_Number = "S_Number";
        internal const string S_Temperature = "S_Temperature";
        internal const string Temperature = "Temperature";
        internal const string Velocity = "Velocity";
        internal const string Volume_Rate = "Volume_Rate";
    }

    // Used in ResultMapping.OptimizerAndSystemAnalysisVariables.cs.
    internal static partial class UnitConstants
    {
        internal const string Dimensionless = "Dimensionless";
        internal const string Distance = "Distance";
        internal const string Frequency = "Frequency";
        internal const string GOR = "GOR";
        internal const string HoldUpFraction = "HoldUpFraction";
        internal const string LiquidRate = "LiquidRate";
        internal const string None = "None";
        internal const string Power = "Power";
        internal const string Pressure = "Pressure";
        internal const string PressureDrop = "PressureDrop";
        internal const string RotationalSpeed = "RotationalSpeed";
        internal const string Speed = "Speed";
        internal const string Temperature = "Temperature";
        internal const string VolumeRate = "VolumeRate";
        internal const string WaterCut = "WaterCut";
    }

    // Used in ResultsHelper.ProfileResults.cs.
    internal static partial class VenEquipmentTypes
    {
        internal const string VALVE = "VALVE";
    }

    // Used in ResultMapping.CompletionVariables.cs.
    internal static partial class VertexRoles
    {
        internal const string Inflow = "Inflow";
    }

    // Used in OperationResult.cs; an output file result is the run's output files.
    internal static partial class ResultTypeConstants
    {
        internal const string NodeResultType = "NodeResultType";
        internal const string OutputFileResultType = ResultConstants.SimulationOutputFileResultType;
        internal const string ProfileResultType = "ProfileResultType";
    }

    // Used in SingleBranchResult.cs.
    internal static partial class ResultType
    {
        internal const string Node = "Node";
        internal const string Profile = "Profile";
        internal const string System = "System";
    }

    // Used in SingleBranchResult.Nodal.cs.
    internal static partial class WeflEquipmentDataResultConstants
    {
        internal const string CurvePointIndex = "CurvePointIndex";
        internal const string SystemConfigurationResultType = "SystemConfigurationResultType";
        internal const string SystemParametersResultType = "SystemParametersResultType";
    }

    // Used in SingleBranchResult.Nodal.cs.
    internal static partial class FlowpathDetailsResultConstants
    {
        internal const string ResultType = "ResultType";
    }

    // Used in Simulation.cs.
    internal static partial class PlaceHolder
    {
        internal const string KEY_CLEAR_REPORT_MOLES = "KEY_CLEAR_REPORT_MOLES";
        internal const string RESULT_TYPE_VALUE_SCALAR = "RESULT_TYPE_VALUE_SCALAR";
        internal const string RESULT_TYPE_VALUE_UNSTRUCTURED = "RESULT_TYPE_VALUE_UNSTRUCTURED";
    }
}
