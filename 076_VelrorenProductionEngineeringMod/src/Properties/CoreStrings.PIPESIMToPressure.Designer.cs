#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        public static string PIPESIMEquivalent {
            get {
                return ResourceManager.GetString("PIPESIMEquivalent", t2u3g5nvnox_t0j);
            }
        }
        public static string PipesimObject {
            get {
                return ResourceManager.GetString("PipesimObject", t2u3g5nvnox_t0j);
            }
        }
        public static string PIPESIMProperty {
            get {
                return ResourceManager.GetString("PIPESIMProperty", t2u3g5nvnox_t0j);
            }
        }
        public static string PipesimReaderHostNotFound {
            get {
                return ResourceManager.GetString("PipesimReaderHostNotFound", t2u3g5nvnox_t0j);
            }
        }
        public static string PipesimReaderHostNotInitialized {
            get {
                return ResourceManager.GetString("PipesimReaderHostNotInitialized", t2u3g5nvnox_t0j);
            }
        }
        public static string PipesimReaderHostNotSpecified {
            get {
                return ResourceManager.GetString("PipesimReaderHostNotSpecified", t2u3g5nvnox_t0j);
            }
        }
        public static string PipeSurrounding_BareInAir {
            get {
                return ResourceManager.GetString("PipeSurrounding_BareInAir", t2u3g5nvnox_t0j);
            }
        }
        public static string PipeSurrounding_BareInWater {
            get {
                return ResourceManager.GetString("PipeSurrounding_BareInWater", t2u3g5nvnox_t0j);
            }
        }
        public static string PipeSurrounding_Coated {
            get {
                return ResourceManager.GetString("PipeSurrounding_Coated", t2u3g5nvnox_t0j);
            }
        }
        public static string PipeSurrounding_Insulated {
            get {
                return ResourceManager.GetString("PipeSurrounding_Insulated", t2u3g5nvnox_t0j);
            }
        }
        public static string PipeSurrounding_UserSupplied {
            get {
                return ResourceManager.GetString("PipeSurrounding_UserSupplied", t2u3g5nvnox_t0j);
            }
        }
        public static string PlaceIPOAtValveLoc_Label {
            get {
                return ResourceManager.GetString("PlaceIPOAtValveLoc_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PlatformHeight {
            get {
                return ResourceManager.GetString("PlatformHeight", t2u3g5nvnox_t0j);
            }
        }
        public static string PlotPvtDataChartLabel {
            get {
                return ResourceManager.GetString("PlotPvtDataChartLabel", t2u3g5nvnox_t0j);
            }
        }
        public static string PlotPvtDataConsoleLabel {
            get {
                return ResourceManager.GetString("PlotPvtDataConsoleLabel", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin {
            get {
                return ResourceManager.GetString("Plugin", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_AdministratorAccessRequired {
            get {
                return ResourceManager.GetString("Plugin_AdministratorAccessRequired", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_CannotDeletePluginLibrary {
            get {
                return ResourceManager.GetString("Plugin_CannotDeletePluginLibrary", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_CopyLibraryFileError {
            get {
                return ResourceManager.GetString("Plugin_CopyLibraryFileError", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_LibraryFileAlreadyExists {
            get {
                return ResourceManager.GetString("Plugin_LibraryFileAlreadyExists", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_LibraryFilter {
            get {
                return ResourceManager.GetString("Plugin_LibraryFilter", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_LoadPluginError {
            get {
                return ResourceManager.GetString("Plugin_LoadPluginError", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugin_PluginAlreadyRegistered {
            get {
                return ResourceManager.GetString("Plugin_PluginAlreadyRegistered", t2u3g5nvnox_t0j);
            }
        }
        public static string PluginRegister {
            get {
                return ResourceManager.GetString("PluginRegister", t2u3g5nvnox_t0j);
            }
        }
        public static string PluginRegisterToolTip {
            get {
                return ResourceManager.GetString("PluginRegisterToolTip", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugins {
            get {
                return ResourceManager.GetString("Plugins", t2u3g5nvnox_t0j);
            }
        }
        public static string Plugins_Tooltip {
            get {
                return ResourceManager.GetString("Plugins_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        public static string PluginUnRegister {
            get {
                return ResourceManager.GetString("PluginUnRegister", t2u3g5nvnox_t0j);
            }
        }
        public static string PluginUnregisterCaption {
            get {
                return ResourceManager.GetString("PluginUnregisterCaption", t2u3g5nvnox_t0j);
            }
        }
        public static string PluginUnregisterConfirm {
            get {
                return ResourceManager.GetString("PluginUnregisterConfirm", t2u3g5nvnox_t0j);
            }
        }
        public static string PluginUnregisterToolTip {
            get {
                return ResourceManager.GetString("PluginUnregisterToolTip", t2u3g5nvnox_t0j);
            }
        }
        public static string PointCompletionType_FracPack {
            get {
                return ResourceManager.GetString("PointCompletionType_FracPack", t2u3g5nvnox_t0j);
            }
        }
        public static string PointCompletionType_GravelPackedAndPerforated {
            get {
                return ResourceManager.GetString("PointCompletionType_GravelPackedAndPerforated", t2u3g5nvnox_t0j);
            }
        }
        public static string PointCompletionType_None {
            get {
                return ResourceManager.GetString("PointCompletionType_None", t2u3g5nvnox_t0j);
            }
        }
        public static string PointCompletionType_OpenHole {
            get {
                return ResourceManager.GetString("PointCompletionType_OpenHole", t2u3g5nvnox_t0j);
            }
        }
        public static string PointCompletionType_OpenHoleGravelPack {
            get {
                return ResourceManager.GetString("PointCompletionType_OpenHoleGravelPack", t2u3g5nvnox_t0j);
            }
        }
        public static string PointCompletionType_Perforated {
            get {
                return ResourceManager.GetString("PointCompletionType_Perforated", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromGISMap {
            get {
                return ResourceManager.GetString("PopulateFromGISMap", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModel {
            get {
                return ResourceManager.GetString("PopulateFromModel", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModel_Label {
            get {
                return ResourceManager.GetString("PopulateFromModel_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModel_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModel_Tootip", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelDMProfile_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelDMProfile_Tootip", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelESPDesign_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelESPDesign_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelESPDesign_Tooltip {
            get {
                return ResourceManager.GetString("PopulateFromModelESPDesign_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelNodalAnalysis_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelNodalAnalysis_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelNodalAnalysis_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelNodalAnalysis_Tootip", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelOptimizerInitial_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelOptimizerInitial_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelOptimizerInitial_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelOptimizerInitial_Tootip", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelPtProfile_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelPtProfile_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelPtProfile_Tootip {
            get {
                return ResourceManager.GetString("PopulateFromModelPtProfile_Tootip", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelSystemAnalysis_Label {
            get {
                return ResourceManager.GetString("PopulateFromModelSystemAnalysis_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PopulateFromModelSystemAnalysis_Tooltip {
            get {
                return ResourceManager.GetString("PopulateFromModelSystemAnalysis_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        public static string PorePressure {
            get {
                return ResourceManager.GetString("PorePressure", t2u3g5nvnox_t0j);
            }
        }
        public static string Porosity {
            get {
                return ResourceManager.GetString("Porosity", t2u3g5nvnox_t0j);
            }
        }
        public static string PortAreaLabel {
            get {
                return ResourceManager.GetString("PortAreaLabel", t2u3g5nvnox_t0j);
            }
        }
        public static string PortDiameterLabel {
            get {
                return ResourceManager.GetString("PortDiameterLabel", t2u3g5nvnox_t0j);
            }
        }
        public static string PortSize_Label {
            get {
                return ResourceManager.GetString("PortSize_Label", t2u3g5nvnox_t0j);
            }
        }
        public static string PortSizeLabel {
            get {
                return ResourceManager.GetString("PortSizeLabel", t2u3g5nvnox_t0j);
            }
        }
        public static string Position {
            get {
                return ResourceManager.GetString("Position", t2u3g5nvnox_t0j);
            }
        }
        public static string Power {
            get {
                return ResourceManager.GetString("Power", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerBracket {
            get {
                return ResourceManager.GetString("PowerBracket", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerCorrectionInputMethod_MotorAndCable {
            get {
                return ResourceManager.GetString("PowerCorrectionInputMethod_MotorAndCable", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerCorrectionInputMethod_Specify {
            get {
                return ResourceManager.GetString("PowerCorrectionInputMethod_Specify", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerCorrectionMethod {
            get {
                return ResourceManager.GetString("PowerCorrectionMethod", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerCorrectionMethod_Modified {
            get {
                return ResourceManager.GetString("PowerCorrectionMethod_Modified", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerFactor {
            get {
                return ResourceManager.GetString("PowerFactor", t2u3g5nvnox_t0j);
            }
        }
        public static string PowerPerUnit {
            get {
                return ResourceManager.GetString("PowerPerUnit", t2u3g5nvnox_t0j);
            }
        }
        public static string PP_MassDensity {
            get {
                return ResourceManager.GetString("PP_MassDensity", t2u3g5nvnox_t0j);
            }
        }
        public static string PP_VolumeFraction {
            get {
                return ResourceManager.GetString("PP_VolumeFraction", t2u3g5nvnox_t0j);
            }
        }
        public static string PP_ZFactor {
            get {
                return ResourceManager.GetString("PP_ZFactor", t2u3g5nvnox_t0j);
            }
        }
        public static string PQCurve {
            get {
                return ResourceManager.GetString("PQCurve", t2u3g5nvnox_t0j);
            }
        }
        public static string PQCurveNotSupportedMsg {
            get {
                return ResourceManager.GetString("PQCurveNotSupportedMsg", t2u3g5nvnox_t0j);
            }
        }
        public static string PQType {
            get {
                return ResourceManager.GetString("PQType", t2u3g5nvnox_t0j);
            }
        }
        public static string PreExistingCorrosionDamage {
            get {
                return ResourceManager.GetString("PreExistingCorrosionDamage", t2u3g5nvnox_t0j);
            }
        }
        public static string PressDifference_Abbreviation {
            get {
                return ResourceManager.GetString("PressDifference_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        public static string PressEnterToStopService {
            get {
                return ResourceManager.GetString("PressEnterToStopService", t2u3g5nvnox_t0j);
            }
        }
        public static string Pressure {
            get {
                return ResourceManager.GetString("Pressure", t2u3g5nvnox_t0j);
            }
        }
        public static string Pressure_Abbreviation {
            get {
                return ResourceManager.GetString("Pressure_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        public static string PressureDifference {
            get {
                return ResourceManager.GetString("PressureDifference", t2u3g5nvnox_t0j);
            }
        }
        public static string PressureDifferenceCritical {
            get {
                return ResourceManager.GetString("PressureDifferenceCritical", t2u3g5nvnox_t0j);
            }
        }
        public static string PressureDifferential {
            get {
                return ResourceManager.GetString("PressureDifferential", t2u3g5nvnox_t0j);
            }
        }
        public static string PressureDrop {
            get {
                return ResourceManager.GetString("PressureDrop", t2u3g5nvnox_t0j);
            }
        }
    }
}
#pragma warning restore 1591
