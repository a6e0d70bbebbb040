namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string EnvironmentalAtmosPressure {
            get {
                return ResourceManager.GetString("EnvironmentalAtmosPressure", resourceCulture);
            }
        }
        
        public static string EnvironmentalBranchOption {
            get {
                return ResourceManager.GetString("EnvironmentalBranchOption", resourceCulture);
            }
        }
        
        public static string EnvironmentalCurrVelocityCol {
            get {
                return ResourceManager.GetString("EnvironmentalCurrVelocityCol", resourceCulture);
            }
        }
        
        public static string EnvironmentalData {
            get {
                return ResourceManager.GetString("EnvironmentalData", resourceCulture);
            }
        }
        
        public static string EnvironmentalDefaultOption {
            get {
                return ResourceManager.GetString("EnvironmentalDefaultOption", resourceCulture);
            }
        }
        
        public static string EnvironmentalGeotherGradient {
            get {
                return ResourceManager.GetString("EnvironmentalGeotherGradient", resourceCulture);
            }
        }
        
        public static string EnvironmentalMetoceandataDepthCol {
            get {
                return ResourceManager.GetString("EnvironmentalMetoceandataDepthCol", resourceCulture);
            }
        }
        
        public static string EnvironmentalMetOceanDataGroupHeader {
            get {
                return ResourceManager.GetString("EnvironmentalMetOceanDataGroupHeader", resourceCulture);
            }
        }
        
        public static string EnvironmentalSeawatergradient {
            get {
                return ResourceManager.GetString("EnvironmentalSeawatergradient", resourceCulture);
            }
        }
        
        public static string EnvironmentalSeawaterTempCol {
            get {
                return ResourceManager.GetString("EnvironmentalSeawaterTempCol", resourceCulture);
            }
        }
        
        public static string EnvironmentalSettingsTabHeader {
            get {
                return ResourceManager.GetString("EnvironmentalSettingsTabHeader", resourceCulture);
            }
        }
        
        public static string EnvironmentalSoilConductivity {
            get {
                return ResourceManager.GetString("EnvironmentalSoilConductivity", resourceCulture);
            }
        }
        
        public static string EnvironmentalSoilGroupHeader {
            get {
                return ResourceManager.GetString("EnvironmentalSoilGroupHeader", resourceCulture);
            }
        }
        
        public static string EnvironmentalSoilType {
            get {
                return ResourceManager.GetString("EnvironmentalSoilType", resourceCulture);
            }
        }
        
        public static string EOS {
            get {
                return ResourceManager.GetString("EOS", resourceCulture);
            }
        }
        
        public static string EoS_BenedictWebbRubinStarling {
            get {
                return ResourceManager.GetString("EoS_BenedictWebbRubinStarling", resourceCulture);
            }
        }
        
        public static string EoS_CorrespondingStates {
            get {
                return ResourceManager.GetString("EoS_CorrespondingStates", resourceCulture);
            }
        }
        
        public static string EoS_CubicPlusAssociation {
            get {
                return ResourceManager.GetString("EoS_CubicPlusAssociation", resourceCulture);
            }
        }
        
        public static string EoS_GERG_REFPROP {
            get {
                return ResourceManager.GetString("EoS_GERG_REFPROP", resourceCulture);
            }
        }
        
        public static string EoS_PengRobinson2Parameter {
            get {
                return ResourceManager.GetString("EoS_PengRobinson2Parameter", resourceCulture);
            }
        }
        
        public static string EoS_PengRobinson2ParameterCorrected {
            get {
                return ResourceManager.GetString("EoS_PengRobinson2ParameterCorrected", resourceCulture);
            }
        }
        
        public static string EoS_PengRobinson3Parameter {
            get {
                return ResourceManager.GetString("EoS_PengRobinson3Parameter", resourceCulture);
            }
        }
        
        public static string EoS_PengRobinson3ParameterCorrected {
            get {
                return ResourceManager.GetString("EoS_PengRobinson3ParameterCorrected", resourceCulture);
            }
        }
        
        public static string EoS_SoaveRedlichKwong2Parameter {
            get {
                return ResourceManager.GetString("EoS_SoaveRedlichKwong2Parameter", resourceCulture);
            }
        }
        
        public static string EoS_SoaveRedlichKwong3Parameter {
            get {
                return ResourceManager.GetString("EoS_SoaveRedlichKwong3Parameter", resourceCulture);
            }
        }
        
        public static string EoS_SoaveRedlichKwong3ParameterNRTLMixingRule {
            get {
                return ResourceManager.GetString("EoS_SoaveRedlichKwong3ParameterNRTLMixingRule", resourceCulture);
            }
        }
        
        public static string EoS_VMGAdvancedPengRobinson {
            get {
                return ResourceManager.GetString("EoS_VMGAdvancedPengRobinson", resourceCulture);
            }
        }
        
        public static string EoS_VMGAdvancedPengRobinsonforNaturalGas2 {
            get {
                return ResourceManager.GetString("EoS_VMGAdvancedPengRobinsonforNaturalGas2", resourceCulture);
            }
        }
        
        public static string EoS_VMGBenedictWebbRubinStarling {
            get {
                return ResourceManager.GetString("EoS_VMGBenedictWebbRubinStarling", resourceCulture);
            }
        }
        
        public static string EoS_VMGPengRobinson {
            get {
                return ResourceManager.GetString("EoS_VMGPengRobinson", resourceCulture);
            }
        }
        
        public static string EoS_VMGSoaveRedlichKwong {
            get {
                return ResourceManager.GetString("EoS_VMGSoaveRedlichKwong", resourceCulture);
            }
        }
        
        public static string Equipment {
            get {
                return ResourceManager.GetString("Equipment", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_All {
            get {
                return ResourceManager.GetString("EquipmentDataType_All", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Casing {
            get {
                return ResourceManager.GetString("EquipmentDataType_Casing", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Casing_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Casing_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_CheckValve {
            get {
                return ResourceManager.GetString("EquipmentDataType_CheckValve", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_CheckValve_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_CheckValve_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Choke {
            get {
                return ResourceManager.GetString("EquipmentDataType_Choke", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Choke_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Choke_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Completion {
            get {
                return ResourceManager.GetString("EquipmentDataType_Completion", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Completion_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Completion_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Compressor {
            get {
                return ResourceManager.GetString("EquipmentDataType_Compressor", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Compressor_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Compressor_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ConcentricTubing {
            get {
                return ResourceManager.GetString("EquipmentDataType_ConcentricTubing", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ConcentricTubing_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_ConcentricTubing_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_DualString {
            get {
                return ResourceManager.GetString("EquipmentDataType_DualString", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_DualString_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_DualString_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_EngineKeywords {
            get {
                return ResourceManager.GetString("EquipmentDataType_EngineKeywords", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_EngineKeywords_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_EngineKeywords_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ESP {
            get {
                return ResourceManager.GetString("EquipmentDataType_ESP", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Expander {
            get {
                return ResourceManager.GetString("EquipmentDataType_Expander", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Expander_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Expander_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_FCV {
            get {
                return ResourceManager.GetString("EquipmentDataType_FCV", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_FCV_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_FCV_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Flowline {
            get {
                return ResourceManager.GetString("EquipmentDataType_Flowline", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Flowline_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Flowline_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection {
            get {
                return ResourceManager.GetString("EquipmentDataType_GasLiftInjection", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericEquipment {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericEquipment", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericEquipment_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericEquipment_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericMultiPhaseBooster {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericMultiPhaseBooster", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericPump {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericPump", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericPump_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericPump_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_HeatExchanger {
            get {
                return ResourceManager.GetString("EquipmentDataType_HeatExchanger", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_HeatExchanger_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_HeatExchanger_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Injector {
            get {
                return ResourceManager.GetString("EquipmentDataType_Injector", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Injector_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Injector_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Junction {
            get {
                return ResourceManager.GetString("EquipmentDataType_Junction", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Junction_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Junction_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MultiphaseBooster {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiphaseBooster", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MultiphaseBooster_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiphaseBooster_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MultiplierAdder {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiplierAdder", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MultiplierAdder_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiplierAdder_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_NotSet {
            get {
                return ResourceManager.GetString("EquipmentDataType_NotSet", resourceCulture);
            }
        }
    }
}
