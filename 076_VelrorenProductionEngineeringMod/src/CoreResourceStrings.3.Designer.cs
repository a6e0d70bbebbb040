namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string ESP_DeltaP_SN {
            get {
                return ResourceManager.GetString("ESP_DeltaP_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Efficiency {
            get {
                return ResourceManager.GetString("ESP_Efficiency", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Efficiency_SN {
            get {
                return ResourceManager.GetString("ESP_Efficiency_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Head {
            get {
                return ResourceManager.GetString("ESP_Head", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Head_SN {
            get {
                return ResourceManager.GetString("ESP_Head_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Number_of_Stages {
            get {
                return ResourceManager.GetString("ESP_Number_of_Stages", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Number_of_Stages_SN {
            get {
                return ResourceManager.GetString("ESP_Number_of_Stages_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Power {
            get {
                return ResourceManager.GetString("ESP_Power", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Power_SN {
            get {
                return ResourceManager.GetString("ESP_Power_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Speed {
            get {
                return ResourceManager.GetString("ESP_Speed", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Speed_SN {
            get {
                return ResourceManager.GetString("ESP_Speed_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Volume__Gas_at_pump_inlet {
            get {
                return ResourceManager.GetString("ESP_Volume__Gas_at_pump_inlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_Volume__Gas_at_pump_inlet_SN {
            get {
                return ResourceManager.GetString("ESP_Volume__Gas_at_pump_inlet_SN", uhp59whgk_4xvh5);
            }
        }
        
        public static string Export_NoWellStreamOutlet {
            get {
                return ResourceManager.GetString("Export_NoWellStreamOutlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string Export_NoWriteAccess {
            get {
                return ResourceManager.GetString("Export_NoWriteAccess", uhp59whgk_4xvh5);
            }
        }
        
        public static string Export_UnableToFindModel {
            get {
                return ResourceManager.GetString("Export_UnableToFindModel", uhp59whgk_4xvh5);
            }
        }
        
        public static string Export_UnableToFindNodes {
            get {
                return ResourceManager.GetString("Export_UnableToFindNodes", uhp59whgk_4xvh5);
            }
        }
        
        public static string Export_UnableToFindWell {
            get {
                return ResourceManager.GetString("Export_UnableToFindWell", uhp59whgk_4xvh5);
            }
        }
        
        public static string Export_UnableToFindWorkspace {
            get {
                return ResourceManager.GetString("Export_UnableToFindWorkspace", uhp59whgk_4xvh5);
            }
        }
        
        public static string ExportAmbientTemperatureVelocity_Warning1 {
            get {
                return ResourceManager.GetString("ExportAmbientTemperatureVelocity_Warning1", uhp59whgk_4xvh5);
            }
        }
        
        public static string ExportAmbientTemperatureVelocity_Warning2 {
            get {
                return ResourceManager.GetString("ExportAmbientTemperatureVelocity_Warning2", uhp59whgk_4xvh5);
            }
        }
        
        public static string ExportAmbientTemperatureVelocity_Warning3 {
            get {
                return ResourceManager.GetString("ExportAmbientTemperatureVelocity_Warning3", uhp59whgk_4xvh5);
            }
        }
        
        public static string ExportToGfaFailed {
            get {
                return ResourceManager.GetString("ExportToGfaFailed", uhp59whgk_4xvh5);
            }
        }
        
        public static string FcvNeedsCompletion {
            get {
                return ResourceManager.GetString("FcvNeedsCompletion", uhp59whgk_4xvh5);
            }
        }
        
        public static string FcvNeedsFlowToCompletion {
            get {
                return ResourceManager.GetString("FcvNeedsFlowToCompletion", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlashExceptionMessage {
            get {
                return ResourceManager.GetString("FlashExceptionMessage", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlashOperation_Error {
            get {
                return ResourceManager.GetString("FlashOperation_Error", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlashOperation_NotPerformed {
            get {
                return ResourceManager.GetString("FlashOperation_NotPerformed", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlashPackageSetupFailure {
            get {
                return ResourceManager.GetString("FlashPackageSetupFailure", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlashPVTToolboxErrorMessage {
            get {
                return ResourceManager.GetString("FlashPVTToolboxErrorMessage", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowCorrelation {
            get {
                return ResourceManager.GetString("FlowCorrelation", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowCorrelationNotSupported {
            get {
                return ResourceManager.GetString("FlowCorrelationNotSupported", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowFactor {
            get {
                return ResourceManager.GetString("FlowFactor", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowingBHT {
            get {
                return ResourceManager.GetString("FlowingBHT", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowingGasHoldup {
            get {
                return ResourceManager.GetString("FlowingGasHoldup", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowingGasVolumeFlowRate {
            get {
                return ResourceManager.GetString("FlowingGasVolumeFlowRate", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowingLiquidVolumeFlowRate {
            get {
                return ResourceManager.GetString("FlowingLiquidVolumeFlowRate", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowingWaterCut {
            get {
                return ResourceManager.GetString("FlowingWaterCut", uhp59whgk_4xvh5);
            }
        }
        
        public static string Flowline_DepthAtStartNotDefined {
            get {
                return ResourceManager.GetString("Flowline_DepthAtStartNotDefined", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowpathNotFound {
            get {
                return ResourceManager.GetString("FlowpathNotFound", uhp59whgk_4xvh5);
            }
        }
        
        public static string Flowrate {
            get {
                return ResourceManager.GetString("Flowrate", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowRateBeyondCurveMaxRate {
            get {
                return ResourceManager.GetString("FlowRateBeyondCurveMaxRate", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowrateDerivativeOfOutletPressure {
            get {
                return ResourceManager.GetString("FlowrateDerivativeOfOutletPressure", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowRateRatioCritical {
            get {
                return ResourceManager.GetString("FlowRateRatioCritical", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowRegimeNumber_OW {
            get {
                return ResourceManager.GetString("FlowRegimeNumber_OW", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowRegimes_GL {
            get {
                return ResourceManager.GetString("FlowRegimes_GL", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowRegimes_OW {
            get {
                return ResourceManager.GetString("FlowRegimes_OW", uhp59whgk_4xvh5);
            }
        }
        
        public static string FlowRegimeUndefined {
            get {
                return ResourceManager.GetString("FlowRegimeUndefined", uhp59whgk_4xvh5);
            }
        }
        
        public static string FluidMeanDensity {
            get {
                return ResourceManager.GetString("FluidMeanDensity", uhp59whgk_4xvh5);
            }
        }
        
        public static string FluidRatios {
            get {
                return ResourceManager.GetString("FluidRatios", uhp59whgk_4xvh5);
            }
        }
        
        public static string FluidTuning_ErrorOccurred {
            get {
                return ResourceManager.GetString("FluidTuning_ErrorOccurred", uhp59whgk_4xvh5);
            }
        }
        
        public static string FluidTypeNotSupported {
            get {
                return ResourceManager.GetString("FluidTypeNotSupported", uhp59whgk_4xvh5);
            }
        }
        
        public static string FluidVelocity {
            get {
                return ResourceManager.GetString("FluidVelocity", uhp59whgk_4xvh5);
            }
        }
        
        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", uhp59whgk_4xvh5);
            }
        }
        
        public static string FrictionPressureDifference {
            get {
                return ResourceManager.GetString("FrictionPressureDifference", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasExpansionFactor {
            get {
                return ResourceManager.GetString("GasExpansionFactor", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasExpansionFactorCritical {
            get {
                return ResourceManager.GetString("GasExpansionFactorCritical", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasFlowrate {
            get {
                return ResourceManager.GetString("GasFlowrate", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasliftDataSensitivityLabel {
            get {
                return ResourceManager.GetString("GasliftDataSensitivityLabel", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasliftFluidSupport {
            get {
                return ResourceManager.GetString("GasliftFluidSupport", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasliftGravityPortSupport {
            get {
                return ResourceManager.GetString("GasliftGravityPortSupport", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasliftGravityValveSupport {
            get {
                return ResourceManager.GetString("GasliftGravityValveSupport", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasLiftInjection {
            get {
                return ResourceManager.GetString("GasLiftInjection", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasLiftInjection_OptionalData {
            get {
                return ResourceManager.GetString("GasLiftInjection_OptionalData", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasLiftInjection_Parameters {
            get {
                return ResourceManager.GetString("GasLiftInjection_Parameters", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasPhaseFlowCoefficient {
            get {
                return ResourceManager.GetString("GasPhaseFlowCoefficient", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasVelocity {
            get {
                return ResourceManager.GetString("GasVelocity", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasVolumeFraction {
            get {
                return ResourceManager.GetString("GasVolumeFraction", uhp59whgk_4xvh5);
            }
        }
        
        public static string GasVolumeFractionAtPumpInlet {
            get {
                return ResourceManager.GetString("GasVolumeFractionAtPumpInlet", uhp59whgk_4xvh5);
            }
        }
        
        public static string GLR {
            get {
                return ResourceManager.GetString("GLR", uhp59whgk_4xvh5);
            }
        }
        
        public static string GLV_SystemPerformance_Warning {
            get {
                return ResourceManager.GetString("GLV_SystemPerformance_Warning", uhp59whgk_4xvh5);
            }
        }
        
        public static string H2SContaminants {
            get {
                return ResourceManager.GetString("H2SContaminants", uhp59whgk_4xvh5);
            }
        }
        
        public static string Handle {
            get {
                return ResourceManager.GetString("Handle", uhp59whgk_4xvh5);
            }
        }
        
        public static string Head {
            get {
                return ResourceManager.GetString("Head", uhp59whgk_4xvh5);
            }
        }
        
        public static string Header_FlowCorrelations {
            get {
                return ResourceManager.GetString("Header_FlowCorrelations", uhp59whgk_4xvh5);
            }
        }
        
        public static string Header_FlowlineSurveyData {
            get {
                return ResourceManager.GetString("Header_FlowlineSurveyData", uhp59whgk_4xvh5);
            }
        }
        
        public static string Header_HorizontalFlowMultiPhase {
            get {
                return ResourceManager.GetString("Header_HorizontalFlowMultiPhase", uhp59whgk_4xvh5);
            }
        }
        
        public static string Header_RegressionParameter {
            get {
                return ResourceManager.GetString("Header_RegressionParameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Header_VerticalFlowMultiPhase {
            get {
                return ResourceManager.GetString("Header_VerticalFlowMultiPhase", uhp59whgk_4xvh5);
            }
        }
        
        public static string Header_WellSurveyData {
            get {
                return ResourceManager.GetString("Header_WellSurveyData", uhp59whgk_4xvh5);
            }
        }
        
        public static string HeavyOilPlusGasTemplate {
            get {
                return ResourceManager.GetString("HeavyOilPlusGasTemplate", uhp59whgk_4xvh5);
            }
        }
        
        public static string HeelDrawdown {
            get {
                return ResourceManager.GetString("HeelDrawdown", uhp59whgk_4xvh5);
            }
        }
        
        public static string HeepFluidHandle {
            get {
                return ResourceManager.GetString("HeepFluidHandle", uhp59whgk_4xvh5);
            }
        }
        
        public static string Horizontal_flow_correlation {
            get {
                return ResourceManager.GetString("Horizontal_flow_correlation", uhp59whgk_4xvh5);
            }
        }
        
        public static string HorizontalFrictionFactor {
            get {
                return ResourceManager.GetString("HorizontalFrictionFactor", uhp59whgk_4xvh5);
            }
        }
        
        public static string HorizontalHoldupFactor {
            get {
                return ResourceManager.GetString("HorizontalHoldupFactor", uhp59whgk_4xvh5);
            }
        }
        
        public static string HTNotFound {
            get {
                return ResourceManager.GetString("HTNotFound", uhp59whgk_4xvh5);
            }
        }
        
        public static string HydrateSubCoolMax {
            get {
                return ResourceManager.GetString("HydrateSubCoolMax", uhp59whgk_4xvh5);
            }
        }
        
        public static string HydraulicFracHalfLength {
            get {
                return ResourceManager.GetString("HydraulicFracHalfLength", uhp59whgk_4xvh5);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", uhp59whgk_4xvh5);
            }
        }
        
        public static string Import_Adder {
            get {
                return ResourceManager.GetString("Import_Adder", uhp59whgk_4xvh5);
            }
        }
        
        public static string Import_DuplicateDepth {
            get {
                return ResourceManager.GetString("Import_DuplicateDepth", uhp59whgk_4xvh5);
            }
        }
    }
}
