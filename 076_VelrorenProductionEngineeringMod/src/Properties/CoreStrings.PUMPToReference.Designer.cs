namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string PUMP_ESP_Efficiency_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Efficiency_factor", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Efficiency_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Efficiency_factor_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Efficiency_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Efficiency_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Flowrate_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Flowrate_factor", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Flowrate_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Flowrate_factor_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Head {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Head_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head_factor", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Head_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head_factor_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Head_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Head_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Power {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Power_factor {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power_factor", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Power_factor_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power_factor_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Power_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Power_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Speed {
            get {
                return ResourceManager.GetString("PUMP_ESP_Speed", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Speed_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Speed_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Stages {
            get {
                return ResourceManager.GetString("PUMP_ESP_Stages", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Stages_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Stages_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Suction_Pressure {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Pressure", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Suction_Pressure_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Pressure_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Suction_Total_Vol_Flowrate {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Total_Vol_Flowrate", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Suction_Total_Vol_Flowrate_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Total_Vol_Flowrate_SN", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Suction_Vol_Fraction_Gas {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Vol_Fraction_Gas", resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Suction_Vol_Fraction_Gas_SN {
            get {
                return ResourceManager.GetString("PUMP_ESP_Suction_Vol_Fraction_Gas_SN", resourceCulture);
            }
        }
        
        public static string PumpCatalog {
            get {
                return ResourceManager.GetString("PumpCatalog", resourceCulture);
            }
        }
        
        public static string PumpCatalog_Tooltip {
            get {
                return ResourceManager.GetString("PumpCatalog_Tooltip", resourceCulture);
            }
        }
        
        public static string PumpEfficiency {
            get {
                return ResourceManager.GetString("PumpEfficiency", resourceCulture);
            }
        }
        
        public static string PumpEfficiency_Abbreviation {
            get {
                return ResourceManager.GetString("PumpEfficiency_Abbreviation", resourceCulture);
            }
        }
        
        public static string PumpHead {
            get {
                return ResourceManager.GetString("PumpHead", resourceCulture);
            }
        }
        
        public static string PumpHeadBracket {
            get {
                return ResourceManager.GetString("PumpHeadBracket", resourceCulture);
            }
        }
        
        public static string PumpLiftLabel {
            get {
                return ResourceManager.GetString("PumpLiftLabel", resourceCulture);
            }
        }
        
        public static string PumpModel {
            get {
                return ResourceManager.GetString("PumpModel", resourceCulture);
            }
        }
        
        public static string PumpParameters {
            get {
                return ResourceManager.GetString("PumpParameters", resourceCulture);
            }
        }
        
        public static string PumpPower {
            get {
                return ResourceManager.GetString("PumpPower", resourceCulture);
            }
        }
        
        public static string PumpRoute_routeAdiabatic {
            get {
                return ResourceManager.GetString("PumpRoute_routeAdiabatic", resourceCulture);
            }
        }
        
        public static string PumpRoute_routeMollier {
            get {
                return ResourceManager.GetString("PumpRoute_routeMollier", resourceCulture);
            }
        }
        
        public static string PumpRoute_routePolytropic {
            get {
                return ResourceManager.GetString("PumpRoute_routePolytropic", resourceCulture);
            }
        }
        
        public static string PumpSelecionAndPerfTuning {
            get {
                return ResourceManager.GetString("PumpSelecionAndPerfTuning", resourceCulture);
            }
        }
        
        public static string PumpSpeedFactor {
            get {
                return ResourceManager.GetString("PumpSpeedFactor", resourceCulture);
            }
        }
        
        public static string PumpSpeedFactor_Range_Validation {
            get {
                return ResourceManager.GetString("PumpSpeedFactor_Range_Validation", resourceCulture);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_AQUEOUS {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_AQUEOUS", resourceCulture);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_LIQUID {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_LIQUID", resourceCulture);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_SUPERCRITICAL {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_SUPERCRITICAL", resourceCulture);
            }
        }
        
        public static string pvtEnumPhase_pvtPHASE_VAPOUR {
            get {
                return ResourceManager.GetString("pvtEnumPhase_pvtPHASE_VAPOUR", resourceCulture);
            }
        }
        
        public static string PVTFileFilter {
            get {
                return ResourceManager.GetString("PVTFileFilter", resourceCulture);
            }
        }
        
        public static string PVTFileReadError {
            get {
                return ResourceManager.GetString("PVTFileReadError", resourceCulture);
            }
        }
        
        public static string PVTFluid_ABR {
            get {
                return ResourceManager.GetString("PVTFluid_ABR", resourceCulture);
            }
        }
        
        public static string PVTFluidType {
            get {
                return ResourceManager.GetString("PVTFluidType", resourceCulture);
            }
        }
        
        public static string PVTMode {
            get {
                return ResourceManager.GetString("PVTMode", resourceCulture);
            }
        }
        
        public static string PVTMode_Tooltip {
            get {
                return ResourceManager.GetString("PVTMode_Tooltip", resourceCulture);
            }
        }
        
        public static string PVTPackage {
            get {
                return ResourceManager.GetString("PVTPackage", resourceCulture);
            }
        }
        
        public static string PVTPackageToE300_WarningMessage {
            get {
                return ResourceManager.GetString("PVTPackageToE300_WarningMessage", resourceCulture);
            }
        }
        
        public static string PVTPackageToGERG_WarningMessage {
            get {
                return ResourceManager.GetString("PVTPackageToGERG_WarningMessage", resourceCulture);
            }
        }
        
        public static string PVTPackageToMultiflash_WarningMessage {
            get {
                return ResourceManager.GetString("PVTPackageToMultiflash_WarningMessage", resourceCulture);
            }
        }
        
        public static string QGI_Label {
            get {
                return ResourceManager.GetString("QGI_Label", resourceCulture);
            }
        }
        
        public static string QGI_LabelTootip {
            get {
                return ResourceManager.GetString("QGI_LabelTootip", resourceCulture);
            }
        }
        
        public static string QL_Label {
            get {
                return ResourceManager.GetString("QL_Label", resourceCulture);
            }
        }
        
        public static string QL_LabelTooltip {
            get {
                return ResourceManager.GetString("QL_LabelTooltip", resourceCulture);
            }
        }
        
        public static string QualityLine {
            get {
                return ResourceManager.GetString("QualityLine", resourceCulture);
            }
        }
        
        public static string QualityLinePercent {
            get {
                return ResourceManager.GetString("QualityLinePercent", resourceCulture);
            }
        }
        
        public static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        public static string RateAdded {
            get {
                return ResourceManager.GetString("RateAdded", resourceCulture);
            }
        }
        
        public static string RateConstraints {
            get {
                return ResourceManager.GetString("RateConstraints", resourceCulture);
            }
        }
        
        public static string RateDependentSkin {
            get {
                return ResourceManager.GetString("RateDependentSkin", resourceCulture);
            }
        }
        
        public static string RateDependentSkinTooltip {
            get {
                return ResourceManager.GetString("RateDependentSkinTooltip", resourceCulture);
            }
        }
        
        public static string RateFactor {
            get {
                return ResourceManager.GetString("RateFactor", resourceCulture);
            }
        }
        
        public static string RateType {
            get {
                return ResourceManager.GetString("RateType", resourceCulture);
            }
        }
        
        public static string RCompressor_ABR {
            get {
                return ResourceManager.GetString("RCompressor_ABR", resourceCulture);
            }
        }
        
        public static string ReadingResultsProgressMessage {
            get {
                return ResourceManager.GetString("ReadingResultsProgressMessage", resourceCulture);
            }
        }
        
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        public static string Recent {
            get {
                return ResourceManager.GetString("Recent", resourceCulture);
            }
        }
        
        public static string ReciprocatingCompresssorCatalog {
            get {
                return ResourceManager.GetString("ReciprocatingCompresssorCatalog", resourceCulture);
            }
        }
        
        public static string ReciprocatingCurve {
            get {
                return ResourceManager.GetString("ReciprocatingCurve", resourceCulture);
            }
        }
        
        public static string RecombineGasAtWellHead {
            get {
                return ResourceManager.GetString("RecombineGasAtWellHead", resourceCulture);
            }
        }
        
        public static string RecordHasInvalidNumberOfPoints {
            get {
                return ResourceManager.GetString("RecordHasInvalidNumberOfPoints", resourceCulture);
            }
        }
        
        public static string RedesginDepthLabel {
            get {
                return ResourceManager.GetString("RedesginDepthLabel", resourceCulture);
            }
        }
        
        public static string RedesginMdLabel {
            get {
                return ResourceManager.GetString("RedesginMdLabel", resourceCulture);
            }
        }
        
        public static string RedesginTemperatureLabel {
            get {
                return ResourceManager.GetString("RedesginTemperatureLabel", resourceCulture);
            }
        }
        
        public static string RedesginValveLabel {
            get {
                return ResourceManager.GetString("RedesginValveLabel", resourceCulture);
            }
        }
        
        public static string Redesign_Label {
            get {
                return ResourceManager.GetString("Redesign_Label", resourceCulture);
            }
        }
        
        public static string ReferenceBaseName {
            get {
                return ResourceManager.GetString("ReferenceBaseName", resourceCulture);
            }
        }
        
        public static string ReferenceDensity {
            get {
                return ResourceManager.GetString("ReferenceDensity", resourceCulture);
            }
        }
        
        public static string ReferenceDepthOption_GL {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_GL", resourceCulture);
            }
        }
        
        public static string ReferenceDepthOption_MSL {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_MSL", resourceCulture);
            }
        }
        
        public static string ReferenceDepthOption_OriginalRKB {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_OriginalRKB", resourceCulture);
            }
        }
        
        public static string ReferenceDepthOption_RKB {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_RKB", resourceCulture);
            }
        }
        
        public static string ReferenceDepthOption_THF {
            get {
                return ResourceManager.GetString("ReferenceDepthOption_THF", resourceCulture);
            }
        }
        
        public static string ReferenceOptions {
            get {
                return ResourceManager.GetString("ReferenceOptions", resourceCulture);
            }
        }
        
        public static string ReferenceTemperature {
            get {
                return ResourceManager.GetString("ReferenceTemperature", resourceCulture);
            }
        }
    }
}
