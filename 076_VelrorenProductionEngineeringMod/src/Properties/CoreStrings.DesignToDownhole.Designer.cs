namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string DesignMethodType_Label {
            get {
                return ResourceManager.GetString("DesignMethodType_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignMethodType_PpoDesign {
            get {
                return ResourceManager.GetString("DesignMethodType_PpoDesign", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignMode_Detailed {
            get {
                return ResourceManager.GetString("DesignMode_Detailed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignMode_Simple {
            get {
                return ResourceManager.GetString("DesignMode_Simple", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignModeDetailedToSimpleWarningCaption {
            get {
                return ResourceManager.GetString("DesignModeDetailedToSimpleWarningCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignOption {
            get {
                return ResourceManager.GetString("DesignOption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignParameters {
            get {
                return ResourceManager.GetString("DesignParameters", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignParametersTab_Label {
            get {
                return ResourceManager.GetString("DesignParametersTab_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSafetyFactorsTab_Label {
            get {
                return ResourceManager.GetString("DesignSafetyFactorsTab_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpacingType_CurrentSpacing {
            get {
                return ResourceManager.GetString("DesignSpacingType_CurrentSpacing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpacingType_DipLabel {
            get {
                return ResourceManager.GetString("DesignSpacingType_DipLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpacingType_Label {
            get {
                return ResourceManager.GetString("DesignSpacingType_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpacingType_NewSpacing {
            get {
                return ResourceManager.GetString("DesignSpacingType_NewSpacing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpacingType_OptimumDepth {
            get {
                return ResourceManager.GetString("DesignSpacingType_OptimumDepth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpacingType_ValvePortDepth {
            get {
                return ResourceManager.GetString("DesignSpacingType_ValvePortDepth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DesignSpeed {
            get {
                return ResourceManager.GetString("DesignSpeed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString("Details", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Deviation {
            get {
                return ResourceManager.GetString("Deviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DeviationSkin {
            get {
                return ResourceManager.GetString("DeviationSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DeviationSkinTooltip {
            get {
                return ResourceManager.GetString("DeviationSkinTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DeviationSurveyType_ThreeDimensional {
            get {
                return ResourceManager.GetString("DeviationSurveyType_ThreeDimensional", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DeviationSurveyType_TwoDimensional {
            get {
                return ResourceManager.GetString("DeviationSurveyType_TwoDimensional", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DeviationSurveyType_VerticalDeviation {
            get {
                return ResourceManager.GetString("DeviationSurveyType_VerticalDeviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DewLine {
            get {
                return ResourceManager.GetString("DewLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramBottomMargin {
            get {
                return ResourceManager.GetString("DiagramBottomMargin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramBottomMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramBottomMargin_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramHeight {
            get {
                return ResourceManager.GetString("DiagramHeight", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramHeight_Tooltip {
            get {
                return ResourceManager.GetString("DiagramHeight_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramLeftMargin {
            get {
                return ResourceManager.GetString("DiagramLeftMargin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramLeftMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramLeftMargin_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramMargin {
            get {
                return ResourceManager.GetString("DiagramMargin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramMargin_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramMinLabelWidth_Tooltip {
            get {
                return ResourceManager.GetString("DiagramMinLabelWidth_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramOverview {
            get {
                return ResourceManager.GetString("DiagramOverview", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramOverview_Tooltip {
            get {
                return ResourceManager.GetString("DiagramOverview_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramRightMargin {
            get {
                return ResourceManager.GetString("DiagramRightMargin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramRightMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramRightMargin_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramTopMargin {
            get {
                return ResourceManager.GetString("DiagramTopMargin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramTopMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramTopMargin_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramWidth {
            get {
                return ResourceManager.GetString("DiagramWidth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramWidth_Tooltip {
            get {
                return ResourceManager.GetString("DiagramWidth_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramWidthHeight {
            get {
                return ResourceManager.GetString("DiagramWidthHeight", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiagramWidthHeight_Tooltip {
            get {
                return ResourceManager.GetString("DiagramWidthHeight_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Diameter {
            get {
                return ResourceManager.GetString("Diameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiameterMissingMsg {
            get {
                return ResourceManager.GetString("DiameterMissingMsg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiameterRatio {
            get {
                return ResourceManager.GetString("DiameterRatio", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DifferentialPressure {
            get {
                return ResourceManager.GetString("DifferentialPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DifferentialTemperature {
            get {
                return ResourceManager.GetString("DifferentialTemperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Dimension {
            get {
                return ResourceManager.GetString("Dimension", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Dimension_OneDimensional {
            get {
                return ResourceManager.GetString("Dimension_OneDimensional", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Dimension_Tooltip {
            get {
                return ResourceManager.GetString("Dimension_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Dimension_TwoDimensional {
            get {
                return ResourceManager.GetString("Dimension_TwoDimensional", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DimensionOption {
            get {
                return ResourceManager.GetString("DimensionOption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DIP_Label {
            get {
                return ResourceManager.GetString("DIP_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DIP_LabelTooltip {
            get {
                return ResourceManager.GetString("DIP_LabelTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Directory {
            get {
                return ResourceManager.GetString("Directory", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiscardedStream {
            get {
                return ResourceManager.GetString("DiscardedStream", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiscardFluidHandle {
            get {
                return ResourceManager.GetString("DiscardFluidHandle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargeCoefficient {
            get {
                return ResourceManager.GetString("DischargeCoefficient", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargeCoefficient_Labrl {
            get {
                return ResourceManager.GetString("DischargeCoefficient_Labrl", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargeCoefficientLabel {
            get {
                return ResourceManager.GetString("DischargeCoefficientLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargeCoefForOrifice_Label {
            get {
                return ResourceManager.GetString("DischargeCoefForOrifice_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargeConditions {
            get {
                return ResourceManager.GetString("DischargeConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargePressure {
            get {
                return ResourceManager.GetString("DischargePressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargePressure_Abbreviation {
            get {
                return ResourceManager.GetString("DischargePressure_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargePressureBracket {
            get {
                return ResourceManager.GetString("DischargePressureBracket", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DischargePressureMsg {
            get {
                return ResourceManager.GetString("DischargePressureMsg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisconnectFailed {
            get {
                return ResourceManager.GetString("DisconnectFailed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DiscontinuousStream {
            get {
                return ResourceManager.GetString("DiscontinuousStream", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Display {
            get {
                return ResourceManager.GetString("Display", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayBubblePoint {
            get {
                return ResourceManager.GetString("DisplayBubblePoint", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayDeliveryPressureReq {
            get {
                return ResourceManager.GetString("DisplayDeliveryPressureReq", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayErosionalVelocityLine {
            get {
                return ResourceManager.GetString("DisplayErosionalVelocityLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayingResults {
            get {
                return ResourceManager.GetString("DisplayingResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayInversionPoint {
            get {
                return ResourceManager.GetString("DisplayInversionPoint", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayIPRs {
            get {
                return ResourceManager.GetString("DisplayIPRs", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayMaximumDrawdownLine {
            get {
                return ResourceManager.GetString("DisplayMaximumDrawdownLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayOperatingEnvelope {
            get {
                return ResourceManager.GetString("DisplayOperatingEnvelope", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DisplayOptions {
            get {
                return ResourceManager.GetString("DisplayOptions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Distance {
            get {
                return ResourceManager.GetString("Distance", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DistanceToOuterBoundary {
            get {
                return ResourceManager.GetString("DistanceToOuterBoundary", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DistanceType_horizontalDistance {
            get {
                return ResourceManager.GetString("DistanceType_horizontalDistance", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DistanceType_measuredDistance {
            get {
                return ResourceManager.GetString("DistanceType_measuredDistance", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DotDotDot {
            get {
                return ResourceManager.GetString("DotDotDot", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquip {
            get {
                return ResourceManager.GetString("DownholeEquip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquipment {
            get {
                return ResourceManager.GetString("DownholeEquipment", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquipmentEnumType_Choke {
            get {
                return ResourceManager.GetString("DownholeEquipmentEnumType_Choke", t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquipmentEnumType_Packer {
            get {
                return ResourceManager.GetString("DownholeEquipmentEnumType_Packer", t2u3g5nvnox_t0j);
            }
        }
    }
}
