namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string PUMP_ESP_Efficiency_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Efficiency_factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Efficiency_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Efficiency_factor_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Efficiency_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Efficiency_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Flowrate_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Flowrate_factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Flowrate_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Flowrate_factor_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Head {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Head_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head_factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Head_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head_factor_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Head_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Power {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Power_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power_factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Power_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power_factor_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Power_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Speed {
            get {
                return ResourceManager.GetString("PUMP_ESP_Speed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Speed_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Speed_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Stages {
            get {
                return ResourceManager.GetString("PUMP_ESP_Stages", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Stages_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Stages_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Suction_Pressure {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Pressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Suction_Pressure_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Pressure_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Suction_Total_Vol_Flowrate {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Total_Vol_Flowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Suction_Total_Vol_Flowrate_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Total_Vol_Flowrate_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Suction_Vol_Fraction_Gas {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Vol_Fraction_Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PUMP_ESP_Suction_Vol_Fraction_Gas_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Vol_Fraction_Gas_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpCatalog {
            get {
                return ResourceManager.GetString("PumpCatalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpCatalog_Tooltip {
            get {
                return ResourceManager.GetString("PumpCatalog_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpEfficiency {
            get {
                return ResourceManager.GetString("PumpEfficiency", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpEfficiency_Abbreviation {
            get {
                return ResourceManager.GetString("PumpEfficiency_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpHead {
            get {
                return ResourceManager.GetString("PumpHead", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpHeadBracket {
            get {
                return ResourceManager.GetString("PumpHeadBracket", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpLiftLabel {
            get {
                return ResourceManager.GetString("PumpLiftLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpModel {
            get {
                return ResourceManager.GetString("PumpModel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpParameters {
            get {
                return ResourceManager.GetString("PumpParameters", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpPower {
            get {
                return ResourceManager.GetString("PumpPower", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpRoute_routeAdiabatic {
            get {
                return ResourceManager.GetString("PumpRoute_routeAdiabatic", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpRoute_routeMollier {
            get {
                return ResourceManager.GetString("PumpRoute_routeMollier", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpRoute_routePolytropic {
            get {
                return ResourceManager.GetString("PumpRoute_routePolytropic", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpSelecionAndPerfTuning {
            get {
                return ResourceManager.GetString("PumpSelecionAndPerfTuning", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpSpeedFactor {
            get {
                return ResourceManager.GetString("PumpSpeedFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PumpSpeedFactor_Range_Validation {
            get {
                return ResourceManager.GetString("PumpSpeedFactor_Range_Validation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_AQUEOUS {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_AQUEOUS", t2u3g5nvnox_t0j);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_LIQUID {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_LIQUID", t2u3g5nvnox_t0j);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_SUPERCRITICAL {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_SUPERCRITICAL", t2u3g5nvnox_t0j);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_VAPOUR {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_VAPOUR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTFileFilter {
            get {
                return ResourceManager.GetString("PVTFileFilter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTFileReadError {
            get {
                return ResourceManager.GetString("PVTFileReadError", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTFluid_ABR {
            get {
                return ResourceManager.GetString("PVTFluid_ABR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTFluidType {
            get {
                return ResourceManager.GetString("PVTFluidType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTMode {
            get {
                return ResourceManager.GetString("PVTMode", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTMode_Tooltip {
            get {
                return ResourceManager.GetString("PVTMode_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTPackage {
            get {
                return ResourceManager.GetString("PVTPackage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTPackageToE300_WarningMessage {
            get {
                return ResourceManager.GetString("PVTPackageToE300_WarningMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTPackageToGERG_WarningMessage {
            get {
                return ResourceManager.GetString("PVTPackageToGERG_WarningMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PVTPackageToMultiflash_WarningMessage {
            get {
                return ResourceManager.GetString("PVTPackageToMultiflash_WarningMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string QGI_Label {
            get {
                return ResourceManager.GetString("QGI_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string QGI_LabelTootip {
            get {
                return ResourceManager.GetString("QGI_LabelTootip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string QL_Label {
            get {
                return ResourceManager.GetString("QL_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string QL_LabelTooltip {
            get {
                return ResourceManager.GetString("QL_LabelTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string QualityLine {
            get {
                return ResourceManager.GetString("QualityLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string QualityLinePercent {
            get {
                return ResourceManager.GetString("QualityLinePercent", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Range {
            get {
                return ResourceManager.GetString("Range", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RateAdded {
            get {
                return ResourceManager.GetString("RateAdded", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RateConstraints {
            get {
                return ResourceManager.GetString("RateConstraints", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RateDependentSkin {
            get {
                return ResourceManager.GetString("RateDependentSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RateDependentSkinTooltip {
            get {
                return ResourceManager.GetString("RateDependentSkinTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RateFactor {
            get {
                return ResourceManager.GetString("RateFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RateType {
            get {
                return ResourceManager.GetString("RateType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RCompressor_ABR {
            get {
                return ResourceManager.GetString("RCompressor_ABR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReadingResultsProgressMessage {
            get {
                return ResourceManager.GetString("ReadingResultsProgressMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Recent {
            get {
                return ResourceManager.GetString("Recent", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReciprocatingCompresssorCatalog {
            get {
                return ResourceManager.GetString("ReciprocatingCompresssorCatalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReciprocatingCurve {
            get {
                return ResourceManager.GetString("ReciprocatingCurve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RecombineGasAtWellHead {
            get {
                return ResourceManager.GetString("RecombineGasAtWellHead", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RecordHasInvalidNumberOfPoints {
            get {
                return ResourceManager.GetString("RecordHasInvalidNumberOfPoints", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RedesginDepthLabel {
            get {
                return ResourceManager.GetString("RedesginDepthLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RedesginMdLabel {
            get {
                return ResourceManager.GetString("RedesginMdLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RedesginTemperatureLabel {
            get {
                return ResourceManager.GetString("RedesginTemperatureLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string RedesginValveLabel {
            get {
                return ResourceManager.GetString("RedesginValveLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Redesign_Label {
            get {
                return ResourceManager.GetString("Redesign_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceBaseName {
            get {
                return ResourceManager.GetString("ReferenceBaseName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceDensity {
            get {
                return ResourceManager.GetString("ReferenceDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceDepthOption_GL {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_GL", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceDepthOption_MSL {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_MSL", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceDepthOption_OriginalRKB {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_OriginalRKB", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceDepthOption_RKB {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_RKB", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceDepthOption_THF {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_THF", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceOptions {
            get {
                return ResourceManager.GetString("ReferenceOptions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ReferenceTemperature {
            get {
                return ResourceManager.GetString("ReferenceTemperature", t2u3g5nvnox_t0j);
            }
        }
    }
}
