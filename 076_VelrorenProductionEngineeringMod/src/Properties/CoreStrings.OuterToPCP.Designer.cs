namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string OuterReservoirPermeability {
            get {
                return ResourceManager.GetString("OuterReservoirPermeability", resourceCulture);
            }
        }
        
        public static string OuterReservoirPorosity {
            get {
                return ResourceManager.GetString("OuterReservoirPorosity", resourceCulture);
            }
        }
        
        public static string Outflow {
            get {
                return ResourceManager.GetString("Outflow", resourceCulture);
            }
        }
        
        public static string OutflowCurvePointsInvalidMessage {
            get {
                return ResourceManager.GetString("OutflowCurvePointsInvalidMessage", resourceCulture);
            }
        }
        
        public static string OutflowPoints {
            get {
                return ResourceManager.GetString("OutflowPoints", resourceCulture);
            }
        }
        
        public static string OutflowSensitivity {
            get {
                return ResourceManager.GetString("OutflowSensitivity", resourceCulture);
            }
        }
        
        public static string OutflowSensitivityVariableMissing {
            get {
                return ResourceManager.GetString("OutflowSensitivityVariableMissing", resourceCulture);
            }
        }
        
        public static string OutflowSensitivityVariableValuesMissing {
            get {
                return ResourceManager.GetString("OutflowSensitivityVariableValuesMissing", resourceCulture);
            }
        }
        
        public static string Outlet {
            get {
                return ResourceManager.GetString("Outlet", resourceCulture);
            }
        }
        
        public static string OutletCasingLabel {
            get {
                return ResourceManager.GetString("OutletCasingLabel", resourceCulture);
            }
        }
        
        public static string OutletFlowrate_Abbreviation {
            get {
                return ResourceManager.GetString("OutletFlowrate_Abbreviation", resourceCulture);
            }
        }
        
        public static string OutletInnerTubingLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("͌Ͷͷͯͦͷ͊ͭͭͦͱ͗Ͷͪͭͤ͡\u034Fͦͯ͢͡", 771), resourceCulture);
            }
        }
        
        public static string OutletInnerTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletInnerTubingLabelKeywordWriter", resourceCulture);
            }
        }
        
        public static string OutletLongTubingLabel {
            get {
                return ResourceManager.GetString("OutletLongTubingLabel", resourceCulture);
            }
        }
        
        public static string OutletLongTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletLongTubingLabelKeywordWriter", resourceCulture);
            }
        }
        
        public static string OutletOuterTubingLabel {
            get {
                return ResourceManager.GetString("OutletOuterTubingLabel", resourceCulture);
            }
        }
        
        public static string OutletOuterTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletOuterTubingLabelKeywordWriter", resourceCulture);
            }
        }
        
        public static string OutletPressure {
            get {
                return ResourceManager.GetString("OutletPressure", resourceCulture);
            }
        }
        
        public static string OutletPressure_Abbreviation {
            get {
                return ResourceManager.GetString("OutletPressure_Abbreviation", resourceCulture);
            }
        }
        
        public static string OutletPressureDerivativeOfFlowrate {
            get {
                return ResourceManager.GetString("OutletPressureDerivativeOfFlowrate", resourceCulture);
            }
        }
        
        public static string OutletPressureNotSetMsg {
            get {
                return ResourceManager.GetString("OutletPressureNotSetMsg", resourceCulture);
            }
        }
        
        public static string OutletShortTubingLabel {
            get {
                return ResourceManager.GetString("OutletShortTubingLabel", resourceCulture);
            }
        }
        
        public static string OutletShortTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletShortTubingLabelKeywordWriter", resourceCulture);
            }
        }
        
        public static string OutletTubingLabel {
            get {
                return ResourceManager.GetString("OutletTubingLabel", resourceCulture);
            }
        }
        
        public static string OutOf {
            get {
                return ResourceManager.GetString("OutOf", resourceCulture);
            }
        }
        
        public static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }
        
        public static string OutputGasFlowrate {
            get {
                return ResourceManager.GetString("OutputGasFlowrate", resourceCulture);
            }
        }
        
        public static string OutputLiquidFlowrate {
            get {
                return ResourceManager.GetString("OutputLiquidFlowrate", resourceCulture);
            }
        }
        
        public static string OutputOilFlowrate {
            get {
                return ResourceManager.GetString("OutputOilFlowrate", resourceCulture);
            }
        }
        
        public static string OutputPressure {
            get {
                return ResourceManager.GetString("OutputPressure", resourceCulture);
            }
        }
        
        public static string OutputTotalMassFlowrate {
            get {
                return ResourceManager.GetString("OutputTotalMassFlowrate", resourceCulture);
            }
        }
        
        public static string OutputVariableDefaultSortText {
            get {
                return ResourceManager.GetString("OutputVariableDefaultSortText", resourceCulture);
            }
        }
        
        public static string OutputVariableList_Complete {
            get {
                return ResourceManager.GetString("OutputVariableList_Complete", resourceCulture);
            }
        }
        
        public static string OutputVariableList_Standard {
            get {
                return ResourceManager.GetString("OutputVariableList_Standard", resourceCulture);
            }
        }
        
        public static string OutputVariableObjectType {
            get {
                return ResourceManager.GetString("OutputVariableObjectType", resourceCulture);
            }
        }
        
        public static string OutputVariableSearchCaption {
            get {
                return ResourceManager.GetString("OutputVariableSearchCaption", resourceCulture);
            }
        }
        
        public static string OutputVariablesTabHeader {
            get {
                return ResourceManager.GetString("OutputVariablesTabHeader", resourceCulture);
            }
        }
        
        public static string OutputVariableType_Object {
            get {
                return ResourceManager.GetString("OutputVariableType_Object", resourceCulture);
            }
        }
        
        public static string OutputVariableType_Profile {
            get {
                return ResourceManager.GetString("OutputVariableType_Profile", resourceCulture);
            }
        }
        
        public static string OutputVariableType_System {
            get {
                return ResourceManager.GetString("OutputVariableType_System", resourceCulture);
            }
        }
        
        public static string OutputWaterFlowrate {
            get {
                return ResourceManager.GetString("OutputWaterFlowrate", resourceCulture);
            }
        }
        
        public static string OutsideDiameter {
            get {
                return ResourceManager.GetString("OutsideDiameter", resourceCulture);
            }
        }
        
        public static string OutsideDiameter_SN {
            get {
                return ResourceManager.GetString("OutsideDiameter_SN", resourceCulture);
            }
        }
        
        public static string OutsideLimitsSpecified {
            get {
                return ResourceManager.GetString("OutsideLimitsSpecified", resourceCulture);
            }
        }
        
        public static string OV_Flowrate_factor {
            get {
                return ResourceManager.GetString("OV_Flowrate_factor", resourceCulture);
            }
        }
        
        public static string OV_Flowrate_factor_SN {
            get {
                return ResourceManager.GetString("OV_Flowrate_factor_SN", resourceCulture);
            }
        }
        
        public static string OV_Horizontal_Distance {
            get {
                return ResourceManager.GetString("OV_Horizontal_Distance", resourceCulture);
            }
        }
        
        public static string OV_Horizontal_Distance_SN {
            get {
                return ResourceManager.GetString("OV_Horizontal_Distance_SN", resourceCulture);
            }
        }
        
        public static string OV_Power_factor {
            get {
                return ResourceManager.GetString("OV_Power_factor", resourceCulture);
            }
        }
        
        public static string OV_Power_factor_SN {
            get {
                return ResourceManager.GetString("OV_Power_factor_SN", resourceCulture);
            }
        }
        
        public static string OverallOutsideDiameter {
            get {
                return ResourceManager.GetString("OverallOutsideDiameter", resourceCulture);
            }
        }
        
        public static string OverallUValue {
            get {
                return ResourceManager.GetString("OverallUValue", resourceCulture);
            }
        }
        
        public static string Override {
            get {
                return ResourceManager.GetString("Override", resourceCulture);
            }
        }
        
        public static string OverrideBICs {
            get {
                return ResourceManager.GetString("OverrideBICs", resourceCulture);
            }
        }
        
        public static string OverrideDefaultCorrelation {
            get {
                return ResourceManager.GetString("OverrideDefaultCorrelation", resourceCulture);
            }
        }
        
        public static string OverrideDefaultFlowCorrelation {
            get {
                return ResourceManager.GetString("OverrideDefaultFlowCorrelation", resourceCulture);
            }
        }
        
        public static string OverrideFlowCorrelation {
            get {
                return ResourceManager.GetString("OverrideFlowCorrelation", resourceCulture);
            }
        }
        
        public static string OverrideFlowrate {
            get {
                return ResourceManager.GetString("OverrideFlowrate", resourceCulture);
            }
        }
        
        public static string OverrideFluidRatio {
            get {
                return ResourceManager.GetString("OverrideFluidRatio", resourceCulture);
            }
        }
        
        public static string OverrideGlobal {
            get {
                return ResourceManager.GetString("OverrideGlobal", resourceCulture);
            }
        }
        
        public static string OverrideHeatTransferOptions {
            get {
                return ResourceManager.GetString("OverrideHeatTransferOptions", resourceCulture);
            }
        }
        
        public static string OverrideOrificeCD_Label {
            get {
                return ResourceManager.GetString("OverrideOrificeCD_Label", resourceCulture);
            }
        }
        
        public static string Overspecified_PropertyMessage {
            get {
                return ResourceManager.GetString("Overspecified_PropertyMessage", resourceCulture);
            }
        }
        
        public static string OxygenOrBacteriaExist {
            get {
                return ResourceManager.GetString("OxygenOrBacteriaExist", resourceCulture);
            }
        }
        
        public static string PA_NoneDarcy {
            get {
                return ResourceManager.GetString("PA_NoneDarcy", resourceCulture);
            }
        }
        
        public static string PackageLicenseNotAvailable_QuickTip {
            get {
                return ResourceManager.GetString("PackageLicenseNotAvailable_QuickTip", resourceCulture);
            }
        }
        
        public static string Packer {
            get {
                return ResourceManager.GetString("Packer", resourceCulture);
            }
        }
        
        public static string PanelPosition {
            get {
                return ResourceManager.GetString("PanelPosition", resourceCulture);
            }
        }
        
        public static string PanhandleA_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString("PanhandleA_SinglePhaseCoeffText", resourceCulture);
            }
        }
        
        public static string PanhandleB_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString("PanhandleB_SinglePhaseCoeffText", resourceCulture);
            }
        }
        
        public static string ParA {
            get {
                return ResourceManager.GetString("ParA", resourceCulture);
            }
        }
        
        public static string Parachor {
            get {
                return ResourceManager.GetString("Parachor", resourceCulture);
            }
        }
        
        public static string Parameter {
            get {
                return ResourceManager.GetString("Parameter", resourceCulture);
            }
        }
        
        public static string ParB {
            get {
                return ResourceManager.GetString("ParB", resourceCulture);
            }
        }
        
        public static string PartialPenetrationSkin {
            get {
                return ResourceManager.GetString("PartialPenetrationSkin", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string Paste_Tooltip {
            get {
                return ResourceManager.GetString("Paste_Tooltip", resourceCulture);
            }
        }
        
        public static string PasteAnObject {
            get {
                return ResourceManager.GetString("PasteAnObject", resourceCulture);
            }
        }
        
        public static string PastedMultipleItems {
            get {
                return ResourceManager.GetString("PastedMultipleItems", resourceCulture);
            }
        }
        
        public static string PasteError {
            get {
                return ResourceManager.GetString("PasteError", resourceCulture);
            }
        }
        
        public static string PasteFromClipboard_Tooltip {
            get {
                return ResourceManager.GetString("PasteFromClipboard_Tooltip", resourceCulture);
            }
        }
        
        public static string PasteMultiObjects {
            get {
                return ResourceManager.GetString("PasteMultiObjects", resourceCulture);
            }
        }
        
        public static string PasteSizeErrorBox {
            get {
                return ResourceManager.GetString("PasteSizeErrorBox", resourceCulture);
            }
        }
        
        public static string PathDoesNotExist {
            get {
                return ResourceManager.GetString("PathDoesNotExist", resourceCulture);
            }
        }
        
        public static string PathNotDefined {
            get {
                return ResourceManager.GetString("PathNotDefined", resourceCulture);
            }
        }
        
        public static string PCP {
            get {
                return ResourceManager.GetString("PCP", resourceCulture);
            }
        }
        
        public static string PCP_Discharge_Pressure {
            get {
                return ResourceManager.GetString("PCP_Discharge_Pressure", resourceCulture);
            }
        }
        
        public static string PCP_Discharge_Pressure_SN {
            get {
                return ResourceManager.GetString("PCP_Discharge_Pressure_SN", resourceCulture);
            }
        }
        
        public static string PCP_Efficiency {
            get {
                return ResourceManager.GetString("PCP_Efficiency", resourceCulture);
            }
        }
        
        public static string PCP_Efficiency_SN {
            get {
                return ResourceManager.GetString("PCP_Efficiency_SN", resourceCulture);
            }
        }
        
        public static string PCP_Head_in_ft {
            get {
                return ResourceManager.GetString("PCP_Head_in_ft", resourceCulture);
            }
        }
        
        public static string PCP_Head_in_ft_SN {
            get {
                return ResourceManager.GetString("PCP_Head_in_ft_SN", resourceCulture);
            }
        }
        
        public static string PCP_Head_in_psia {
            get {
                return ResourceManager.GetString("PCP_Head_in_psia", resourceCulture);
            }
        }
    }
}
