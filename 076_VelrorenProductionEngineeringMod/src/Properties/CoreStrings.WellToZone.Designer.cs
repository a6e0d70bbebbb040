namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    
    
    public partial class CoreStrings {
        
        public static string WellCalibrationTestResultCalibrated {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultCalibrated", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultCalibratedDiff {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultCalibratedDiff", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultDiff {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultDiff", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultMeasured {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultMeasured", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultModel {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultModel", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultModelDiff {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultModelDiff", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultNormalized {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultNormalized", resourceCulture);
            }
        }
        
        public static string WellCalibrationTestResultNormalizedDiff {
            get {
                return ResourceManager.GetString("WellCalibrationTestResultNormalizedDiff", resourceCulture);
            }
        }
        
        public static string WellCalibrationTitle {
            get {
                return ResourceManager.GetString("WellCalibrationTitle", resourceCulture);
            }
        }

        public static string WellCurves_Tooltip {
            get {
                return ResourceManager.GetString("WellCurves_Tooltip", resourceCulture);
            }
        }

        public static string WellCurvesTask {
            get {
                return ResourceManager.GetString("WellCurvesTask", resourceCulture);
            }
        }

        public static string WellEccentricity {
            get {
                return ResourceManager.GetString("WellEccentricity", resourceCulture);
            }
        }

        public static string WellESP {
            get {
                return ResourceManager.GetString("WellESP", resourceCulture);
            }
        }
        
        public static string WellExportFailed {
            get {
                return ResourceManager.GetString("WellExportFailed", resourceCulture);
            }
        }
        
        public static string WellFlowingBHP {
            get {
                return ResourceManager.GetString("WellFlowingBHP", resourceCulture);
            }
        }
        
        public static string WellFlowRate {
            get {
                return ResourceManager.GetString("WellFlowRate", resourceCulture);
            }
        }
        
        public static string WellGasLift {
            get {
                return ResourceManager.GetString("WellGasLift", resourceCulture);
            }
        }

        public static string WellheadAmbientTemperature {
            get {
                return ResourceManager.GetString("WellheadAmbientTemperature", resourceCulture);
            }
        }
        
        public static string WellheadDepth {
            get {
                return ResourceManager.GetString("WellheadDepth", resourceCulture);
            }
        }
        
        public static string WellHeadTemperatureCorrectionDepthLabel {
            get {
                return ResourceManager.GetString("WellHeadTemperatureCorrectionDepthLabel", resourceCulture);
            }
        }
        
        public static string WellHeadTemperatureCorrectionDepthTooltip {
            get {
                return ResourceManager.GetString("WellHeadTemperatureCorrectionDepthTooltip", resourceCulture);
            }
        }
        
        public static string WellHeadTemperatureCorrectionLabel {
            get {
                return ResourceManager.GetString("WellHeadTemperatureCorrectionLabel", resourceCulture);
            }
        }
        
        public static string WellHorizontalRadius_Abbreviation {
            get {
                return ResourceManager.GetString("WellHorizontalRadius_Abbreviation", resourceCulture);
            }
        }
        
        public static string WellHorzLength {
            get {
                return ResourceManager.GetString("WellHorzLength", resourceCulture);
            }
        }
        
        public static string WellImportFailed {
            get {
                return ResourceManager.GetString("WellImportFailed", resourceCulture);
            }
        }
        
        public static string WellImportFromModel {
            get {
                return ResourceManager.GetString("WellImportFromModel", resourceCulture);
            }
        }
        
        public static string WellImportFromTemplate {
            get {
                return ResourceManager.GetString("WellImportFromTemplate", resourceCulture);
            }
        }
        
        public static string WellImportSuccess {
            get {
                return ResourceManager.GetString("WellImportSuccess", resourceCulture);
            }
        }
        
        public static string WellInjection {
            get {
                return ResourceManager.GetString("WellInjection", resourceCulture);
            }
        }
        
        public static string WellLength {
            get {
                return ResourceManager.GetString("WellLength", resourceCulture);
            }
        }
        
        public static string WellLocationXPos {
            get {
                return ResourceManager.GetString("WellLocationXPos", resourceCulture);
            }
        }
        
        public static string WellLocationYPos {
            get {
                return ResourceManager.GetString("WellLocationYPos", resourceCulture);
            }
        }
        
        public static string WellLocationZPos {
            get {
                return ResourceManager.GetString("WellLocationZPos", resourceCulture);
            }
        }
        
        public static string WellName {
            get {
                return ResourceManager.GetString("WellName", resourceCulture);
            }
        }
        
        public static string WellNaturalLift {
            get {
                return ResourceManager.GetString("WellNaturalLift", resourceCulture);
            }
        }
        
        public static string WellNodalPointPosition_BottomHole {
            get {
                return ResourceManager.GetString("WellNodalPointPosition_BottomHole", resourceCulture);
            }
        }
        
        public static string WellNodalPointPosition_Undefined {
            get {
                return ResourceManager.GetString("WellNodalPointPosition_Undefined", resourceCulture);
            }
        }
        
        public static string WellNodalPointPosition_WellHead {
            get {
                return ResourceManager.GetString("WellNodalPointPosition_WellHead", resourceCulture);
            }
        }
        
        public static string WellOptimization {
            get {
                return ResourceManager.GetString("WellOptimization", resourceCulture);
            }
        }
        
        public static string WellOptimizer_Tooltip {
            get {
                return ResourceManager.GetString("WellOptimizer_Tooltip", resourceCulture);
            }
        }
        
        public static string WellOptimizerGlobalConstraints {
            get {
                return ResourceManager.GetString("WellOptimizerGlobalConstraints", resourceCulture);
            }
        }
        
        public static string WellOptimizerLocalConstraints {
            get {
                return ResourceManager.GetString("WellOptimizerLocalConstraints", resourceCulture);
            }
        }
        
        public static string WellOptimizerOptimizationControl {
            get {
                return ResourceManager.GetString("WellOptimizerOptimizationControl", resourceCulture);
            }
        }
        
        public static string WellOptimizerOptimizationTargets {
            get {
                return ResourceManager.GetString("WellOptimizerOptimizationTargets", resourceCulture);
            }
        }
        
        public static string WellOptimizerOptions {
            get {
                return ResourceManager.GetString("WellOptimizerOptions", resourceCulture);
            }
        }
        
        public static string WellOptimizerScope {
            get {
                return ResourceManager.GetString("WellOptimizerScope", resourceCulture);
            }
        }
        
        public static string Wells {
            get {
                return ResourceManager.GetString("Wells", resourceCulture);
            }
        }
        
        public static string WellStreamInletNotAtWellHead {
            get {
                return ResourceManager.GetString("WellStreamInletNotAtWellHead", resourceCulture);
            }
        }

        public static string WellstreamOutlet {
            get {
                return ResourceManager.GetString("WellstreamOutlet", resourceCulture);
            }
        }
        
        public static string WellstreamOutletAt {
            get {
                return ResourceManager.GetString("WellstreamOutletAt", resourceCulture);
            }
        }

        public static string WellstreamOutletFilter_Tooltip {
            get {
                return ResourceManager.GetString("WellstreamOutletFilter_Tooltip", resourceCulture);
            }
        }

        public static string WellstreamOutletInfo {
            get {
                return ResourceManager.GetString("WellstreamOutletInfo", resourceCulture);
            }
        }
        
        public static string WellstreamOutletInfo_InjectionWell {
            get {
                return ResourceManager.GetString("WellstreamOutletInfo_InjectionWell", resourceCulture);
            }
        }

        public static string WellSurveyData {
            get {
                return ResourceManager.GetString("WellSurveyData", resourceCulture);
            }
        }
        
        public static string WellTasks_Label {
            get {
                return ResourceManager.GetString("WellTasks_Label", resourceCulture);
            }
        }
        
        public static string WellTasks_Tooltip {
            get {
                return ResourceManager.GetString("WellTasks_Tooltip", resourceCulture);
            }
        }
        
        public static string WellTemplate {
            get {
                return ResourceManager.GetString("WellTemplate", resourceCulture);
            }
        }
        
        public static string WellTemplateCatalog {
            get {
                return ResourceManager.GetString("WellTemplateCatalog", resourceCulture);
            }
        }
        
        public static string WellTemplateCatalog_Tooltip {
            get {
                return ResourceManager.GetString("WellTemplateCatalog_Tooltip", resourceCulture);
            }
        }
        
        public static string WellTemplateSaved {
            get {
                return ResourceManager.GetString("WellTemplateSaved", resourceCulture);
            }
        }

        public static string WellTestOption {
            get {
                return ResourceManager.GetString("WellTestOption", resourceCulture);
            }
        }
        
        public static string WellType {
            get {
                return ResourceManager.GetString("WellType", resourceCulture);
            }
        }
        
        public static string WellUpstreamPipeLabel {
            get {
                return ResourceManager.GetString("WellUpstreamPipeLabel", resourceCulture);
            }
        }
        
        public static string WetgasSensitivityApplyAll {
            get {
                return ResourceManager.GetString("WetgasSensitivityApplyAll", resourceCulture);
            }
        }
        
        public static string Weymouth_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString("Weymouth_SinglePhaseCoeffText", resourceCulture);
            }
        }
        
        public static string WGRNotDefined {
            get {
                return ResourceManager.GetString("WGRNotDefined", resourceCulture);
            }
        }

        public static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        public static string WindSpeed {
            get {
                return ResourceManager.GetString("WindSpeed", resourceCulture);
            }
        }
        
        public static string Workspace {
            get {
                return ResourceManager.GetString("Workspace", resourceCulture);
            }
        }
        
        public static string WorkspaceCreated {
            get {
                return ResourceManager.GetString("WorkspaceCreated", resourceCulture);
            }
        }
        
        public static string WorkspaceExtension {
            get {
                return ResourceManager.GetString("WorkspaceExtension", resourceCulture);
            }
        }
        
        public static string WorkspaceFilter {
            get {
                return ResourceManager.GetString("WorkspaceFilter", resourceCulture);
            }
        }
        
        public static string WorkspaceFluidTemplate_Tooltip {
            get {
                return ResourceManager.GetString("WorkspaceFluidTemplate_Tooltip", resourceCulture);
            }
        }
        
        public static string WorkspaceNetworkTemplate {
            get {
                return ResourceManager.GetString("WorkspaceNetworkTemplate", resourceCulture);
            }
        }
        
        public static string WorkspaceNetworkTemplate_Tooltip {
            get {
                return ResourceManager.GetString("WorkspaceNetworkTemplate_Tooltip", resourceCulture);
            }
        }
        
        public static string WorkspaceNotAbleToOpen {
            get {
                return ResourceManager.GetString("WorkspaceNotAbleToOpen", resourceCulture);
            }
        }
        
        public static string WorkspacePerspective {
            get {
                return ResourceManager.GetString("WorkspacePerspective", resourceCulture);
            }
        }
        
        public static string WorkspacePerspective_Tooltip {
            get {
                return ResourceManager.GetString("WorkspacePerspective_Tooltip", resourceCulture);
            }
        }
        
        public static string WorkspaceTypeDescription {
            get {
                return ResourceManager.GetString("WorkspaceTypeDescription", resourceCulture);
            }
        }
        
        public static string WorkspaceTypeExistingDescription {
            get {
                return ResourceManager.GetString("WorkspaceTypeExistingDescription", resourceCulture);
            }
        }
        
        public static string WorkspaceTypeNewDescription {
            get {
                return ResourceManager.GetString("WorkspaceTypeNewDescription", resourceCulture);
            }
        }

        public static string WorkspaceWellTemplate {
            get {
                return ResourceManager.GetString("WorkspaceWellTemplate", resourceCulture);
            }
        }
        
        public static string WorkspaceWellTemplate_Tooltip {
            get {
                return ResourceManager.GetString("WorkspaceWellTemplate_Tooltip", resourceCulture);
            }
        }
        
        public static string WriteInputError {
            get {
                return ResourceManager.GetString("WriteInputError", resourceCulture);
            }
        }
        
        public static string XAxis {
            get {
                return ResourceManager.GetString("XAxis", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string ZFactor {
            get {
                return ResourceManager.GetString("ZFactor", resourceCulture);
            }
        }
        
        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }
        
        public static string ZoneCatalog {
            get {
                return ResourceManager.GetString("ZoneCatalog", resourceCulture);
            }
        }
        
        public static string ZoneCatalog_Tooltip {
            get {
                return ResourceManager.GetString("ZoneCatalog_Tooltip", resourceCulture);
            }
        }
        
        public static string ZoneLink {
            get {
                return ResourceManager.GetString("ZoneLink", resourceCulture);
            }
        }
    }
}
