// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    // Used in GLDiagnosticsOperationWriter.cs.
    internal static partial class ConstantStrings
    {
        internal const string BeginQuotes = "BeginQuotes";
        internal const string DUMMY_TEMPERATURE_TUNNING = "DUMMY_TEMPERATURE_TUNNING";
        internal const string EqualSymbol = "EqualSymbol";
        internal const string FLE_5_4_EFmt = "FLE_5_4_EFmt";
        internal const string FLE_7_EFmt = "FLE_7_EFmt";
        internal const string FLE_Fmt = "FLE_Fmt";
        internal const string GLDiagnosticsTestRckForm = "GLDiagnosticsTestRckForm";
        internal const string GL_DIAGNOSTICS_1PH_MAIN_CODE = "GL_DIAGNOSTICS_1PH_MAIN_CODE";
        internal const string GL_DIAGNOSTICS_1PH_MAIN_OPERATION_CODE = "GL_DIAGNOSTICS_1PH_MAIN_OPERATION_CODE";
        internal const string GL_DIAGNOSTICS_LOOKUP_KEY = "GL_DIAGNOSTICS_LOOKUP_KEY";
        internal const string GL_DIAGNOSTICS_VALVE_MAX_FLOW_RATE_PROPERTY = "GL_DIAGNOSTICS_VALVE_MAX_FLOW_RATE_PROPERTY";
        internal const string GlDiagnosticsValveFixedPressure = "GlDiagnosticsValveFixedPressure";
        internal const string GlDiagnosticsValveGasGravity = "GlDiagnosticsValveGasGravity";
        internal const string GlDiagnosticsValveTemperatureCorrection = "GlDiagnosticsValveTemperatureCorrection";
        internal const string KeywordSeparator = "KeywordSeparator";
        internal const string LineGasLiftDiagFixedGRKwd = "LineGasLiftDiagFixedGRKwd";
        internal const string LineTemperature = "LineTemperature";
        internal const string LocalMultiCaeLineForTypicalVariable = "LocalMultiCaeLineForTypicalVariable";
        internal const string MultipleCaseExtraInputsItemForm = "MultipleCaseExtraInputsItemForm";
        internal const string MultipleCaseExtraInputsLine = "MultipleCaseExtraInputsLine";
        internal const string NITROGEN_1 = "NITROGEN_1";
        internal const string NITROGEN_2 = "NITROGEN_2";
        internal const string NewLine = "NewLine";
        internal const string SensitivityDelimeterComma = "SensitivityDelimeterComma";
        internal const string SubCodeValueSeparator = "SubCodeValueSeparator";
        internal const string ThrottlingOff = "ThrottlingOff";
        internal const string ThrottlingOn = "ThrottlingOn";
        internal const string TrimLine4GLDiagnosticsForm = "TrimLine4GLDiagnosticsForm";
        internal const string TrimLineParameter = "TrimLineParameter";
        internal const string TrimLineParameterNameEqualsEng = "TrimLineParameterNameEqualsEng";
        internal const string Type1GLDiagnosticKeyword = "Type1GLDiagnosticKeyword";
        internal const string Type2GLDiagnosticKeyword = "Type2GLDiagnosticKeyword";
        internal const string Type3GLDiagnosticKeyword = "Type3GLDiagnosticKeyword";
    }

    // Used in QLModuleService.cs.
    internal static partial class ContextCategoryValues
    {
        internal const string Operation = "Operation";
    }

    // Used in GasliftDesignOperationService.cs.
    internal static partial class DataItemDic
    {
        internal const string Category_GLProfile = "Category_GLProfile";
        internal const string Category_IPOGLInputs = "Category_IPOGLInputs";
        internal const string Label_Depth = "Label_Depth";
        internal const string Label_Value = "Label_Value";
        internal const string Type_Gasliftvalve = "Type_Gasliftvalve";
    }

    // Used in GasliftDesignInputsIntoResults.cs.
    internal static partial class DataItemValueType
    {
        internal const string Number = "Number";
    }

    // Used in SimpleNetworkSimulationEngine.cs.
    internal static partial class EngineOptionKeywords
    {
        internal const string EFF_PBAL = "EFF_PBAL";
        internal const string GEOTHERMAL = "GEOTHERMAL";
    }


    // Used in OperationService.cs.
    internal static partial class FlowControlValveProperties
    {
        internal const string PropCv = "PropCv";
        internal const string PropDia = "PropDia";
        internal const string ValvDP = "ValvDP";
    }

    // Used in GasliftOperationExtension.cs.
    internal static partial class GasLiftOperationOutputs
    {
        internal const string GasLiftDumpOrInject_ActualUnloadingGasRate = "GasLiftDumpOrInject_ActualUnloadingGasRate";
        internal const string GasLiftDumpOrInject_ActualUnloadingLiquidRate = "GasLiftDumpOrInject_ActualUnloadingLiquidRate";
        internal const string GasLiftDumpOrInject_DesignedUnloadingGasRate = "GasLiftDumpOrInject_DesignedUnloadingGasRate";
        internal const string GasLiftDumpOrInject_ID = "GasLiftDumpOrInject_ID";
        internal const string GasLiftDumpOrInject_MD = "GasLiftDumpOrInject_MD";
        internal const string GasLiftDumpOrInject_Manufacturer = "GasLiftDumpOrInject_Manufacturer";
        internal const string GasLiftDumpOrInject_P = "GasLiftDumpOrInject_P";
        internal const string GasLiftDumpOrInject_PD = "GasLiftDumpOrInject_PD";
        internal const string GasLiftDumpOrInject_PI = "GasLiftDumpOrInject_PI";
        internal const string GasLiftDumpOrInject_POP = "GasLiftDumpOrInject_POP";
        internal const string GasLiftDumpOrInject_PPMax = "GasLiftDumpOrInject_PPMax";
        internal const string GasLiftDumpOrInject_PPMin = "GasLiftDumpOrInject_PPMin";
        internal const string GasLiftDumpOrInject_PSC = "GasLiftDumpOrInject_PSC";
        internal const string GasLiftDumpOrInject_PSO = "GasLiftDumpOrInject_PSO";
        internal const string GasLiftDumpOrInject_PSP = "GasLiftDumpOrInject_PSP";
        internal const string GasLiftDumpOrInject_PTRD = "GasLiftDumpOrInject_PTRD";
        internal const string GasLiftDumpOrInject_PTRO = "GasLiftDumpOrInject_PTRO";
        internal const string GasLiftDumpOrInject_PVCatSEAT = "GasLiftDumpOrInject_PVCatSEAT";
        internal const string GasLiftDumpOrInject_PVOatSEAT = "GasLiftDumpOrInject_PVOatSEAT";
        internal const string GasLiftDumpOrInject_Series = "GasLiftDumpOrInject_Series";
        internal const string GasLiftDumpOrInject_Status = "GasLiftDumpOrInject_Status";
        internal const string GasLiftDumpOrInject_TA = "GasLiftDumpOrInject_TA";
        internal const string GasLiftDumpOrInject_TI = "GasLiftDumpOrInject_TI";
        internal const string GasLiftDumpOrInject_TP = "GasLiftDumpOrInject_TP";
        internal const string GasLiftDumpOrInject_TPTRO = "GasLiftDumpOrInject_TPTRO";
        internal const string GasLiftDumpOrInject_TVD = "GasLiftDumpOrInject_TVD";
        internal const string GasLiftDumpOrInject_ValveSize = "GasLiftDumpOrInject_ValveSize";
        internal const string GasLiftDumpOrInject_ZValue = "GasLiftDumpOrInject_ZValue";
        internal const string GasLiftDumpOrInject_ZValuePPMax = "GasLiftDumpOrInject_ZValuePPMax";
    }

    // Used in GLDipOperationService.cs.
    internal static partial class GasliftOperationServiceConstants
    {
        internal static partial class DataItems
        {
            internal const string GasliftPerformance = "GasliftPerformance";
            internal const string Success = "Success";
            internal const string SuccessDisplayName = "SuccessDisplayName";
        }
        internal static partial class ResultCategories
        {
            internal const string OUTPUT_RESULTS = "OUTPUT_RESULTS";
            internal const string PROFILE_RESULTS = "PROFILE_RESULTS";
        }
        internal static partial class ResultNames
        {
            internal const string RESULT_NAME = "RESULT_NAME";
        }
    }

    // Used in CalibrationPlotGenerator.cs.
    internal static partial class KeyWords
    {
        internal const string End = "End";
        internal const string EndJob = "EndJob";
        internal const string JobFile = "JobFile";
        internal const string Model = "Model";
        internal const string PAMOptions = "PAMOptions";
        internal const string Solution = "Solution";
        internal const string SystemVariables = "SystemVariables";
    }

    // Used in DataComparisonKeywordsBuilder.cs.
    internal static partial class KeywordBuilder
    {
        internal const string NewLine = "NewLine";
    }

    // Used in DataMatchingOperationWriters.cs.
    internal static partial class KeywordFormatter
    {
        internal const string NewLine = "NewLine";
    }

    // Used in DataComparisonKeywordsBuilder.cs.
    internal static partial class Localization
    {
        internal static partial class LocalizationSimulation
        {
            internal const string KeywordsLineOutputUnitFactor = "KeywordsLineOutputUnitFactor";
        }
    }

    // Used in CalibrationPlotGenerator.cs.
    internal static partial class LocalizedStrings
    {
        internal const string NoModelLoaded = "NoModelLoaded";
        internal const string NoSourceNodesInRun = "NoSourceNodesInRun";
    }

    // Used in OperationService.cs.
    internal static partial class ModelConstants
    {
        internal const string FF_SingleThread_Simulation = "FF_SingleThread_Simulation";
        internal const string InputFileExtension = "InputFileExtension";
        internal const string SystemPerfomanceResultKey = "SystemPerfomanceResultKey";
        internal const string ValueEStringFormat = "ValueEStringFormat";
    }

    // Used in BlackOilMultiPointPvtFluidGenerator.cs.
    internal static partial class MultiPointPvtKeywords
    {
        internal const string kFvfTuningFactor = "kFvfTuningFactor";
        internal const string kGasViscTuningFactor = "kGasViscTuningFactor";
        internal const string kGasViscosityAtmoshpere = "kGasViscosityAtmoshpere";
        internal const string kGasZFactor = "kGasZFactor";
        internal const string kGasZTuningFactor = "kGasZTuningFactor";
        internal const string kGorTuningFactor = "kGorTuningFactor";
        internal const string kOilCompressibilitySaturated = "kOilCompressibilitySaturated";
        internal const string kOilCompressibilityUnsaturated = "kOilCompressibilityUnsaturated";
        internal const string kOilDensity = "kOilDensity";
        internal const string kOilFVFSaturated = "kOilFVFSaturated";
        internal const string kOilFVFUnsaturated = "kOilFVFUnsaturated";
        internal const string kOilViscDeadTuningFactor = "kOilViscDeadTuningFactor";
        internal const string kOilViscSaturated = "kOilViscSaturated";
        internal const string kOilViscUnsaturated = "kOilViscUnsaturated";
        internal const string kPressure = "kPressure";
        internal const string kSolutionGasOilRatio = "kSolutionGasOilRatio";
        internal const string kTemperature = "kTemperature";
    }

    // Used in GasliftOperationExtension.cs.
    internal static partial class OperationOutputs
    {
        internal const string Ambient_MD = "Ambient_MD";
        internal const string Ambient_T = "Ambient_T";
        internal const string DepthProfile = "DepthProfile";
        internal const string DesignMethodType = "DesignMethodType";
        internal const string GasInjKoD = "GasInjKoD";
        internal const string GasInjKoP = "GasInjKoP";
        internal const string GasInj_DIT = "GasInj_DIT";
        internal const string GasInj_MD = "GasInj_MD";
        internal const string GasInj_P = "GasInj_P";
        internal const string GasInj_T = "GasInj_T";
        internal const string GasRate = "GasRate";
        internal const string Gradient = "Gradient";
        internal const string GradientD = "GradientD";
        internal const string GradientP = "GradientP";
        internal const string GradientPD = "GradientPD";
        internal const string GradientPP = "GradientPP";
        internal const string GradientPPMax = "GradientPPMax";
        internal const string InjectionGasPressure = "InjectionGasPressure";
        internal const string LiquidRate = "LiquidRate";
        internal const string PressureProfile = "PressureProfile";
        internal const string Production_MD = "Production_MD";
        internal const string Production_T = "Production_T";
        internal const string ReservoirPressure = "ReservoirPressure";
        internal const string StaticLiquidLevel = "StaticLiquidLevel";
        internal const string StaticPressureAtReference = "StaticPressureAtReference";
        internal const string StaticTVDAtReference = "StaticTVDAtReference";
    }

    // Used in OperationService.cs.
    internal static partial class OptionCardConstants
    {
        internal const string geoOption = "geoOption";
    }

    // Used in ESPDesignOperationService.cs, FieldManagerUtilPlotTrajectory.cs.
    internal static partial class Resources
    {
        internal const string MD = "MD";
        internal const string NoValidCallbackSubscriptionFound = "NoValidCallbackSubscriptionFound";
        internal const string TVD = "TVD";
        internal const string TVDMD_DISPLAY_FORMAT = "TVDMD_DISPLAY_FORMAT";
    }

    // Used in GasliftDesignInputsIntoResults.cs.
    internal static partial class ResultUnitDom
    {
        internal const string _EMPTYUNITS = "_EMPTYUNITS";
    }

    // Used in FieldManagerUtilPlotTrajectory.cs.
    internal static partial class SITypes
    {
        internal const string Length = "Length";
    }

    // Used in SimpleNetworkSimulationEngine.cs.
    internal static partial class Section
    {
        internal const string System1d = "System1d";
        internal const string System2d = "System2d";
    }

    // Used in GasliftOperationExtension.cs.
    internal static partial class SimulationUnits
    {
        internal const string Dimensionless = "Dimensionless";
        internal const string GasRateStd = "GasRateStd";
        internal const string LiquidRateStd = "LiquidRateStd";
        internal const string Pressure = "Pressure";
        internal const string ValveTempStd = "ValveTempStd";
    }

    // Used in NodalAnalysisWriter.cs.
    internal static partial class StandardDomainStrings
    {
        internal const string NodalAnalysisValidationSuccess = "NodalAnalysisValidationSuccess";
        internal const string NodalAnalysisWriterErrorMessageProducerNotSet = "NodalAnalysisWriterErrorMessageProducerNotSet";
        internal const string NodalAnalysisWriterErrorMessageSuppressedPressureNotSet = "NodalAnalysisWriterErrorMessageSuppressedPressureNotSet";
        internal const string OP_Operation_Start = "OP_Operation_Start";
        internal const string icw_OP_WriterErrorMessageMPNotSet = "icw_OP_WriterErrorMessageMPNotSet";
    }

    // Used in BlackOilMultiPointPvtFluidGenerator.cs.
    internal static partial class StandardDomainUnits
    {
        internal const string Temperature_C = "Temperature_C";
        internal const string Viscosity_cp = "Viscosity_cp";
    }

    // Used in BlackOilMultiPointPvtFluidGenerator.cs, GLDiagnosticsOperationWriter.cs.
    internal static partial class Strings
    {
        internal const string Error_UnspecifiedThrottlingOption = "Error_UnspecifiedThrottlingOption";
        internal const string Res_BlackOil_Write_SetDeadOilViscCoeff_Message = "Res_BlackOil_Write_SetDeadOilViscCoeff_Message";
        internal const string Res_BlackOil_Write_SetDeadOilViscCoeff_Message2 = "Res_BlackOil_Write_SetDeadOilViscCoeff_Message2";
        internal const string Res_BlackOil_Write_UserTable_PVT_CalibrationData_Conflict = "Res_BlackOil_Write_UserTable_PVT_CalibrationData_Conflict";
    }

    // Used in WellCalibrationOperationService.cs.
    internal static partial class TaskExecutionExtensions
    {
        internal const string SIMULATION_TASK = "SIMULATION_TASK";
    }

    // Used in WellOptimizerOptionsHelper.cs.
    internal static partial class UnitMeasurementNames
    {
        internal const string GasLiftGradient = "GasLiftGradient";
        internal const string HydraulicPower = "HydraulicPower";
        internal const string Pressure = "Pressure";
        internal const string VolumetricFlowrateStandard = "VolumetricFlowrateStandard";
    }

    // Used in GasliftDesignInputsIntoResults.cs.
    internal static partial class UnitNames
    {
        internal const string UNITNAME__DIMENSIONLESS = "UNITNAME__DIMENSIONLESS";
        internal const string UNITNAME__GAS_RATE = "UNITNAME__GAS_RATE";
        internal const string UNITNAME__GOR = "UNITNAME__GOR";
        internal const string UNITNAME__LENGTH = "UNITNAME__LENGTH";
        internal const string UNITNAME__PERCENTAGE = "UNITNAME__PERCENTAGE";
        internal const string UNITNAME__PRESSURE = "UNITNAME__PRESSURE";
        internal const string UNITNAME__PRESSURE_DELTA = "UNITNAME__PRESSURE_DELTA";
        internal const string UNITNAME__PRESSURE_GRAD = "UNITNAME__PRESSURE_GRAD";
        internal const string UNITNAME__PROD_RATE = "UNITNAME__PROD_RATE";
        internal const string UNITNAME__RELATIVE_LENGTH = "UNITNAME__RELATIVE_LENGTH";
        internal const string UNITNAME__SIZE_DRIFT_DIAM = "UNITNAME__SIZE_DRIFT_DIAM";
        internal const string UNITNAME__TEMPERATURE = "UNITNAME__TEMPERATURE";
    }

    // Used in QLModuleService.cs.
    internal static partial class WellPerformanceProfileConstants
    {
        internal const string GasInj = "GasInj";
        internal const string IPDepth = "IPDepth";
        internal const string LiqRate = "LiqRate";
    }

}
