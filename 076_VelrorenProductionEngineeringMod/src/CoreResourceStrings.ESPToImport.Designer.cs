namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string ESP_DeltaP_SN {
            get {
                return ResourceManager.GetString("ESP_DeltaP_SN", resourceCulture);
            }
        }
        
        public static string ESP_Efficiency {
            get {
                return ResourceManager.GetString("ESP_Efficiency", resourceCulture);
            }
        }
        
        public static string ESP_Efficiency_SN {
            get {
                return ResourceManager.GetString("ESP_Efficiency_SN", resourceCulture);
            }
        }
        
        public static string ESP_Head {
            get {
                return ResourceManager.GetString("ESP_Head", resourceCulture);
            }
        }
        
        public static string ESP_Head_SN {
            get {
                return ResourceManager.GetString("ESP_Head_SN", resourceCulture);
            }
        }
        
        public static string ESP_Number_of_Stages {
            get {
                return ResourceManager.GetString("ESP_Number_of_Stages", resourceCulture);
            }
        }
        
        public static string ESP_Number_of_Stages_SN {
            get {
                return ResourceManager.GetString("ESP_Number_of_Stages_SN", resourceCulture);
            }
        }
        
        public static string ESP_Power {
            get {
                return ResourceManager.GetString("ESP_Power", resourceCulture);
            }
        }
        
        public static string ESP_Power_SN {
            get {
                return ResourceManager.GetString("ESP_Power_SN", resourceCulture);
            }
        }
        
        public static string ESP_Speed {
            get {
                return ResourceManager.GetString("ESP_Speed", resourceCulture);
            }
        }
        
        public static string ESP_Speed_SN {
            get {
                return ResourceManager.GetString("ESP_Speed_SN", resourceCulture);
            }
        }
        
        public static string ESP_Volume__Gas_at_pump_inlet {
            get {
                return ResourceManager.GetString("ESP_Volume__Gas_at_pump_inlet", resourceCulture);
            }
        }
        
        public static string ESP_Volume__Gas_at_pump_inlet_SN {
            get {
                return ResourceManager.GetString("ESP_Volume__Gas_at_pump_inlet_SN", resourceCulture);
            }
        }
        
        public static string Export_NoWellStreamOutlet {
            get {
                return ResourceManager.GetString("Export_NoWellStreamOutlet", resourceCulture);
            }
        }
        
        public static string Export_NoWriteAccess {
            get {
                return ResourceManager.GetString("Export_NoWriteAccess", resourceCulture);
            }
        }
        
        public static string Export_UnableToFindModel {
            get {
                return ResourceManager.GetString("Export_UnableToFindModel", resourceCulture);
            }
        }
        
        public static string Export_UnableToFindNodes {
            get {
                return ResourceManager.GetString("Export_UnableToFindNodes", resourceCulture);
            }
        }
        
        public static string Export_UnableToFindWell {
            get {
                return ResourceManager.GetString("Export_UnableToFindWell", resourceCulture);
            }
        }
        
        public static string Export_UnableToFindWorkspace {
            get {
                return ResourceManager.GetString("Export_UnableToFindWorkspace", resourceCulture);
            }
        }
        
        public static string ExportAmbientTemperatureVelocity_Warning1 {
            get {
                return ResourceManager.GetString("ExportAmbientTemperatureVelocity_Warning1", resourceCulture);
            }
        }
        
        public static string ExportAmbientTemperatureVelocity_Warning2 {
            get {
                return ResourceManager.GetString("ExportAmbientTemperatureVelocity_Warning2", resourceCulture);
            }
        }
        
        public static string ExportAmbientTemperatureVelocity_Warning3 {
            get {
                return ResourceManager.GetString("ExportAmbientTemperatureVelocity_Warning3", resourceCulture);
            }
        }
        
        public static string ExportToGfaFailed {
            get {
                return ResourceManager.GetString("ExportToGfaFailed", resourceCulture);
            }
        }
        
        public static string FcvNeedsCompletion {
            get {
                return ResourceManager.GetString("FcvNeedsCompletion", resourceCulture);
            }
        }
        
        public static string FcvNeedsFlowToCompletion {
            get {
                return ResourceManager.GetString("FcvNeedsFlowToCompletion", resourceCulture);
            }
        }
        
        public static string FlashExceptionMessage {
            get {
                return ResourceManager.GetString("FlashExceptionMessage", resourceCulture);
            }
        }
        
        public static string FlashOperation_Error {
            get {
                return ResourceManager.GetString("FlashOperation_Error", resourceCulture);
            }
        }
        
        public static string FlashOperation_NotPerformed {
            get {
                return ResourceManager.GetString("FlashOperation_NotPerformed", resourceCulture);
            }
        }
        
        public static string FlashPackageSetupFailure {
            get {
                return ResourceManager.GetString("FlashPackageSetupFailure", resourceCulture);
            }
        }
        
        public static string FlashPVTToolboxErrorMessage {
            get {
                return ResourceManager.GetString("FlashPVTToolboxErrorMessage", resourceCulture);
            }
        }
        
        public static string FlowCorrelation {
            get {
                return ResourceManager.GetString("FlowCorrelation", resourceCulture);
            }
        }
        
        public static string FlowCorrelationNotSupported {
            get {
                return ResourceManager.GetString("FlowCorrelationNotSupported", resourceCulture);
            }
        }
        
        public static string FlowFactor {
            get {
                return ResourceManager.GetString("FlowFactor", resourceCulture);
            }
        }
        
        public static string FlowingBHT {
            get {
                return ResourceManager.GetString("FlowingBHT", resourceCulture);
            }
        }
        
        public static string FlowingGasHoldup {
            get {
                return ResourceManager.GetString("FlowingGasHoldup", resourceCulture);
            }
        }
        
        public static string FlowingGasVolumeFlowRate {
            get {
                return ResourceManager.GetString("FlowingGasVolumeFlowRate", resourceCulture);
            }
        }
        
        public static string FlowingLiquidVolumeFlowRate {
            get {
                return ResourceManager.GetString("FlowingLiquidVolumeFlowRate", resourceCulture);
            }
        }
        
        public static string FlowingWaterCut {
            get {
                return ResourceManager.GetString("FlowingWaterCut", resourceCulture);
            }
        }
        
        public static string Flowline_DepthAtStartNotDefined {
            get {
                return ResourceManager.GetString("Flowline_DepthAtStartNotDefined", resourceCulture);
            }
        }
        
        public static string FlowpathNotFound {
            get {
                return ResourceManager.GetString("FlowpathNotFound", resourceCulture);
            }
        }
        
        public static string Flowrate {
            get {
                return ResourceManager.GetString("Flowrate", resourceCulture);
            }
        }
        
        public static string FlowRateBeyondCurveMaxRate {
            get {
                return ResourceManager.GetString("FlowRateBeyondCurveMaxRate", resourceCulture);
            }
        }
        
        public static string FlowrateDerivativeOfOutletPressure {
            get {
                return ResourceManager.GetString("FlowrateDerivativeOfOutletPressure", resourceCulture);
            }
        }
        
        public static string FlowRateRatioCritical {
            get {
                return ResourceManager.GetString("FlowRateRatioCritical", resourceCulture);
            }
        }
        
        public static string FlowRegimeNumber_OW {
            get {
                return ResourceManager.GetString("FlowRegimeNumber_OW", resourceCulture);
            }
        }
        
        public static string FlowRegimes_GL {
            get {
                return ResourceManager.GetString("FlowRegimes_GL", resourceCulture);
            }
        }
        
        public static string FlowRegimes_OW {
            get {
                return ResourceManager.GetString("FlowRegimes_OW", resourceCulture);
            }
        }
        
        public static string FlowRegimeUndefined {
            get {
                return ResourceManager.GetString("FlowRegimeUndefined", resourceCulture);
            }
        }
        
        public static string FluidMeanDensity {
            get {
                return ResourceManager.GetString("FluidMeanDensity", resourceCulture);
            }
        }
        
        public static string FluidRatios {
            get {
                return ResourceManager.GetString("FluidRatios", resourceCulture);
            }
        }
        
        public static string FluidTuning_ErrorOccurred {
            get {
                return ResourceManager.GetString("FluidTuning_ErrorOccurred", resourceCulture);
            }
        }
        
        public static string FluidTypeNotSupported {
            get {
                return ResourceManager.GetString("FluidTypeNotSupported", resourceCulture);
            }
        }
        
        public static string FluidVelocity {
            get {
                return ResourceManager.GetString("FluidVelocity", resourceCulture);
            }
        }
        
        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        public static string FrictionPressureDifference {
            get {
                return ResourceManager.GetString("FrictionPressureDifference", resourceCulture);
            }
        }
        
        public static string GasExpansionFactor {
            get {
                return ResourceManager.GetString("GasExpansionFactor", resourceCulture);
            }
        }
        
        public static string GasExpansionFactorCritical {
            get {
                return ResourceManager.GetString("GasExpansionFactorCritical", resourceCulture);
            }
        }
        
        public static string GasFlowrate {
            get {
                return ResourceManager.GetString("GasFlowrate", resourceCulture);
            }
        }
        
        public static string GasliftDataSensitivityLabel {
            get {
                return ResourceManager.GetString("GasliftDataSensitivityLabel", resourceCulture);
            }
        }
        
        public static string GasliftFluidSupport {
            get {
                return ResourceManager.GetString("GasliftFluidSupport", resourceCulture);
            }
        }
        
        public static string GasliftGravityPortSupport {
            get {
                return ResourceManager.GetString("GasliftGravityPortSupport", resourceCulture);
            }
        }
        
        public static string GasliftGravityValveSupport {
            get {
                return ResourceManager.GetString("GasliftGravityValveSupport", resourceCulture);
            }
        }
        
        public static string GasLiftInjection {
            get {
                return ResourceManager.GetString("GasLiftInjection", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_OptionalData {
            get {
                return ResourceManager.GetString("GasLiftInjection_OptionalData", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_Parameters {
            get {
                return ResourceManager.GetString("GasLiftInjection_Parameters", resourceCulture);
            }
        }
        
        public static string GasPhaseFlowCoefficient {
            get {
                return ResourceManager.GetString("GasPhaseFlowCoefficient", resourceCulture);
            }
        }
        
        public static string GasVelocity {
            get {
                return ResourceManager.GetString("GasVelocity", resourceCulture);
            }
        }
        
        public static string GasVolumeFraction {
            get {
                return ResourceManager.GetString("GasVolumeFraction", resourceCulture);
            }
        }
        
        public static string GasVolumeFractionAtPumpInlet {
            get {
                return ResourceManager.GetString("GasVolumeFractionAtPumpInlet", resourceCulture);
            }
        }
        
        public static string GLR {
            get {
                return ResourceManager.GetString("GLR", resourceCulture);
            }
        }
        
        public static string GLV_SystemPerformance_Warning {
            get {
                return ResourceManager.GetString("GLV_SystemPerformance_Warning", resourceCulture);
            }
        }
        
        public static string H2SContaminants {
            get {
                return ResourceManager.GetString("H2SContaminants", resourceCulture);
            }
        }
        
        public static string Handle {
            get {
                return ResourceManager.GetString("Handle", resourceCulture);
            }
        }
        
        public static string Head {
            get {
                return ResourceManager.GetString("Head", resourceCulture);
            }
        }
        
        public static string Header_FlowCorrelations {
            get {
                return ResourceManager.GetString("Header_FlowCorrelations", resourceCulture);
            }
        }
        
        public static string Header_FlowlineSurveyData {
            get {
                return ResourceManager.GetString("Header_FlowlineSurveyData", resourceCulture);
            }
        }
        
        public static string Header_HorizontalFlowMultiPhase {
            get {
                return ResourceManager.GetString("Header_HorizontalFlowMultiPhase", resourceCulture);
            }
        }
        
        public static string Header_RegressionParameter {
            get {
                return ResourceManager.GetString("Header_RegressionParameter", resourceCulture);
            }
        }
        
        public static string Header_VerticalFlowMultiPhase {
            get {
                return ResourceManager.GetString("Header_VerticalFlowMultiPhase", resourceCulture);
            }
        }
        
        public static string Header_WellSurveyData {
            get {
                return ResourceManager.GetString("Header_WellSurveyData", resourceCulture);
            }
        }
        
        public static string HeavyOilPlusGasTemplate {
            get {
                return ResourceManager.GetString("HeavyOilPlusGasTemplate", resourceCulture);
            }
        }
        
        public static string HeelDrawdown {
            get {
                return ResourceManager.GetString("HeelDrawdown", resourceCulture);
            }
        }
        
        public static string HeepFluidHandle {
            get {
                return ResourceManager.GetString("HeepFluidHandle", resourceCulture);
            }
        }
        
        public static string Horizontal_flow_correlation {
            get {
                return ResourceManager.GetString("Horizontal_flow_correlation", resourceCulture);
            }
        }
        
        public static string HorizontalFrictionFactor {
            get {
                return ResourceManager.GetString("HorizontalFrictionFactor", resourceCulture);
            }
        }
        
        public static string HorizontalHoldupFactor {
            get {
                return ResourceManager.GetString("HorizontalHoldupFactor", resourceCulture);
            }
        }
        
        public static string HTNotFound {
            get {
                return ResourceManager.GetString("HTNotFound", resourceCulture);
            }
        }
        
        public static string HydrateSubCoolMax {
            get {
                return ResourceManager.GetString("HydrateSubCoolMax", resourceCulture);
            }
        }
        
        public static string HydraulicFracHalfLength {
            get {
                return ResourceManager.GetString("HydraulicFracHalfLength", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        public static string Import_Adder {
            get {
                return ResourceManager.GetString("Import_Adder", resourceCulture);
            }
        }
        
        public static string Import_DuplicateDepth {
            get {
                return ResourceManager.GetString("Import_DuplicateDepth", resourceCulture);
            }
        }
    }
}
