namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string MapService_AddMapServiceLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddMapServiceLayerFail", resourceCulture);
            }
        }
        
        public static string MapService_AddOpenStreetLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddOpenStreetLayerFail", resourceCulture);
            }
        }
        
        public static string MapService_AddWebMapLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddWebMapLayerFail", resourceCulture);
            }
        }
        
        public static string MapService_AddWMSLayerFail {
            get {
                return ResourceManager.GetString("MapService_AddWMSLayerFail", resourceCulture);
            }
        }
        
        public static string MapService_LoadFailed {
            get {
                return ResourceManager.GetString("MapService_LoadFailed", resourceCulture);
            }
        }
        
        public static string MapService_LoadingTileFail {
            get {
                return ResourceManager.GetString("MapService_LoadingTileFail", resourceCulture);
            }
        }
        
        public static string MapService_UnsupportedWKID {
            get {
                return ResourceManager.GetString("MapService_UnsupportedWKID", resourceCulture);
            }
        }
        
        public static string MapServiceClass_SERVER {
            get {
                return ResourceManager.GetString("MapServiceClass_SERVER", resourceCulture);
            }
        }
        
        public static string MapServiceClass_WMS {
            get {
                return ResourceManager.GetString("MapServiceClass_WMS", resourceCulture);
            }
        }
        
        public static string MapServiceFormat_JPEG {
            get {
                return ResourceManager.GetString("MapServiceFormat_JPEG", resourceCulture);
            }
        }
        
        public static string MapServiceFormat_PNG {
            get {
                return ResourceManager.GetString("MapServiceFormat_PNG", resourceCulture);
            }
        }
        
        public static string MapServiceLayer {
            get {
                return ResourceManager.GetString("MapServiceLayer", resourceCulture);
            }
        }
        
        public static string MapServiceLayers {
            get {
                return ResourceManager.GetString("MapServiceLayers", resourceCulture);
            }
        }
        
        public static string MapTipVisible {
            get {
                return ResourceManager.GetString("MapTipVisible", resourceCulture);
            }
        }
        
        public static string MapViewer {
            get {
                return ResourceManager.GetString("MapViewer", resourceCulture);
            }
        }
        
        public static string MapZoomToArea {
            get {
                return ResourceManager.GetString("MapZoomToArea", resourceCulture);
            }
        }
        
        public static string MapZoomToBoundingBox {
            get {
                return ResourceManager.GetString("MapZoomToBoundingBox", resourceCulture);
            }
        }
        
        public static string MapZoomToBoundingBoxText {
            get {
                return ResourceManager.GetString("MapZoomToBoundingBoxText", resourceCulture);
            }
        }
        
        public static string Margin {
            get {
                return ResourceManager.GetString("Margin", resourceCulture);
            }
        }
        
        public static string MarginAndZoom {
            get {
                return ResourceManager.GetString("MarginAndZoom", resourceCulture);
            }
        }
        
        public static string Mass {
            get {
                return ResourceManager.GetString("Mass", resourceCulture);
            }
        }
        
        public static string MassDensity {
            get {
                return ResourceManager.GetString("MassDensity", resourceCulture);
            }
        }
        
        public static string MassEnthalpy {
            get {
                return ResourceManager.GetString("MassEnthalpy", resourceCulture);
            }
        }
        
        public static string MassEntropy {
            get {
                return ResourceManager.GetString("MassEntropy", resourceCulture);
            }
        }
        
        public static string MassFlowrate {
            get {
                return ResourceManager.GetString("MassFlowrate", resourceCulture);
            }
        }
        
        public static string MassFraction {
            get {
                return ResourceManager.GetString("MassFraction", resourceCulture);
            }
        }
        
        public static string MassRate {
            get {
                return ResourceManager.GetString("MassRate", resourceCulture);
            }
        }
        
        public static string MassRateCritical {
            get {
                return ResourceManager.GetString("MassRateCritical", resourceCulture);
            }
        }
        
        public static string MassRateRemoved {
            get {
                return ResourceManager.GetString("MassRateRemoved", resourceCulture);
            }
        }
        
        public static string MasterComponentList {
            get {
                return ResourceManager.GetString("MasterComponentList", resourceCulture);
            }
        }
        
        public static string MatchCase {
            get {
                return ResourceManager.GetString("MatchCase", resourceCulture);
            }
        }
        
        public static string MatchWord {
            get {
                return ResourceManager.GetString("MatchWord", resourceCulture);
            }
        }
        
        public static string Max_Abbrevation {
            get {
                return ResourceManager.GetString("Max_Abbrevation", resourceCulture);
            }
        }
        
        public static string MaxAmp {
            get {
                return ResourceManager.GetString("MaxAmp", resourceCulture);
            }
        }
        
        public static string MaxAutoSelectedProfileResultsCaption {
            get {
                return ResourceManager.GetString("MaxAutoSelectedProfileResultsCaption", resourceCulture);
            }
        }
        
        public static string MaxCapacityMissingMsg {
            get {
                return ResourceManager.GetString("MaxCapacityMissingMsg", resourceCulture);
            }
        }
        
        public static string MaxDoglegSeverity {
            get {
                return ResourceManager.GetString("MaxDoglegSeverity", resourceCulture);
            }
        }
        
        public static string MaxDrawdownPressure {
            get {
                return ResourceManager.GetString("MaxDrawdownPressure", resourceCulture);
            }
        }
        
        public static string MaxEfficiency {
            get {
                return ResourceManager.GetString("MaxEfficiency", resourceCulture);
            }
        }
        
        public static string MaxErosionRatio {
            get {
                return ResourceManager.GetString("MaxErosionRatio", resourceCulture);
            }
        }
        
        public static string MaxErosionVelocity {
            get {
                return ResourceManager.GetString("MaxErosionVelocity", resourceCulture);
            }
        }
        
        public static string MaxFlowrate {
            get {
                return ResourceManager.GetString("MaxFlowrate", resourceCulture);
            }
        }
        
        public static string MaxFlowrateMissingErrorMsg {
            get {
                return ResourceManager.GetString("MaxFlowrateMissingErrorMsg", resourceCulture);
            }
        }
        
        public static string MaxGas {
            get {
                return ResourceManager.GetString("MaxGas", resourceCulture);
            }
        }
        
        public static string MaxGasVelocity {
            get {
                return ResourceManager.GetString("MaxGasVelocity", resourceCulture);
            }
        }
        
        public static string MaximumCapacity {
            get {
                return ResourceManager.GetString("MaximumCapacity", resourceCulture);
            }
        }
        
        public static string MaximumCapacityAbsolute {
            get {
                return ResourceManager.GetString("MaximumCapacityAbsolute", resourceCulture);
            }
        }
        
        public static string MaximumFcvFlowRateType_GasFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_GasFlowRate", resourceCulture);
            }
        }
        
        public static string MaximumFcvFlowRateType_LiquidFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_LiquidFlowRate", resourceCulture);
            }
        }
        
        public static string MaximumFcvFlowRateType_MassFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_MassFlowRate", resourceCulture);
            }
        }
        
        public static string MaximumFcvFlowRateType_WaterFlowRate {
            get {
                return ResourceManager.GetString("MaximumFcvFlowRateType_WaterFlowRate", resourceCulture);
            }
        }
        
        public static string MaximumFlowrate {
            get {
                return ResourceManager.GetString("MaximumFlowrate", resourceCulture);
            }
        }
        
        public static string MaximumInjectionRate {
            get {
                return ResourceManager.GetString("MaximumInjectionRate", resourceCulture);
            }
        }
        
        public static string MaximumInjectionRate_ValidationName {
            get {
                return ResourceManager.GetString("MaximumInjectionRate_ValidationName", resourceCulture);
            }
        }
        
        public static string MaximumPipeSegmentStrengthCaption {
            get {
                return ResourceManager.GetString("MaximumPipeSegmentStrengthCaption", resourceCulture);
            }
        }
        
        public static string MaximumPointsRequired {
            get {
                return ResourceManager.GetString("MaximumPointsRequired", resourceCulture);
            }
        }
        
        public static string MaximumSegmentLengthInEngine {
            get {
                return ResourceManager.GetString("MaximumSegmentLengthInEngine", resourceCulture);
            }
        }
        
        public static string MaxInjectonTVD_Label {
            get {
                return ResourceManager.GetString("MaxInjectonTVD_Label", resourceCulture);
            }
        }
        
        public static string MaxInjectonTVD_Label_Label {
            get {
                return ResourceManager.GetString("MaxInjectonTVD_Label_Label", resourceCulture);
            }
        }
        
        public static string MaxInversionWatercut {
            get {
                return ResourceManager.GetString("MaxInversionWatercut", resourceCulture);
            }
        }
        
        public static string MaxLiquid {
            get {
                return ResourceManager.GetString("MaxLiquid", resourceCulture);
            }
        }
        
        public static string MaxLiquidVelocity {
            get {
                return ResourceManager.GetString("MaxLiquidVelocity", resourceCulture);
            }
        }
        
        public static string MaxMassFlowRate {
            get {
                return ResourceManager.GetString("MaxMassFlowRate", resourceCulture);
            }
        }
        
        public static string MaxMeanVelocity {
            get {
                return ResourceManager.GetString("MaxMeanVelocity", resourceCulture);
            }
        }
        
        public static string MaxOil {
            get {
                return ResourceManager.GetString("MaxOil", resourceCulture);
            }
        }
        
        public static string MaxOutFlowPressure {
            get {
                return ResourceManager.GetString("MaxOutFlowPressure", resourceCulture);
            }
        }
        
        public static string MaxPressure {
            get {
                return ResourceManager.GetString("MaxPressure", resourceCulture);
            }
        }
        
        public static string MaxRatioCritical {
            get {
                return ResourceManager.GetString("MaxRatioCritical", resourceCulture);
            }
        }
        
        public static string MaxValue {
            get {
                return ResourceManager.GetString("MaxValue", resourceCulture);
            }
        }
        
        public static string MaxWater {
            get {
                return ResourceManager.GetString("MaxWater", resourceCulture);
            }
        }
        
        public static string MdbImporterFail {
            get {
                return ResourceManager.GetString("MdbImporterFail", resourceCulture);
            }
        }
        
        public static string MdbImporterFinish {
            get {
                return ResourceManager.GetString("MdbImporterFinish", resourceCulture);
            }
        }
        
        public static string MdbImporterStart {
            get {
                return ResourceManager.GetString("MdbImporterStart", resourceCulture);
            }
        }
        
        public static string MeanVelocity {
            get {
                return ResourceManager.GetString("MeanVelocity", resourceCulture);
            }
        }
        
        public static string MeasureArea {
            get {
                return ResourceManager.GetString("MeasureArea", resourceCulture);
            }
        }
        
        public static string MeasureArea_Tooltip {
            get {
                return ResourceManager.GetString("MeasureArea_Tooltip", resourceCulture);
            }
        }
        
        public static string MeasuredDensity {
            get {
                return ResourceManager.GetString("MeasuredDensity", resourceCulture);
            }
        }
        
        public static string MeasuredDepth {
            get {
                return ResourceManager.GetString("MeasuredDepth", resourceCulture);
            }
        }
        
        public static string MeasuredDepth_Abbreviation {
            get {
                return ResourceManager.GetString("MeasuredDepth_Abbreviation", resourceCulture);
            }
        }
        
        public static string MeasuredDepthMD {
            get {
                return ResourceManager.GetString("MeasuredDepthMD", resourceCulture);
            }
        }
        
        public static string MeasuredDistance {
            get {
                return ResourceManager.GetString("MeasuredDistance", resourceCulture);
            }
        }
        
        public static string MeasuredSalinity {
            get {
                return ResourceManager.GetString("MeasuredSalinity", resourceCulture);
            }
        }
        
        public static string MeasureLine {
            get {
                return ResourceManager.GetString("MeasureLine", resourceCulture);
            }
        }
        
        public static string MeasureLine_Tooltip {
            get {
                return ResourceManager.GetString("MeasureLine_Tooltip", resourceCulture);
            }
        }
        
        public static string Measurement {
            get {
                return ResourceManager.GetString("Measurement", resourceCulture);
            }
        }
        
        public static string MechanicalSkin {
            get {
                return ResourceManager.GetString("MechanicalSkin", resourceCulture);
            }
        }
        
        public static string MechanicalSkinTooltip {
            get {
                return ResourceManager.GetString("MechanicalSkinTooltip", resourceCulture);
            }
        }
        
        public static string MeltingPoint {
            get {
                return ResourceManager.GetString("MeltingPoint", resourceCulture);
            }
        }
        
        public static string MenuItem_Activate_Header {
            get {
                return ResourceManager.GetString("MenuItem_Activate_Header", resourceCulture);
            }
        }
        
        public static string MenuItem_Activate_Tooltip {
            get {
                return ResourceManager.GetString("MenuItem_Activate_Tooltip", resourceCulture);
            }
        }
        
        public static string MenuItem_Cut_Header {
            get {
                return ResourceManager.GetString("MenuItem_Cut_Header", resourceCulture);
            }
        }
        
        public static string MenuItem_Deactivate_Header {
            get {
                return ResourceManager.GetString("MenuItem_Deactivate_Header", resourceCulture);
            }
        }
        
        public static string MenuItem_Deactivate_Tooltip {
            get {
                return ResourceManager.GetString("MenuItem_Deactivate_Tooltip", resourceCulture);
            }
        }
    }
}
