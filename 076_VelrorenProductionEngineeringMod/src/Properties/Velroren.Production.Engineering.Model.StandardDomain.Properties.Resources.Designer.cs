namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string MapService_AddMapServiceLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddMapServiceLayerFail", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapService_AddOpenStreetLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddOpenStreetLayerFail", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapService_AddWebMapLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddWebMapLayerFail", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapService_AddWMSLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddWMSLayerFail", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapService_LoadFailed {
            get {
                return ResourceManager.GetString("MapService_LoadFailed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapService_LoadingTileFail {
            get {
                return ResourceManager.GetString("MapService_LoadingTileFail", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapService_UnsupportedWKID {
            get {
                return ResourceManager.GetString("MapService_UnsupportedWKID", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapServiceClass_SERVER {
            get {
                return ResourceManager.GetString("MapServiceClass_SERVER", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapServiceClass_WMS {
            get {
                return ResourceManager.GetString("MapServiceClass_WMS", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapServiceFormat_JPEG {
            get {
                return ResourceManager.GetString("MapServiceFormat_JPEG", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapServiceFormat_PNG {
            get {
                return ResourceManager.GetString("MapServiceFormat_PNG", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapServiceLayer {
            get {
                return ResourceManager.GetString("MapServiceLayer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapServiceLayers {
            get {
                return ResourceManager.GetString("MapServiceLayers", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapTipVisible {
            get {
                return ResourceManager.GetString("MapTipVisible", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapViewer {
            get {
                return ResourceManager.GetString("MapViewer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapZoomToArea {
            get {
                return ResourceManager.GetString("MapZoomToArea", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapZoomToBoundingBox {
            get {
                return ResourceManager.GetString("MapZoomToBoundingBox", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MapZoomToBoundingBoxText {
            get {
                return ResourceManager.GetString("MapZoomToBoundingBoxText", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Margin {
            get {
                return ResourceManager.GetString("Margin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MarginAndZoom {
            get {
                return ResourceManager.GetString("MarginAndZoom", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Mass {
            get {
                return ResourceManager.GetString("Mass", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassDensity {
            get {
                return ResourceManager.GetString("MassDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassEnthalpy {
            get {
                return ResourceManager.GetString("MassEnthalpy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassEntropy {
            get {
                return ResourceManager.GetString("MassEntropy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassFlowrate {
            get {
                return ResourceManager.GetString("MassFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassFraction {
            get {
                return ResourceManager.GetString("MassFraction", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassRate {
            get {
                return ResourceManager.GetString("MassRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassRateCritical {
            get {
                return ResourceManager.GetString("MassRateCritical", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MassRateRemoved {
            get {
                return ResourceManager.GetString("MassRateRemoved", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MasterComponentList {
            get {
                return ResourceManager.GetString("MasterComponentList", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MatchCase {
            get {
                return ResourceManager.GetString("MatchCase", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MatchWord {
            get {
                return ResourceManager.GetString("MatchWord", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Max_Abbrevation {
            get {
                return ResourceManager.GetString("Max_Abbrevation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxAmp {
            get {
                return ResourceManager.GetString("MaxAmp", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxAutoSelectedProfileResultsCaption {
            get {
                return ResourceManager.GetString("MaxAutoSelectedProfileResultsCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxCapacityMissingMsg {
            get {
                return ResourceManager.GetString("MaxCapacityMissingMsg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxDoglegSeverity {
            get {
                return ResourceManager.GetString("MaxDoglegSeverity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxDrawdownPressure {
            get {
                return ResourceManager.GetString("MaxDrawdownPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxEfficiency {
            get {
                return ResourceManager.GetString("MaxEfficiency", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxErosionRatio {
            get {
                return ResourceManager.GetString("MaxErosionRatio", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxErosionVelocity {
            get {
                return ResourceManager.GetString("MaxErosionVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxFlowrate {
            get {
                return ResourceManager.GetString("MaxFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxFlowrateMissingErrorMsg {
            get {
                return ResourceManager.GetString("MaxFlowrateMissingErrorMsg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxGas {
            get {
                return ResourceManager.GetString("MaxGas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxGasVelocity {
            get {
                return ResourceManager.GetString("MaxGasVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumCapacity {
            get {
                return ResourceManager.GetString("MaximumCapacity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumCapacityAbsolute {
            get {
                return ResourceManager.GetString("MaximumCapacityAbsolute", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumFcvFlowRateType_GasFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_GasFlowRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumFcvFlowRateType_LiquidFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_LiquidFlowRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumFcvFlowRateType_MassFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_MassFlowRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumFcvFlowRateType_WaterFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_WaterFlowRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumFlowrate {
            get {
                return ResourceManager.GetString("MaximumFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumInjectionRate {
            get {
                return ResourceManager.GetString("MaximumInjectionRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumInjectionRate_ValidationName {
            get {
                return ResourceManager.GetString("MaximumInjectionRate_ValidationName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumPipeSegmentStrengthCaption {
            get {
                return ResourceManager.GetString("MaximumPipeSegmentStrengthCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumPointsRequired {
            get {
                return ResourceManager.GetString("MaximumPointsRequired", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaximumSegmentLengthInEngine {
            get {
                return ResourceManager.GetString("MaximumSegmentLengthInEngine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxInjectonTVD_Label {
            get {
                return ResourceManager.GetString("MaxInjectonTVD_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxInjectonTVD_Label_Label {
            get {
                return ResourceManager.GetString("MaxInjectonTVD_Label_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxInversionWatercut {
            get {
                return ResourceManager.GetString("MaxInversionWatercut", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxLiquid {
            get {
                return ResourceManager.GetString("MaxLiquid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxLiquidVelocity {
            get {
                return ResourceManager.GetString("MaxLiquidVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxMassFlowRate {
            get {
                return ResourceManager.GetString("MaxMassFlowRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxMeanVelocity {
            get {
                return ResourceManager.GetString("MaxMeanVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxOil {
            get {
                return ResourceManager.GetString("MaxOil", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxOutFlowPressure {
            get {
                return ResourceManager.GetString("MaxOutFlowPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxPressure {
            get {
                return ResourceManager.GetString("MaxPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxRatioCritical {
            get {
                return ResourceManager.GetString("MaxRatioCritical", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxValue {
            get {
                return ResourceManager.GetString("MaxValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MaxWater {
            get {
                return ResourceManager.GetString("MaxWater", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MdbImporterFail {
            get {
                return ResourceManager.GetString("MdbImporterFail", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MdbImporterFinish {
            get {
                return ResourceManager.GetString("MdbImporterFinish", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MdbImporterStart {
            get {
                return ResourceManager.GetString("MdbImporterStart", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeanVelocity {
            get {
                return ResourceManager.GetString("MeanVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasureArea {
            get {
                return ResourceManager.GetString("MeasureArea", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasureArea_Tooltip {
            get {
                return ResourceManager.GetString("MeasureArea_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasuredDensity {
            get {
                return ResourceManager.GetString("MeasuredDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasuredDepth {
            get {
                return ResourceManager.GetString("MeasuredDepth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasuredDepth_Abbreviation {
            get {
                return ResourceManager.GetString("MeasuredDepth_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasuredDepthMD {
            get {
                return ResourceManager.GetString("MeasuredDepthMD", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasuredDistance {
            get {
                return ResourceManager.GetString("MeasuredDistance", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasuredSalinity {
            get {
                return ResourceManager.GetString("MeasuredSalinity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasureLine {
            get {
                return ResourceManager.GetString("MeasureLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeasureLine_Tooltip {
            get {
                return ResourceManager.GetString("MeasureLine_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Measurement {
            get {
                return ResourceManager.GetString("Measurement", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MechanicalSkin {
            get {
                return ResourceManager.GetString("MechanicalSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MechanicalSkinTooltip {
            get {
                return ResourceManager.GetString("MechanicalSkinTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MeltingPoint {
            get {
                return ResourceManager.GetString("MeltingPoint", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MenuItem_Activate_Header {
            get {
                return ResourceManager.GetString("MenuItem_Activate_Header", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MenuItem_Activate_Tooltip {
            get {
                return ResourceManager.GetString("MenuItem_Activate_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MenuItem_Cut_Header {
            get {
                return ResourceManager.GetString("MenuItem_Cut_Header", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MenuItem_Deactivate_Header {
            get {
                return ResourceManager.GetString("MenuItem_Deactivate_Header", t2u3g5nvnox_t0j);
            }
        }
        
        public static string MenuItem_Deactivate_Tooltip {
            get {
                return ResourceManager.GetString("MenuItem_Deactivate_Tooltip", t2u3g5nvnox_t0j);
            }
        }
    }
}
