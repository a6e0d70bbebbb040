namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string EnvironmentalAtmosPressure {
            get {
                return ResourceManager.GetString("EnvironmentalAtmosPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalBranchOption {
            get {
                return ResourceManager.GetString("EnvironmentalBranchOption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalCurrVelocityCol {
            get {
                return ResourceManager.GetString("EnvironmentalCurrVelocityCol", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalData {
            get {
                return ResourceManager.GetString("EnvironmentalData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalDefaultOption {
            get {
                return ResourceManager.GetString("EnvironmentalDefaultOption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalGeotherGradient {
            get {
                return ResourceManager.GetString("EnvironmentalGeotherGradient", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalMetoceandataDepthCol {
            get {
                return ResourceManager.GetString("EnvironmentalMetoceandataDepthCol", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalMetOceanDataGroupHeader {
            get {
                return ResourceManager.GetString("EnvironmentalMetOceanDataGroupHeader", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalSeawatergradient {
            get {
                return ResourceManager.GetString("EnvironmentalSeawatergradient", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalSeawaterTempCol {
            get {
                return ResourceManager.GetString("EnvironmentalSeawaterTempCol", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalSettingsTabHeader {
            get {
                return ResourceManager.GetString("EnvironmentalSettingsTabHeader", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalSoilConductivity {
            get {
                return ResourceManager.GetString("EnvironmentalSoilConductivity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalSoilGroupHeader {
            get {
                return ResourceManager.GetString("EnvironmentalSoilGroupHeader", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EnvironmentalSoilType {
            get {
                return ResourceManager.GetString("EnvironmentalSoilType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EOS {
            get {
                return ResourceManager.GetString("EOS", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_BenedictWebbRubinStarling {
            get {
                return ResourceManager.GetString("EoS_BenedictWebbRubinStarling", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_CorrespondingStates {
            get {
                return ResourceManager.GetString("EoS_CorrespondingStates", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_CubicPlusAssociation {
            get {
                return ResourceManager.GetString("EoS_CubicPlusAssociation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_GERG_REFPROP {
            get {
                return ResourceManager.GetString("EoS_GERG_REFPROP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_PengRobinson2Parameter {
            get {
                return ResourceManager.GetString("EoS_PengRobinson2Parameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_PengRobinson2ParameterCorrected {
            get {
                return ResourceManager.GetString("EoS_PengRobinson2ParameterCorrected", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_PengRobinson3Parameter {
            get {
                return ResourceManager.GetString("EoS_PengRobinson3Parameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_PengRobinson3ParameterCorrected {
            get {
                return ResourceManager.GetString("EoS_PengRobinson3ParameterCorrected", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_SoaveRedlichKwong2Parameter {
            get {
                return ResourceManager.GetString("EoS_SoaveRedlichKwong2Parameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_SoaveRedlichKwong3Parameter {
            get {
                return ResourceManager.GetString("EoS_SoaveRedlichKwong3Parameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_SoaveRedlichKwong3ParameterNRTLMixingRule {
            get {
                return ResourceManager.GetString("EoS_SoaveRedlichKwong3ParameterNRTLMixingRule", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_VMGAdvancedPengRobinson {
            get {
                return ResourceManager.GetString("EoS_VMGAdvancedPengRobinson", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_VMGAdvancedPengRobinsonforNaturalGas2 {
            get {
                return ResourceManager.GetString("EoS_VMGAdvancedPengRobinsonforNaturalGas2", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_VMGBenedictWebbRubinStarling {
            get {
                return ResourceManager.GetString("EoS_VMGBenedictWebbRubinStarling", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_VMGPengRobinson {
            get {
                return ResourceManager.GetString("EoS_VMGPengRobinson", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EoS_VMGSoaveRedlichKwong {
            get {
                return ResourceManager.GetString("EoS_VMGSoaveRedlichKwong", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Equipment {
            get {
                return ResourceManager.GetString("Equipment", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_All {
            get {
                return ResourceManager.GetString("EquipmentDataType_All", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Casing {
            get {
                return ResourceManager.GetString("EquipmentDataType_Casing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Casing_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Casing_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_CheckValve {
            get {
                return ResourceManager.GetString("EquipmentDataType_CheckValve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_CheckValve_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_CheckValve_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Choke {
            get {
                return ResourceManager.GetString("EquipmentDataType_Choke", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Choke_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Choke_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Completion {
            get {
                return ResourceManager.GetString("EquipmentDataType_Completion", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Completion_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Completion_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Compressor {
            get {
                return ResourceManager.GetString("EquipmentDataType_Compressor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Compressor_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Compressor_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_ConcentricTubing {
            get {
                return ResourceManager.GetString("EquipmentDataType_ConcentricTubing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_ConcentricTubing_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_ConcentricTubing_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_DualString {
            get {
                return ResourceManager.GetString("EquipmentDataType_DualString", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_DualString_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_DualString_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_EngineKeywords {
            get {
                return ResourceManager.GetString("EquipmentDataType_EngineKeywords", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_EngineKeywords_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_EngineKeywords_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_ESP {
            get {
                return ResourceManager.GetString("EquipmentDataType_ESP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Expander {
            get {
                return ResourceManager.GetString("EquipmentDataType_Expander", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Expander_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Expander_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_FCV {
            get {
                return ResourceManager.GetString("EquipmentDataType_FCV", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_FCV_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_FCV_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Flowline {
            get {
                return ResourceManager.GetString("EquipmentDataType_Flowline", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Flowline_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Flowline_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection {
            get {
                return ResourceManager.GetString("EquipmentDataType_GasLiftInjection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_GenericEquipment {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericEquipment", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_GenericEquipment_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericEquipment_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_GenericMultiPhaseBooster {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericMultiPhaseBooster", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_GenericPump {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericPump", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_GenericPump_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_GenericPump_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_HeatExchanger {
            get {
                return ResourceManager.GetString("EquipmentDataType_HeatExchanger", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_HeatExchanger_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_HeatExchanger_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Injector {
            get {
                return ResourceManager.GetString("EquipmentDataType_Injector", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Injector_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Injector_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Junction {
            get {
                return ResourceManager.GetString("EquipmentDataType_Junction", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Junction_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Junction_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_MultiphaseBooster {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiphaseBooster", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_MultiphaseBooster_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiphaseBooster_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_MultiplierAdder {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiplierAdder", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_MultiplierAdder_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_MultiplierAdder_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_NotSet {
            get {
                return ResourceManager.GetString("EquipmentDataType_NotSet", t2u3g5nvnox_t0j);
            }
        }
    }
}
