namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

		public static string ConnectionNotPossibleAtThisLocation {
            get {
                return ResourceManager.GetString("ConnectionNotPossibleAtThisLocation", resourceCulture);
            }
        }
        
        public static string Connections {
            get {
                return ResourceManager.GetString("Connections", resourceCulture);
            }
        }

        public static string ConnectionStartedAt {
            get {
                return ResourceManager.GetString("ConnectionStartedAt", resourceCulture);
            }
        }

        public static string ConnectionStartedAt_Prefix {
            get {
                return ResourceManager.GetString("ConnectionStartedAt_Prefix", resourceCulture);
            }
        }

        public static string Connector {
            get {
                return ResourceManager.GetString("Connector", resourceCulture);
            }
        }

        public static string Connector_Tooltip {
            get {
                return ResourceManager.GetString("Connector_Tooltip", resourceCulture);
            }
        }

        public static string ConstantC {
            get {
                return ResourceManager.GetString("ConstantC", resourceCulture);
            }
        }

        public static string ConstraintLabel {
            get {
                return ResourceManager.GetString("ConstraintLabel", resourceCulture);
            }
        }
        
        public static string ConstraintTypesFilterEnum_All {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_All", resourceCulture);
            }
        }

        public static string ConstraintTypesFilterEnum_Choke {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_Choke", resourceCulture);
            }
        }

        public static string ConstraintTypesFilterEnum_ESP {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_ESP", resourceCulture);
            }
        }
        
        public static string ConstraintTypesFilterEnum_Gaslift {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_Gaslift", resourceCulture);
            }
        }
        
        public static string ConstraintTypesFilterEnum_PCP {
            get {
                return ResourceManager.GetString("ConstraintTypesFilterEnum_PCP", resourceCulture);
            }
        }
        
        public static string ConstructionDesignTypeFactor {
            get {
                return ResourceManager.GetString("ConstructionDesignTypeFactor", resourceCulture);
            }
        }

        public static string ContainmentFraction_CO {
            get {
                return ResourceManager.GetString("ContainmentFraction_CO", resourceCulture);
            }
        }
        
        public static string ContainmentFraction_CO2 {
            get {
                return ResourceManager.GetString("ContainmentFraction_CO2", resourceCulture);
            }
        }

        public static string ContainmentFraction_H2 {
            get {
                return ResourceManager.GetString("ContainmentFraction_H2", resourceCulture);
            }
        }

        public static string ContainmentFraction_H2S {
            get {
                return ResourceManager.GetString("ContainmentFraction_H2S", resourceCulture);
            }
        }

        public static string ContainmentFraction_N2 {
            get {
                return ResourceManager.GetString("ContainmentFraction_N2", resourceCulture);
            }
        }
        
        public static string ContaminantFractions {
            get {
                return ResourceManager.GetString("ContaminantFractions", resourceCulture);
            }
        }
        
        public static string Context {
            get {
                return ResourceManager.GetString("Context", resourceCulture);
            }
        }
        
        public static string Context_Editor {
            get {
                return ResourceManager.GetString("Context_Editor", resourceCulture);
            }
        }

        public static string ContextMenu_LaunchResultInSeparateWindow {
            get {
                return ResourceManager.GetString("ContextMenu_LaunchResultInSeparateWindow", resourceCulture);
            }
        }

        public static string Conversion_Warning_Message {
            get {
                return ResourceManager.GetString("Conversion_Warning_Message", resourceCulture);
            }
        }
        
        public static string ConvertToEquipment {
            get {
                return ResourceManager.GetString("ConvertToEquipment", resourceCulture);
            }
        }

		public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string Copy_Tooltip {
            get {
                return ResourceManager.GetString("Copy_Tooltip", resourceCulture);
            }
        }
        
        public static string CopyTemplateTitle {
            get {
                return ResourceManager.GetString("CopyTemplateTitle", resourceCulture);
            }
        }

        public static string CopyToClipboard_Tooltip {
            get {
                return ResourceManager.GetString("CopyToClipboard_Tooltip", resourceCulture);
            }
        }
        
        public static string Corrected_flowrate {
            get {
                return ResourceManager.GetString("Corrected_flowrate", resourceCulture);
            }
        }

        public static string Corrected_power {
            get {
                return ResourceManager.GetString("Corrected_power", resourceCulture);
            }
        }
        
        public static string Corrected_torque {
            get {
                return ResourceManager.GetString("Corrected_torque", resourceCulture);
            }
        }

        public static string Correlation {
            get {
                return ResourceManager.GetString("Correlation", resourceCulture);
            }
        }

        public static string Correlation_Selection {
            get {
                return ResourceManager.GetString("Correlation_Selection", resourceCulture);
            }
        }
        
        public static string CorrosionAnswer_No {
            get {
                return ResourceManager.GetString("CorrosionAnswer_No", resourceCulture);
            }
        }
        
        public static string CorrosionAnswer_YesUnknown {
            get {
                return ResourceManager.GetString("CorrosionAnswer_YesUnknown", resourceCulture);
            }
        }
        
        public static string CorrosionAssessmentYear {
            get {
                return ResourceManager.GetString("CorrosionAssessmentYear", resourceCulture);
            }
        }

        public static string CorrosionEfficiency {
            get {
                return ResourceManager.GetString("CorrosionEfficiency", resourceCulture);
            }
        }
        
        public static string CorrosionModel_deWaard1995 {
            get {
                return ResourceManager.GetString("CorrosionModel_deWaard1995", resourceCulture);
            }
        }
        
        public static string CorrosionModel_Tpa {
            get {
                return ResourceManager.GetString("CorrosionModel_Tpa", resourceCulture);
            }
        }

        public static string CorrosionModelCaption {
            get {
                return ResourceManager.GetString("CorrosionModelCaption", resourceCulture);
            }
        }
        
        public static string CorrosionOptions {
            get {
                return ResourceManager.GetString("CorrosionOptions", resourceCulture);
            }
        }
        
        public static string CorrosionOptionsTabHeader {
            get {
                return ResourceManager.GetString("CorrosionOptionsTabHeader", resourceCulture);
            }
        }

        public static string CorruptConfigurationFile {
            get {
                return ResourceManager.GetString("CorruptConfigurationFile", resourceCulture);
            }
        }
        
        public static string CouldNotCheckoutLicense {
            get {
                return ResourceManager.GetString("CouldNotCheckoutLicense", resourceCulture);
            }
        }

        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CreateCalibrationPlot {
            get {
                return ResourceManager.GetString("CreateCalibrationPlot", resourceCulture);
            }
        }
        
        public static string CreateCalibrationPlotFailed {
            get {
                return ResourceManager.GetString("CreateCalibrationPlotFailed", resourceCulture);
            }
        }

        public static string CreatedFlowCorrelation {
            get {
                return ResourceManager.GetString("CreatedFlowCorrelation", resourceCulture);
            }
        }
        
        public static string CreatedNetworkSimulationOperation {
            get {
                return ResourceManager.GetString("CreatedNetworkSimulationOperation", resourceCulture);
            }
        }

        public static string CreatedNodalAnalysisOperation {
            get {
                return ResourceManager.GetString("CreatedNodalAnalysisOperation", resourceCulture);
            }
        }
        
        public static string CreateNew {
            get {
                return ResourceManager.GetString("CreateNew", resourceCulture);
            }
        }

        public static string CreateNewFluidTemplate {
            get {
                return ResourceManager.GetString("CreateNewFluidTemplate", resourceCulture);
            }
        }
        
        public static string CreateNewGroup {
            get {
                return ResourceManager.GetString("CreateNewGroup", resourceCulture);
            }
        }

        public static string CreateNewWellHeadNP {
            get {
                return ResourceManager.GetString("CreateNewWellHeadNP", resourceCulture);
            }
        }
        
        public static string CreateNodalPointMessage {
            get {
                return ResourceManager.GetString("CreateNodalPointMessage", resourceCulture);
            }
        }
        
        public static string CreateNodalPointMessageCaption {
            get {
                return ResourceManager.GetString("CreateNodalPointMessageCaption", resourceCulture);
            }
        }

        public static string CreateNodalPointMessageForWell {
            get {
                return ResourceManager.GetString("CreateNodalPointMessageForWell", resourceCulture);
            }
        }

        public static string CreatingXofYFlowlines {
            get {
                return ResourceManager.GetString("CreatingXofYFlowlines", resourceCulture);
            }
        }

        public static string CreatingXofYJunctions {
            get {
                return ResourceManager.GetString("CreatingXofYJunctions", resourceCulture);
            }
        }
        
        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }
        
        public static string CreationUser {
            get {
                return ResourceManager.GetString("CreationUser", resourceCulture);
            }
        }

        public static string Critical {
            get {
                return ResourceManager.GetString("Critical", resourceCulture);
            }
        }
        
        public static string CriticalCorrelation_Abbreviation {
            get {
                return ResourceManager.GetString("CriticalCorrelation_Abbreviation", resourceCulture);
            }
        }
        
        public static string CriticalIdentification {
            get {
                return ResourceManager.GetString("CriticalIdentification", resourceCulture);
            }
        }
        
        public static string CriticalPoint {
            get {
                return ResourceManager.GetString("CriticalPoint", resourceCulture);
            }
        }
        
        public static string CriticalPressure {
            get {
                return ResourceManager.GetString("CriticalPressure", resourceCulture);
            }
        }

        public static string CriticalPressureRatio {
            get {
                return ResourceManager.GetString("CriticalPressureRatio", resourceCulture);
            }
        }
        
        public static string CriticalPropCorr {
            get {
                return ResourceManager.GetString("CriticalPropCorr", resourceCulture);
            }
        }
        
        public static string CriticalTemperature {
            get {
                return ResourceManager.GetString("CriticalTemperature", resourceCulture);
            }
        }

        public static string CriticalVolume {
            get {
                return ResourceManager.GetString("CriticalVolume", resourceCulture);
            }
        }

        public static string CriticalZFactor {
            get {
                return ResourceManager.GetString("CriticalZFactor", resourceCulture);
            }
        }

        public static string CritPropMethod_KeslerLee {
            get {
                return ResourceManager.GetString("CritPropMethod_KeslerLee", resourceCulture);
            }
        }
        
        public static string CritPropMethod_LeeKesler {
            get {
                return ResourceManager.GetString("CritPropMethod_LeeKesler", resourceCulture);
            }
        }

        public static string CritPropMethod_RiaziDaubert {
            get {
                return ResourceManager.GetString("CritPropMethod_RiaziDaubert", resourceCulture);
            }
        }

        public static string CritPropMethod_SingleCarbonNumber {
            get {
                return ResourceManager.GetString("CritPropMethod_SingleCarbonNumber", resourceCulture);
            }
        }

        public static string CrsNotSupportingError {
            get {
                return ResourceManager.GetString("CrsNotSupportingError", resourceCulture);
            }
        }
        
        public static string CullenderSmith {
            get {
                return ResourceManager.GetString("CullenderSmith", resourceCulture);
            }
        }
        
        public static string Current {
            get {
                return ResourceManager.GetString("Current", resourceCulture);
            }
        }
        
        public static string CurrentFlowRate {
            get {
                return ResourceManager.GetString("CurrentFlowRate", resourceCulture);
            }
        }

        public static string CurrentStudy_Tooltip {
            get {
                return ResourceManager.GetString("CurrentStudy_Tooltip", resourceCulture);
            }
        }

        public static string CurrentVelocity {
            get {
                return ResourceManager.GetString("CurrentVelocity", resourceCulture);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string CustomUnitSystemDescription {
            get {
                return ResourceManager.GetString("CustomUnitSystemDescription", resourceCulture);
            }
        }
        
        public static string CustomVariableEquipmentNotSelected {
            get {
                return ResourceManager.GetString("CustomVariableEquipmentNotSelected", resourceCulture);
            }
        }
        
        public static string CustomVariableNotSelected {
            get {
                return ResourceManager.GetString("CustomVariableNotSelected", resourceCulture);
            }
        }
        
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }

        public static string Cut_Tooltip {
            get {
                return ResourceManager.GetString("Cut_Tooltip", resourceCulture);
            }
        }
        
        public static string CutAnObject {
            get {
                return ResourceManager.GetString("CutAnObject", resourceCulture);
            }
        }
        
        public static string CutCanceled {
            get {
                return ResourceManager.GetString("CutCanceled", resourceCulture);
            }
        }

        public static string CutMultipleObjects {
            get {
                return ResourceManager.GetString("CutMultipleObjects", resourceCulture);
            }
        }
    }
}
