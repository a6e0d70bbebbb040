namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string DesignMethodType_Label {
            get {
                return ResourceManager.GetString("DesignMethodType_Label", resourceCulture);
            }
        }
        
        public static string DesignMethodType_PpoDesign {
            get {
                return ResourceManager.GetString("DesignMethodType_PpoDesign", resourceCulture);
            }
        }
        
        public static string DesignMode_Detailed {
            get {
                return ResourceManager.GetString("DesignMode_Detailed", resourceCulture);
            }
        }
        
        public static string DesignMode_Simple {
            get {
                return ResourceManager.GetString("DesignMode_Simple", resourceCulture);
            }
        }
        
        public static string DesignModeDetailedToSimpleWarningCaption {
            get {
                return ResourceManager.GetString("DesignModeDetailedToSimpleWarningCaption", resourceCulture);
            }
        }
        
        public static string DesignOption {
            get {
                return ResourceManager.GetString("DesignOption", resourceCulture);
            }
        }
        
        public static string DesignParameters {
            get {
                return ResourceManager.GetString("DesignParameters", resourceCulture);
            }
        }
        
        public static string DesignParametersTab_Label {
            get {
                return ResourceManager.GetString("DesignParametersTab_Label", resourceCulture);
            }
        }
        
        public static string DesignSafetyFactorsTab_Label {
            get {
                return ResourceManager.GetString("DesignSafetyFactorsTab_Label", resourceCulture);
            }
        }
        
        public static string DesignSpacingType_CurrentSpacing {
            get {
                return ResourceManager.GetString("DesignSpacingType_CurrentSpacing", resourceCulture);
            }
        }
        
        public static string DesignSpacingType_DipLabel {
            get {
                return ResourceManager.GetString("DesignSpacingType_DipLabel", resourceCulture);
            }
        }
        
        public static string DesignSpacingType_Label {
            get {
                return ResourceManager.GetString("DesignSpacingType_Label", resourceCulture);
            }
        }
        
        public static string DesignSpacingType_NewSpacing {
            get {
                return ResourceManager.GetString("DesignSpacingType_NewSpacing", resourceCulture);
            }
        }
        
        public static string DesignSpacingType_OptimumDepth {
            get {
                return ResourceManager.GetString("DesignSpacingType_OptimumDepth", resourceCulture);
            }
        }
        
        public static string DesignSpacingType_ValvePortDepth {
            get {
                return ResourceManager.GetString("DesignSpacingType_ValvePortDepth", resourceCulture);
            }
        }
        
        public static string DesignSpeed {
            get {
                return ResourceManager.GetString("DesignSpeed", resourceCulture);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        public static string Deviation {
            get {
                return ResourceManager.GetString("Deviation", resourceCulture);
            }
        }
        
        public static string DeviationSkin {
            get {
                return ResourceManager.GetString("DeviationSkin", resourceCulture);
            }
        }
        
        public static string DeviationSkinTooltip {
            get {
                return ResourceManager.GetString("DeviationSkinTooltip", resourceCulture);
            }
        }
        
        public static string DeviationSurveyType_ThreeDimensional {
            get {
                return ResourceManager.GetString("DeviationSurveyType_ThreeDimensional", resourceCulture);
            }
        }
        
        public static string DeviationSurveyType_TwoDimensional {
            get {
                return ResourceManager.GetString("DeviationSurveyType_TwoDimensional", resourceCulture);
            }
        }
        
        public static string DeviationSurveyType_VerticalDeviation {
            get {
                return ResourceManager.GetString("DeviationSurveyType_VerticalDeviation", resourceCulture);
            }
        }
        
        public static string DewLine {
            get {
                return ResourceManager.GetString("DewLine", resourceCulture);
            }
        }
        
        public static string DiagramBottomMargin {
            get {
                return ResourceManager.GetString("DiagramBottomMargin", resourceCulture);
            }
        }
        
        public static string DiagramBottomMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramBottomMargin_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramHeight {
            get {
                return ResourceManager.GetString("DiagramHeight", resourceCulture);
            }
        }
        
        public static string DiagramHeight_Tooltip {
            get {
                return ResourceManager.GetString("DiagramHeight_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramLeftMargin {
            get {
                return ResourceManager.GetString("DiagramLeftMargin", resourceCulture);
            }
        }
        
        public static string DiagramLeftMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramLeftMargin_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramMargin {
            get {
                return ResourceManager.GetString("DiagramMargin", resourceCulture);
            }
        }
        
        public static string DiagramMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramMargin_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramMinLabelWidth_Tooltip {
            get {
                return ResourceManager.GetString("DiagramMinLabelWidth_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramOverview {
            get {
                return ResourceManager.GetString("DiagramOverview", resourceCulture);
            }
        }
        
        public static string DiagramOverview_Tooltip {
            get {
                return ResourceManager.GetString("DiagramOverview_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramRightMargin {
            get {
                return ResourceManager.GetString("DiagramRightMargin", resourceCulture);
            }
        }
        
        public static string DiagramRightMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramRightMargin_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramTopMargin {
            get {
                return ResourceManager.GetString("DiagramTopMargin", resourceCulture);
            }
        }
        
        public static string DiagramTopMargin_Tooltip {
            get {
                return ResourceManager.GetString("DiagramTopMargin_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramWidth {
            get {
                return ResourceManager.GetString("DiagramWidth", resourceCulture);
            }
        }
        
        public static string DiagramWidth_Tooltip {
            get {
                return ResourceManager.GetString("DiagramWidth_Tooltip", resourceCulture);
            }
        }
        
        public static string DiagramWidthHeight {
            get {
                return ResourceManager.GetString("DiagramWidthHeight", resourceCulture);
            }
        }
        
        public static string DiagramWidthHeight_Tooltip {
            get {
                return ResourceManager.GetString("DiagramWidthHeight_Tooltip", resourceCulture);
            }
        }
        
        public static string Diameter {
            get {
                return ResourceManager.GetString("Diameter", resourceCulture);
            }
        }
        
        public static string DiameterMissingMsg {
            get {
                return ResourceManager.GetString("DiameterMissingMsg", resourceCulture);
            }
        }
        
        public static string DiameterRatio {
            get {
                return ResourceManager.GetString("DiameterRatio", resourceCulture);
            }
        }
        
        public static string DifferentialPressure {
            get {
                return ResourceManager.GetString("DifferentialPressure", resourceCulture);
            }
        }
        
        public static string DifferentialTemperature {
            get {
                return ResourceManager.GetString("DifferentialTemperature", resourceCulture);
            }
        }
        
        public static string Dimension {
            get {
                return ResourceManager.GetString("Dimension", resourceCulture);
            }
        }
        
        public static string Dimension_OneDimensional {
            get {
                return ResourceManager.GetString("Dimension_OneDimensional", resourceCulture);
            }
        }
        
        public static string Dimension_Tooltip {
            get {
                return ResourceManager.GetString("Dimension_Tooltip", resourceCulture);
            }
        }
        
        public static string Dimension_TwoDimensional {
            get {
                return ResourceManager.GetString("Dimension_TwoDimensional", resourceCulture);
            }
        }
        
        public static string DimensionOption {
            get {
                return ResourceManager.GetString("DimensionOption", resourceCulture);
            }
        }
        
        public static string DIP_Label {
            get {
                return ResourceManager.GetString("DIP_Label", resourceCulture);
            }
        }
        
        public static string DIP_LabelTooltip {
            get {
                return ResourceManager.GetString("DIP_LabelTooltip", resourceCulture);
            }
        }
        
        public static string Directory {
            get {
                return ResourceManager.GetString("Directory", resourceCulture);
            }
        }
        
        public static string DiscardedStream {
            get {
                return ResourceManager.GetString("DiscardedStream", resourceCulture);
            }
        }
        
        public static string DiscardFluidHandle {
            get {
                return ResourceManager.GetString("DiscardFluidHandle", resourceCulture);
            }
        }
        
        public static string DischargeCoefficient {
            get {
                return ResourceManager.GetString("DischargeCoefficient", resourceCulture);
            }
        }
        
        public static string DischargeCoefficient_Labrl {
            get {
                return ResourceManager.GetString("DischargeCoefficient_Labrl", resourceCulture);
            }
        }
        
        public static string DischargeCoefficientLabel {
            get {
                return ResourceManager.GetString("DischargeCoefficientLabel", resourceCulture);
            }
        }
        
        public static string DischargeCoefForOrifice_Label {
            get {
                return ResourceManager.GetString("DischargeCoefForOrifice_Label", resourceCulture);
            }
        }
        
        public static string DischargeConditions {
            get {
                return ResourceManager.GetString("DischargeConditions", resourceCulture);
            }
        }
        
        public static string DischargePressure {
            get {
                return ResourceManager.GetString("DischargePressure", resourceCulture);
            }
        }
        
        public static string DischargePressure_Abbreviation {
            get {
                return ResourceManager.GetString("DischargePressure_Abbreviation", resourceCulture);
            }
        }
        
        public static string DischargePressureBracket {
            get {
                return ResourceManager.GetString("DischargePressureBracket", resourceCulture);
            }
        }
        
        public static string DischargePressureMsg {
            get {
                return ResourceManager.GetString("DischargePressureMsg", resourceCulture);
            }
        }
        
        public static string DisconnectFailed {
            get {
                return ResourceManager.GetString("DisconnectFailed", resourceCulture);
            }
        }
        
        public static string DiscontinuousStream {
            get {
                return ResourceManager.GetString("DiscontinuousStream", resourceCulture);
            }
        }
        
        public static string Display {
            get {
                return ResourceManager.GetString("Display", resourceCulture);
            }
        }
        
        public static string DisplayBubblePoint {
            get {
                return ResourceManager.GetString("DisplayBubblePoint", resourceCulture);
            }
        }
        
        public static string DisplayDeliveryPressureReq {
            get {
                return ResourceManager.GetString("DisplayDeliveryPressureReq", resourceCulture);
            }
        }
        
        public static string DisplayErosionalVelocityLine {
            get {
                return ResourceManager.GetString("DisplayErosionalVelocityLine", resourceCulture);
            }
        }
        
        public static string DisplayingResults {
            get {
                return ResourceManager.GetString("DisplayingResults", resourceCulture);
            }
        }
        
        public static string DisplayInversionPoint {
            get {
                return ResourceManager.GetString("DisplayInversionPoint", resourceCulture);
            }
        }
        
        public static string DisplayIPRs {
            get {
                return ResourceManager.GetString("DisplayIPRs", resourceCulture);
            }
        }
        
        public static string DisplayMaximumDrawdownLine {
            get {
                return ResourceManager.GetString("DisplayMaximumDrawdownLine", resourceCulture);
            }
        }
        
        public static string DisplayOperatingEnvelope {
            get {
                return ResourceManager.GetString("DisplayOperatingEnvelope", resourceCulture);
            }
        }
        
        public static string DisplayOptions {
            get {
                return ResourceManager.GetString("DisplayOptions", resourceCulture);
            }
        }
        
        public static string Distance {
            get {
                return ResourceManager.GetString("Distance", resourceCulture);
            }
        }
        
        public static string DistanceToOuterBoundary {
            get {
                return ResourceManager.GetString("DistanceToOuterBoundary", resourceCulture);
            }
        }
        
        public static string DistanceType_horizontalDistance {
            get {
                return ResourceManager.GetString("DistanceType_horizontalDistance", resourceCulture);
            }
        }
        
        public static string DistanceType_measuredDistance {
            get {
                return ResourceManager.GetString("DistanceType_measuredDistance", resourceCulture);
            }
        }
        
        public static string DotDotDot {
            get {
                return ResourceManager.GetString("DotDotDot", resourceCulture);
            }
        }
        
        public static string DownholeEquip {
            get {
                return ResourceManager.GetString("DownholeEquip", resourceCulture);
            }
        }
        
        public static string DownholeEquipment {
            get {
                return ResourceManager.GetString("DownholeEquipment", resourceCulture);
            }
        }
        
        public static string DownholeEquipmentEnumType_Choke {
            get {
                return ResourceManager.GetString("DownholeEquipmentEnumType_Choke", resourceCulture);
            }
        }
        
        public static string DownholeEquipmentEnumType_Packer {
            get {
                return ResourceManager.GetString("DownholeEquipmentEnumType_Packer", resourceCulture);
            }
        }
    }
}
