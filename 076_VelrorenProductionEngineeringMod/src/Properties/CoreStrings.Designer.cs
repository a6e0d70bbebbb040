namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class CoreStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CoreStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings", typeof(CoreStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        public static string AboutCaseStudies {
            get {
                return ResourceManager.GetString("AboutCaseStudies", resourceCulture);
            }
        }
        
        public static string AboutCaseStudies_Tooltip {
            get {
                return ResourceManager.GetString("AboutCaseStudies_Tooltip", resourceCulture);
            }
        }
        
        public static string AboutCopyright {
            get {
                return ResourceManager.GetString("AboutCopyright", resourceCulture);
            }
        }
        
        public static string AboutHelpSendFailure {
            get {
                return ResourceManager.GetString("AboutHelpSendFailure", resourceCulture);
            }
        }
        
        public static string AboutPIPESIM {
            get {
                return ResourceManager.GetString("AboutPIPESIM", resourceCulture);
            }
        }
        
        public static string AboutPIPESIMPage {
            get {
                return ResourceManager.GetString("AboutPIPESIMPage", resourceCulture);
            }
        }
        
        public static string AboutPIPESIMPage_Tooltip {
            get {
                return ResourceManager.GetString("AboutPIPESIMPage_Tooltip", resourceCulture);
            }
        }
        
        public static string AboutPlatform {
            get {
                return ResourceManager.GetString("AboutPlatform", resourceCulture);
            }
        }
        
        public static string AboutPlatformConfigurationPostFix {
            get {
                return ResourceManager.GetString("AboutPlatformConfigurationPostFix", resourceCulture);
            }
        }
        
        public static string AboutProductHelp {
            get {
                return ResourceManager.GetString("AboutProductHelp", resourceCulture);
            }
        }
        
        public static string AboutProductHelp_Tooltip {
            get {
                return ResourceManager.GetString("AboutProductHelp_Tooltip", resourceCulture);
            }
        }
        
        public static string AboutProductName {
            get {
                return ResourceManager.GetString("AboutProductName", resourceCulture);
            }
        }
        
        public static string AboutPropritaryInfoLabel {
            get {
                return ResourceManager.GetString("AboutPropritaryInfoLabel", resourceCulture);
            }
        }
        
        public static string AboutPropritaryInfoMsg {
            get {
                return ResourceManager.GetString("AboutPropritaryInfoMsg", resourceCulture);
            }
        }
        
        public static string AboutSend {
            get {
                return ResourceManager.GetString("AboutSend", resourceCulture);
            }
        }
        
        public static string AboutSend_Tooltip {
            get {
                return ResourceManager.GetString("AboutSend_Tooltip", resourceCulture);
            }
        }
        
        public static string AboutSupportPortal {
            get {
                return ResourceManager.GetString("AboutSupportPortal", resourceCulture);
            }
        }
        
        public static string AboutSupportPortal_Tooltip {
            get {
                return ResourceManager.GetString("AboutSupportPortal_Tooltip", resourceCulture);
            }
        }
        
        public static string AboutVersion {
            get {
                return ResourceManager.GetString("AboutVersion", resourceCulture);
            }
        }
        
        public static string AboveBP {
            get {
                return ResourceManager.GetString("AboveBP", resourceCulture);
            }
        }
        
        public static string AbsMaxCapacity {
            get {
                return ResourceManager.GetString("AbsMaxCapacity", resourceCulture);
            }
        }
        
        public static string AbsMinSuctionPressure {
            get {
                return ResourceManager.GetString("AbsMinSuctionPressure", resourceCulture);
            }
        }
        
        public static string AbsoluteOpenFlowPotential_Abbreviation {
            get {
                return ResourceManager.GetString("AbsoluteOpenFlowPotential_Abbreviation", resourceCulture);
            }
        }
        
        public static string AcceptableErosionRateLabel {
            get {
                return ResourceManager.GetString("AcceptableErosionRateLabel", resourceCulture);
            }
        }
        
        public static string AcentricFactor {
            get {
                return ResourceManager.GetString("AcentricFactor", resourceCulture);
            }
        }
        
        public static string AcentricPropMethod_KeslerLee {
            get {
                return ResourceManager.GetString("AcentricPropMethod_KeslerLee", resourceCulture);
            }
        }
        
        public static string AcentricPropMethod_LeeKesler {
            get {
                return ResourceManager.GetString("AcentricPropMethod_LeeKesler", resourceCulture);
            }
        }
        
        public static string AcentricPropMethod_SingleCarbonNumber {
            get {
                return ResourceManager.GetString("AcentricPropMethod_SingleCarbonNumber", resourceCulture);
            }
        }
        
        public static string AcfCorr {
            get {
                return ResourceManager.GetString("AcfCorr", resourceCulture);
            }
        }
        
        public static string ActualPH {
            get {
                return ResourceManager.GetString("ActualPH", resourceCulture);
            }
        }
        
        public static string ActualPHTooltip {
            get {
                return ResourceManager.GetString("ActualPHTooltip", resourceCulture);
            }
        }
        
        public static string AddBaseMaps {
            get {
                return ResourceManager.GetString("AddBaseMaps", resourceCulture);
            }
        }
        
        public static string AddBaseMaps_Tooltip {
            get {
                return ResourceManager.GetString("AddBaseMaps_Tooltip", resourceCulture);
            }
        }
        
        public static string Added {
            get {
                return ResourceManager.GetString("Added", resourceCulture);
            }
        }
        
        public static string AddedEquipments {
            get {
                return ResourceManager.GetString("AddedEquipments", resourceCulture);
            }
        }
        
        public static string AddedGas {
            get {
                return ResourceManager.GetString("AddedGas", resourceCulture);
            }
        }
        
        public static string AddedLiquid {
            get {
                return ResourceManager.GetString("AddedLiquid", resourceCulture);
            }
        }
        
        public static string AddedMass {
            get {
                return ResourceManager.GetString("AddedMass", resourceCulture);
            }
        }
        
        public static string AdditionalshortSegmentsCaption {
            get {
                return ResourceManager.GetString("AdditionalshortSegmentsCaption", resourceCulture);
            }
        }
        
        public static string AddNewCorrelation {
            get {
                return ResourceManager.GetString("AddNewCorrelation", resourceCulture);
            }
        }
        
        public static string AddNewESP {
            get {
                return ResourceManager.GetString("AddNewESP", resourceCulture);
            }
        }
        
        public static string AdjustingNetworkSchematicPositions {
            get {
                return ResourceManager.GetString("AdjustingNetworkSchematicPositions", resourceCulture);
            }
        }
        
        public static string AdjustOperatingValvePtro_Label {
            get {
                return ResourceManager.GetString("AdjustOperatingValvePtro_Label", resourceCulture);
            }
        }
        
        public static string AdjustSubCriticalCorrelation {
            get {
                return ResourceManager.GetString("AdjustSubCriticalCorrelation", resourceCulture);
            }
        }
        
        public static string AdjustSubCriticalCorrelationTooltip {
            get {
                return ResourceManager.GetString("AdjustSubCriticalCorrelationTooltip", resourceCulture);
            }
        }
        
        public static string Advanced {
            get {
                return ResourceManager.GetString("Advanced", resourceCulture);
            }
        }
        
        public static string AdvancedTabHeader {
            get {
                return ResourceManager.GetString("AdvancedTabHeader", resourceCulture);
            }
        }
        
        public static string AdvancedWell {
            get {
                return ResourceManager.GetString("AdvancedWell", resourceCulture);
            }
        }
        
        public static string AdvancedWellToleranceCaption {
            get {
                return ResourceManager.GetString("AdvancedWellToleranceCaption", resourceCulture);
            }
        }
        
        public static string AGA_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString("AGA_SinglePhaseCoeffText", resourceCulture);
            }
        }
        
        public static string Air {
            get {
                return ResourceManager.GetString("Air", resourceCulture);
            }
        }
        
        public static string AirData {
            get {
                return ResourceManager.GetString("AirData", resourceCulture);
            }
        }
        
        public static string AirTemperature {
            get {
                return ResourceManager.GetString("AirTemperature", resourceCulture);
            }
        }
        
        public static string AirVelocity {
            get {
                return ResourceManager.GetString("AirVelocity", resourceCulture);
            }
        }
        
        public static string AlhanatiCheckLabel {
            get {
                return ResourceManager.GetString("AlhanatiCheckLabel", resourceCulture);
            }
        }
        
        public static string AlignIcons {
            get {
                return ResourceManager.GetString("AlignIcons", resourceCulture);
            }
        }
        
        public static string AlignIcons_Bottom {
            get {
                return ResourceManager.GetString("AlignIcons_Bottom", resourceCulture);
            }
        }
        
        public static string AlignIcons_HorizontalCenter {
            get {
                return ResourceManager.GetString("AlignIcons_HorizontalCenter", resourceCulture);
            }
        }
        
        public static string AlignIcons_Left {
            get {
                return ResourceManager.GetString("AlignIcons_Left", resourceCulture);
            }
        }
        
        public static string AlignIcons_Right {
            get {
                return ResourceManager.GetString("AlignIcons_Right", resourceCulture);
            }
        }
        
        public static string AlignIcons_SpaceAcross {
            get {
                return ResourceManager.GetString("AlignIcons_SpaceAcross", resourceCulture);
            }
        }
        
        public static string AlignIcons_SpaceDown {
            get {
                return ResourceManager.GetString("AlignIcons_SpaceDown", resourceCulture);
            }
        }
        
        public static string AlignIcons_Tooltip {
            get {
                return ResourceManager.GetString("AlignIcons_Tooltip", resourceCulture);
            }
        }
        
        public static string AlignIcons_Top {
            get {
                return ResourceManager.GetString("AlignIcons_Top", resourceCulture);
            }
        }
        
        public static string AlignIcons_VerticalCenter {
            get {
                return ResourceManager.GetString("AlignIcons_VerticalCenter", resourceCulture);
            }
        }
        
        public static string AllowedStages {
            get {
                return ResourceManager.GetString("AllowedStages", resourceCulture);
            }
        }
        
        public static string AllSelectedPQMustHaveData {
            get {
                return ResourceManager.GetString("AllSelectedPQMustHaveData", resourceCulture);
            }
        }
        
        public static string AmbientAirData {
            get {
                return ResourceManager.GetString("AmbientAirData", resourceCulture);
            }
        }
        
        public static string AmbientAirTemperature {
            get {
                return ResourceManager.GetString("AmbientAirTemperature", resourceCulture);
            }
        }
        
        public static string AmbientFluidData {
            get {
                return ResourceManager.GetString("AmbientFluidData", resourceCulture);
            }
        }
        
        public static string AmbientFluidType {
            get {
                return ResourceManager.GetString("AmbientFluidType", resourceCulture);
            }
        }
        
        public static string AmbientFluidType_Air {
            get {
                return ResourceManager.GetString("AmbientFluidType_Air", resourceCulture);
            }
        }
        
        public static string AmbientFluidType_Water {
            get {
                return ResourceManager.GetString("AmbientFluidType_Water", resourceCulture);
            }
        }
        
        public static string AmbientTemperature {
            get {
                return ResourceManager.GetString("AmbientTemperature", resourceCulture);
            }
        }
        
        public static string AmbientTemperature_SN {
            get {
                return ResourceManager.GetString("AmbientTemperature_SN", resourceCulture);
            }
        }
        
        public static string AmbientTemperatureInputMethod {
            get {
                return ResourceManager.GetString("AmbientTemperatureInputMethod", resourceCulture);
            }
        }
        
        public static string AmbientTemperatureOptions_InputMultipleValues {
            get {
                return ResourceManager.GetString("AmbientTemperatureOptions_InputMultipleValues", resourceCulture);
            }
        }
        
        public static string AmbientTemperatureOptions_InputSingleValue {
            get {
                return ResourceManager.GetString("AmbientTemperatureOptions_InputSingleValue", resourceCulture);
            }
        }
        
        public static string AmbientTemperatureOptions_UseGlobalValue {
            get {
                return ResourceManager.GetString("AmbientTemperatureOptions_UseGlobalValue", resourceCulture);
            }
        }
        
        public static string Analyzing {
            get {
                return ResourceManager.GetString("Analyzing", resourceCulture);
            }
        }
        
        public static string Angle {
            get {
                return ResourceManager.GetString("Angle", resourceCulture);
            }
        }
        
        public static string Anion {
            get {
                return ResourceManager.GetString("Anion", resourceCulture);
            }
        }
        
        public static string Anions {
            get {
                return ResourceManager.GetString("Anions", resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowFlowingLiquidFlowRate {
            get {
                return ResourceManager.GetString("AnnotationType_Internal_Nodes_ShowFlowingLiquidFlowRate", resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowGasFlowRate {
            get {
                return ResourceManager.GetString("AnnotationType_Internal_Nodes_ShowGasFlowRate", resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowGasLiquidRatio {
            get {
                return ResourceManager.GetString("AnnotationType_Internal_Nodes_ShowGasLiquidRatio", resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowGasOilRatio {
            get {
                return ResourceManager.GetString("AnnotationType_Internal_Nodes_ShowGasOilRatio", resourceCulture);
            }
        }
    }
}
