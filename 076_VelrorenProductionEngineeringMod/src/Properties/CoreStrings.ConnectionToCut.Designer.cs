namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

		public static string ConnectionNotPossibleAtThisLocation {
            get {
                return ResourceManager.GetString("ConnectionNotPossibleAtThisLocation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Connections {
            get {
                return ResourceManager.GetString("Connections", t2u3g5nvnox_t0j);
            }
        }

        public static string ConnectionStartedAt {
            get {
                return ResourceManager.GetString("ConnectionStartedAt", t2u3g5nvnox_t0j);
            }
        }

        public static string ConnectionStartedAt_Prefix {
            get {
                return ResourceManager.GetString("ConnectionStartedAt_Prefix", t2u3g5nvnox_t0j);
            }
        }

        public static string Connector {
            get {
                return ResourceManager.GetString("Connector", t2u3g5nvnox_t0j);
            }
        }

        public static string Connector_Tooltip {
            get {
                return ResourceManager.GetString("Connector_Tooltip", t2u3g5nvnox_t0j);
            }
        }

        public static string ConstantC {
            get {
                return ResourceManager.GetString("ConstantC", t2u3g5nvnox_t0j);
            }
        }

        public static string ConstraintLabel {
            get {
                return ResourceManager.GetString("ConstraintLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ConstraintTypesFilterEnum_All {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_All", t2u3g5nvnox_t0j);
            }
        }

        public static string ConstraintTypesFilterEnum_Choke {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_Choke", t2u3g5nvnox_t0j);
            }
        }

        public static string ConstraintTypesFilterEnum_ESP {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_ESP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ConstraintTypesFilterEnum_Gaslift {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_Gaslift", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ConstraintTypesFilterEnum_PCP {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_PCP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ConstructionDesignTypeFactor {
            get {
                return ResourceManager.GetString("ConstructionDesignTypeFactor", t2u3g5nvnox_t0j);
            }
        }

        public static string ContainmentFraction_CO {
            get {
                return ResourceManager.GetString("ContainmentFraction_CO", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ContainmentFraction_CO2 {
            get {
                return ResourceManager.GetString("ContainmentFraction_CO2", t2u3g5nvnox_t0j);
            }
        }

        public static string ContainmentFraction_H2 {
            get {
                return ResourceManager.GetString("ContainmentFraction_H2", t2u3g5nvnox_t0j);
            }
        }

        public static string ContainmentFraction_H2S {
            get {
                return ResourceManager.GetString("ContainmentFraction_H2S", t2u3g5nvnox_t0j);
            }
        }

        public static string ContainmentFraction_N2 {
            get {
                return ResourceManager.GetString("ContainmentFraction_N2", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ContaminantFractions {
            get {
                return ResourceManager.GetString("ContaminantFractions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Context {
            get {
                return ResourceManager.GetString("Context", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Context_Editor {
            get {
                return ResourceManager.GetString("Context_Editor", t2u3g5nvnox_t0j);
            }
        }

        public static string ContextMenu_LaunchResultInSeparateWindow {
            get {
                return ResourceManager.GetString("ContextMenu_LaunchResultInSeparateWindow", t2u3g5nvnox_t0j);
            }
        }

        public static string Conversion_Warning_Message {
            get {
                return ResourceManager.GetString("Conversion_Warning_Message", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ConvertToEquipment {
            get {
                return ResourceManager.GetString("ConvertToEquipment", t2u3g5nvnox_t0j);
            }
        }

		public static string Copy {
            get {
                return ResourceManager.GetString("Copy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Copy_Tooltip {
            get {
                return ResourceManager.GetString("Copy_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CopyTemplateTitle {
            get {
                return ResourceManager.GetString("CopyTemplateTitle", t2u3g5nvnox_t0j);
            }
        }

        public static string CopyToClipboard_Tooltip {
            get {
                return ResourceManager.GetString("CopyToClipboard_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Corrected_flowrate {
            get {
                return ResourceManager.GetString("Corrected_flowrate", t2u3g5nvnox_t0j);
            }
        }

        public static string Corrected_power {
            get {
                return ResourceManager.GetString("Corrected_power", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Corrected_torque {
            get {
                return ResourceManager.GetString("Corrected_torque", t2u3g5nvnox_t0j);
            }
        }

        public static string Correlation {
            get {
                return ResourceManager.GetString("Correlation", t2u3g5nvnox_t0j);
            }
        }

        public static string Correlation_Selection {
            get {
                return ResourceManager.GetString("Correlation_Selection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionAnswer_No {
            get {
                return ResourceManager.GetString("CorrosionAnswer_No", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionAnswer_YesUnknown {
            get {
                return ResourceManager.GetString("CorrosionAnswer_YesUnknown", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionAssessmentYear {
            get {
                return ResourceManager.GetString("CorrosionAssessmentYear", t2u3g5nvnox_t0j);
            }
        }

        public static string CorrosionEfficiency {
            get {
                return ResourceManager.GetString("CorrosionEfficiency", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionModel_deWaard1995 {
            get {
                return ResourceManager.GetString("CorrosionModel_deWaard1995", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionModel_Tpa {
            get {
                return ResourceManager.GetString("CorrosionModel_Tpa", t2u3g5nvnox_t0j);
            }
        }

        public static string CorrosionModelCaption {
            get {
                return ResourceManager.GetString("CorrosionModelCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionOptions {
            get {
                return ResourceManager.GetString("CorrosionOptions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CorrosionOptionsTabHeader {
            get {
                return ResourceManager.GetString("CorrosionOptionsTabHeader", t2u3g5nvnox_t0j);
            }
        }

        public static string CorruptConfigurationFile {
            get {
                return ResourceManager.GetString("CorruptConfigurationFile", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CouldNotCheckoutLicense {
            get {
                return ResourceManager.GetString("CouldNotCheckoutLicense", t2u3g5nvnox_t0j);
            }
        }

        public static string Country {
            get {
                return ResourceManager.GetString("Country", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreateCalibrationPlot {
            get {
                return ResourceManager.GetString("CreateCalibrationPlot", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreateCalibrationPlotFailed {
            get {
                return ResourceManager.GetString("CreateCalibrationPlotFailed", t2u3g5nvnox_t0j);
            }
        }

        public static string CreatedFlowCorrelation {
            get {
                return ResourceManager.GetString("CreatedFlowCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreatedNetworkSimulationOperation {
            get {
                return ResourceManager.GetString("CreatedNetworkSimulationOperation", t2u3g5nvnox_t0j);
            }
        }

        public static string CreatedNodalAnalysisOperation {
            get {
                return ResourceManager.GetString("CreatedNodalAnalysisOperation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreateNew {
            get {
                return ResourceManager.GetString("CreateNew", t2u3g5nvnox_t0j);
            }
        }

        public static string CreateNewFluidTemplate {
            get {
                return ResourceManager.GetString("CreateNewFluidTemplate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreateNewGroup {
            get {
                return ResourceManager.GetString("CreateNewGroup", t2u3g5nvnox_t0j);
            }
        }

        public static string CreateNewWellHeadNP {
            get {
                return ResourceManager.GetString("CreateNewWellHeadNP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreateNodalPointMessage {
            get {
                return ResourceManager.GetString("CreateNodalPointMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreateNodalPointMessageCaption {
            get {
                return ResourceManager.GetString("CreateNodalPointMessageCaption", t2u3g5nvnox_t0j);
            }
        }

        public static string CreateNodalPointMessageForWell {
            get {
                return ResourceManager.GetString("CreateNodalPointMessageForWell", t2u3g5nvnox_t0j);
            }
        }

        public static string CreatingXofYFlowlines {
            get {
                return ResourceManager.GetString("CreatingXofYFlowlines", t2u3g5nvnox_t0j);
            }
        }

        public static string CreatingXofYJunctions {
            get {
                return ResourceManager.GetString("CreatingXofYJunctions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CreationUser {
            get {
                return ResourceManager.GetString("CreationUser", t2u3g5nvnox_t0j);
            }
        }

        public static string Critical {
            get {
                return ResourceManager.GetString("Critical", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CriticalCorrelation_Abbreviation {
            get {
                return ResourceManager.GetString("CriticalCorrelation_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CriticalIdentification {
            get {
                return ResourceManager.GetString("CriticalIdentification", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CriticalPoint {
            get {
                return ResourceManager.GetString("CriticalPoint", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CriticalPressure {
            get {
                return ResourceManager.GetString("CriticalPressure", t2u3g5nvnox_t0j);
            }
        }

        public static string CriticalPressureRatio {
            get {
                return ResourceManager.GetString("CriticalPressureRatio", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CriticalPropCorr {
            get {
                return ResourceManager.GetString("CriticalPropCorr", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CriticalTemperature {
            get {
                return ResourceManager.GetString("CriticalTemperature", t2u3g5nvnox_t0j);
            }
        }

        public static string CriticalVolume {
            get {
                return ResourceManager.GetString("CriticalVolume", t2u3g5nvnox_t0j);
            }
        }

        public static string CriticalZFactor {
            get {
                return ResourceManager.GetString("CriticalZFactor", t2u3g5nvnox_t0j);
            }
        }

        public static string CritPropMethod_KeslerLee {
            get {
                return ResourceManager.GetString("CritPropMethod_KeslerLee", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CritPropMethod_LeeKesler {
            get {
                return ResourceManager.GetString("CritPropMethod_LeeKesler", t2u3g5nvnox_t0j);
            }
        }

        public static string CritPropMethod_RiaziDaubert {
            get {
                return ResourceManager.GetString("CritPropMethod_RiaziDaubert", t2u3g5nvnox_t0j);
            }
        }

        public static string CritPropMethod_SingleCarbonNumber {
            get {
                return ResourceManager.GetString("CritPropMethod_SingleCarbonNumber", t2u3g5nvnox_t0j);
            }
        }

        public static string CrsNotSupportingError {
            get {
                return ResourceManager.GetString("CrsNotSupportingError", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CullenderSmith {
            get {
                return ResourceManager.GetString("CullenderSmith", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Current {
            get {
                return ResourceManager.GetString("Current", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CurrentFlowRate {
            get {
                return ResourceManager.GetString("CurrentFlowRate", t2u3g5nvnox_t0j);
            }
        }

        public static string CurrentStudy_Tooltip {
            get {
                return ResourceManager.GetString("CurrentStudy_Tooltip", t2u3g5nvnox_t0j);
            }
        }

        public static string CurrentVelocity {
            get {
                return ResourceManager.GetString("CurrentVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CustomUnitSystemDescription {
            get {
                return ResourceManager.GetString("CustomUnitSystemDescription", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CustomVariableEquipmentNotSelected {
            get {
                return ResourceManager.GetString("CustomVariableEquipmentNotSelected", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CustomVariableNotSelected {
            get {
                return ResourceManager.GetString("CustomVariableNotSelected", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", t2u3g5nvnox_t0j);
            }
        }

        public static string Cut_Tooltip {
            get {
                return ResourceManager.GetString("Cut_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CutAnObject {
            get {
                return ResourceManager.GetString("CutAnObject", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CutCanceled {
            get {
                return ResourceManager.GetString("CutCanceled", t2u3g5nvnox_t0j);
            }
        }

        public static string CutMultipleObjects {
            get {
                return ResourceManager.GetString("CutMultipleObjects", t2u3g5nvnox_t0j);
            }
        }
    }
}
