#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        public static string PIPESIMEquivalent {
            get {
                return ResourceManager.GetString("PIPESIMEquivalent", resourceCulture);
            }
        }
        public static string PipesimObject {
            get {
                return ResourceManager.GetString("PipesimObject", resourceCulture);
            }
        }
        public static string PIPESIMProperty {
            get {
                return ResourceManager.GetString("PIPESIMProperty", resourceCulture);
            }
        }
        public static string PipesimReaderHostNotFound {
            get {
                return ResourceManager.GetString("PipesimReaderHostNotFound", resourceCulture);
            }
        }
        public static string PipesimReaderHostNotInitialized {
            get {
                return ResourceManager.GetString("PipesimReaderHostNotInitialized", resourceCulture);
            }
        }
        public static string PipesimReaderHostNotSpecified {
            get {
                return ResourceManager.GetString("PipesimReaderHostNotSpecified", resourceCulture);
            }
        }
        public static string PipeSurrounding_BareInAir {
            get {
                return ResourceManager.GetString("PipeSurrounding_BareInAir", resourceCulture);
            }
        }
        public static string PipeSurrounding_BareInWater {
            get {
                return ResourceManager.GetString("PipeSurrounding_BareInWater", resourceCulture);
            }
        }
        public static string PipeSurrounding_Coated {
            get {
                return ResourceManager.GetString("PipeSurrounding_Coated", resourceCulture);
            }
        }
        public static string PipeSurrounding_Insulated {
            get {
                return ResourceManager.GetString("PipeSurrounding_Insulated", resourceCulture);
            }
        }
        public static string PipeSurrounding_UserSupplied {
            get {
                return ResourceManager.GetString("PipeSurrounding_UserSupplied", resourceCulture);
            }
        }
        public static string PlaceIPOAtValveLoc_Label {
            get {
                return ResourceManager.GetString("PlaceIPOAtValveLoc_Label", resourceCulture);
            }
        }
        public static string PlatformHeight {
            get {
                return ResourceManager.GetString("PlatformHeight", resourceCulture);
            }
        }
        public static string PlotPvtDataChartLabel {
            get {
                return ResourceManager.GetString("PlotPvtDataChartLabel", resourceCulture);
            }
        }
        public static string PlotPvtDataConsoleLabel {
            get {
                return ResourceManager.GetString("PlotPvtDataConsoleLabel", resourceCulture);
            }
        }
        public static string Plugin {
            get {
                return ResourceManager.GetString("Plugin", resourceCulture);
            }
        }
        public static string Plugin_AdministratorAccessRequired {
            get {
                return ResourceManager.GetString("Plugin_AdministratorAccessRequired", resourceCulture);
            }
        }
        public static string Plugin_CannotDeletePluginLibrary {
            get {
                return ResourceManager.GetString("Plugin_CannotDeletePluginLibrary", resourceCulture);
            }
        }
        public static string Plugin_CopyLibraryFileError {
            get {
                return ResourceManager.GetString("Plugin_CopyLibraryFileError", resourceCulture);
            }
        }
        public static string Plugin_LibraryFileAlreadyExists {
            get {
                return ResourceManager.GetString("Plugin_LibraryFileAlreadyExists", resourceCulture);
            }
        }
        public static string Plugin_LibraryFilter {
            get {
                return ResourceManager.GetString("Plugin_LibraryFilter", resourceCulture);
            }
        }
        public static string Plugin_LoadPluginError {
            get {
                return ResourceManager.GetString("Plugin_LoadPluginError", resourceCulture);
            }
        }
        public static string Plugin_PluginAlreadyRegistered {
            get {
                return ResourceManager.GetString("Plugin_PluginAlreadyRegistered", resourceCulture);
            }
        }
        public static string PluginRegister {
            get {
                return ResourceManager.GetString("PluginRegister", resourceCulture);
            }
        }
        public static string PluginRegisterToolTip {
            get {
                return ResourceManager.GetString("PluginRegisterToolTip", resourceCulture);
            }
        }
        public static string Plugins {
            get {
                return ResourceManager.GetString("Plugins", resourceCulture);
            }
        }
        public static string Plugins_Tooltip {
            get {
                return ResourceManager.GetString("Plugins_Tooltip", resourceCulture);
            }
        }
        public static string PluginUnRegister {
            get {
                return ResourceManager.GetString("PluginUnRegister", resourceCulture);
            }
        }
        public static string PluginUnregisterCaption {
            get {
                return ResourceManager.GetString("PluginUnregisterCaption", resourceCulture);
            }
        }
        public static string PluginUnregisterConfirm {
            get {
                return ResourceManager.GetString("PluginUnregisterConfirm", resourceCulture);
            }
        }
        public static string PluginUnregisterToolTip {
            get {
                return ResourceManager.GetString("PluginUnregisterToolTip", resourceCulture);
            }
        }
        public static string PointCompletionType_FracPack {
            get {
                return ResourceManager.GetString("PointCompletionType_FracPack", resourceCulture);
            }
        }
        public static string PointCompletionType_GravelPackedAndPerforated {
            get {
                return ResourceManager.GetString("PointCompletionType_GravelPackedAndPerforated", resourceCulture);
            }
        }
        public static string PointCompletionType_None {
            get {
                return ResourceManager.GetString("PointCompletionType_None", resourceCulture);
            }
        }
        public static string PointCompletionType_OpenHole {
            get {
                return ResourceManager.GetString("PointCompletionType_OpenHole", resourceCulture);
            }
        }
        public static string PointCompletionType_OpenHoleGravelPack {
            get {
                return ResourceManager.GetString("PointCompletionType_OpenHoleGravelPack", resourceCulture);
            }
        }
        public static string PointCompletionType_Perforated {
            get {
                return ResourceManager.GetString("PointCompletionType_Perforated", resourceCulture);
            }
        }
        public static string PopulateFromGISMap {
            get {
                return ResourceManager.GetString("PopulateFromGISMap", resourceCulture);
            }
        }
        public static string PopulateFromModel {
            get {
                return ResourceManager.GetString("PopulateFromModel", resourceCulture);
            }
        }
        public static string PopulateFromModel_Label {
            get {
                return ResourceManager.GetString("PopulateFromModel_Label", resourceCulture);
            }
        }
        public static string PopulateFromModel_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModel_Tootip", resourceCulture);
            }
        }
        public static string PopulateFromModelDMProfile_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelDMProfile_Tootip", resourceCulture);
            }
        }
        public static string PopulateFromModelESPDesign_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelESPDesign_Label", resourceCulture);
            }
        }
        public static string PopulateFromModelESPDesign_Tooltip {
            get {
                return ResourceManager.GetString("PopulateFromModelESPDesign_Tooltip", resourceCulture);
            }
        }
        public static string PopulateFromModelNodalAnalysis_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelNodalAnalysis_Label", resourceCulture);
            }
        }
        public static string PopulateFromModelNodalAnalysis_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelNodalAnalysis_Tootip", resourceCulture);
            }
        }
        public static string PopulateFromModelOptimizerInitial_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelOptimizerInitial_Label", resourceCulture);
            }
        }
        public static string PopulateFromModelOptimizerInitial_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelOptimizerInitial_Tootip", resourceCulture);
            }
        }
        public static string PopulateFromModelPtProfile_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelPtProfile_Label", resourceCulture);
            }
        }
        public static string PopulateFromModelPtProfile_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelPtProfile_Tootip", resourceCulture);
            }
        }
        public static string PopulateFromModelSystemAnalysis_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelSystemAnalysis_Label", resourceCulture);
            }
        }
        public static string PopulateFromModelSystemAnalysis_Tooltip {
            get {
                return ResourceManager.GetString("PopulateFromModelSystemAnalysis_Tooltip", resourceCulture);
            }
        }
        public static string PorePressure {
            get {
                return ResourceManager.GetString("PorePressure", resourceCulture);
            }
        }
        public static string Porosity {
            get {
                return ResourceManager.GetString("Porosity", resourceCulture);
            }
        }
        public static string PortAreaLabel {
            get {
                return ResourceManager.GetString("PortAreaLabel", resourceCulture);
            }
        }
        public static string PortDiameterLabel {
            get {
                return ResourceManager.GetString("PortDiameterLabel", resourceCulture);
            }
        }
        public static string PortSize_Label {
            get {
                return ResourceManager.GetString("PortSize_Label", resourceCulture);
            }
        }
        public static string PortSizeLabel {
            get {
                return ResourceManager.GetString("PortSizeLabel", resourceCulture);
            }
        }
        public static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        public static string Power {
            get {
                return ResourceManager.GetString("Power", resourceCulture);
            }
        }
        public static string PowerBracket {
            get {
                return ResourceManager.GetString("PowerBracket", resourceCulture);
            }
        }
        public static string PowerCorrectionInputMethod_MotorAndCable {
            get {
                return ResourceManager.GetString("PowerCorrectionInputMethod_MotorAndCable", resourceCulture);
            }
        }
        public static string PowerCorrectionInputMethod_Specify {
            get {
                return ResourceManager.GetString("PowerCorrectionInputMethod_Specify", resourceCulture);
            }
        }
        public static string PowerCorrectionMethod {
            get {
                return ResourceManager.GetString("PowerCorrectionMethod", resourceCulture);
            }
        }
        public static string PowerCorrectionMethod_Modified {
            get {
                return ResourceManager.GetString("PowerCorrectionMethod_Modified", resourceCulture);
            }
        }
        public static string PowerFactor {
            get {
                return ResourceManager.GetString("PowerFactor", resourceCulture);
            }
        }
        public static string PowerPerUnit {
            get {
                return ResourceManager.GetString("PowerPerUnit", resourceCulture);
            }
        }
        public static string PP_MassDensity {
            get {
                return ResourceManager.GetString("PP_MassDensity", resourceCulture);
            }
        }
        public static string PP_VolumeFraction {
            get {
                return ResourceManager.GetString("PP_VolumeFraction", resourceCulture);
            }
        }
        public static string PP_ZFactor {
            get {
                return ResourceManager.GetString("PP_ZFactor", resourceCulture);
            }
        }
        public static string PQCurve {
            get {
                return ResourceManager.GetString("PQCurve", resourceCulture);
            }
        }
        public static string PQCurveNotSupportedMsg {
            get {
                return ResourceManager.GetString("PQCurveNotSupportedMsg", resourceCulture);
            }
        }
        public static string PQType {
            get {
                return ResourceManager.GetString("PQType", resourceCulture);
            }
        }
        public static string PreExistingCorrosionDamage {
            get {
                return ResourceManager.GetString("PreExistingCorrosionDamage", resourceCulture);
            }
        }
        public static string PressDifference_Abbreviation {
            get {
                return ResourceManager.GetString("PressDifference_Abbreviation", resourceCulture);
            }
        }
        public static string PressEnterToStopService {
            get {
                return ResourceManager.GetString("PressEnterToStopService", resourceCulture);
            }
        }
        public static string Pressure {
            get {
                return ResourceManager.GetString("Pressure", resourceCulture);
            }
        }
        public static string Pressure_Abbreviation {
            get {
                return ResourceManager.GetString("Pressure_Abbreviation", resourceCulture);
            }
        }
        public static string PressureDifference {
            get {
                return ResourceManager.GetString("PressureDifference", resourceCulture);
            }
        }
        public static string PressureDifferenceCritical {
            get {
                return ResourceManager.GetString("PressureDifferenceCritical", resourceCulture);
            }
        }
        public static string PressureDifferential {
            get {
                return ResourceManager.GetString("PressureDifferential", resourceCulture);
            }
        }
        public static string PressureDrop {
            get {
                return ResourceManager.GetString("PressureDrop", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
