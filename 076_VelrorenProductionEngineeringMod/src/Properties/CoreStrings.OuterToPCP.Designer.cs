namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string OuterReservoirPermeability {
            get {
                return ResourceManager.GetString("OuterReservoirPermeability", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OuterReservoirPorosity {
            get {
                return ResourceManager.GetString("OuterReservoirPorosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Outflow {
            get {
                return ResourceManager.GetString("Outflow", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutflowCurvePointsInvalidMessage {
            get {
                return ResourceManager.GetString("OutflowCurvePointsInvalidMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutflowPoints {
            get {
                return ResourceManager.GetString("OutflowPoints", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutflowSensitivity {
            get {
                return ResourceManager.GetString("OutflowSensitivity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutflowSensitivityVariableMissing {
            get {
                return ResourceManager.GetString("OutflowSensitivityVariableMissing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutflowSensitivityVariableValuesMissing {
            get {
                return ResourceManager.GetString("OutflowSensitivityVariableValuesMissing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Outlet {
            get {
                return ResourceManager.GetString("Outlet", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletCasingLabel {
            get {
                return ResourceManager.GetString("OutletCasingLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletFlowrate_Abbreviation {
            get {
                return ResourceManager.GetString("OutletFlowrate_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletInnerTubingLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("͌Ͷͷͯͦͷ͊ͭͭͦͱ͗Ͷͪͭͤ͡\u034Fͦͯ͢͡", 771), t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletInnerTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletInnerTubingLabelKeywordWriter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletLongTubingLabel {
            get {
                return ResourceManager.GetString("OutletLongTubingLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletLongTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletLongTubingLabelKeywordWriter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletOuterTubingLabel {
            get {
                return ResourceManager.GetString("OutletOuterTubingLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletOuterTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletOuterTubingLabelKeywordWriter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletPressure {
            get {
                return ResourceManager.GetString("OutletPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletPressure_Abbreviation {
            get {
                return ResourceManager.GetString("OutletPressure_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletPressureDerivativeOfFlowrate {
            get {
                return ResourceManager.GetString("OutletPressureDerivativeOfFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletPressureNotSetMsg {
            get {
                return ResourceManager.GetString("OutletPressureNotSetMsg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletShortTubingLabel {
            get {
                return ResourceManager.GetString("OutletShortTubingLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletShortTubingLabelKeywordWriter {
            get {
                return ResourceManager.GetString("OutletShortTubingLabelKeywordWriter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutletTubingLabel {
            get {
                return ResourceManager.GetString("OutletTubingLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutOf {
            get {
                return ResourceManager.GetString("OutOf", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Output {
            get {
                return ResourceManager.GetString("Output", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputGasFlowrate {
            get {
                return ResourceManager.GetString("OutputGasFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputLiquidFlowrate {
            get {
                return ResourceManager.GetString("OutputLiquidFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputOilFlowrate {
            get {
                return ResourceManager.GetString("OutputOilFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputPressure {
            get {
                return ResourceManager.GetString("OutputPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputTotalMassFlowrate {
            get {
                return ResourceManager.GetString("OutputTotalMassFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableDefaultSortText {
            get {
                return ResourceManager.GetString("OutputVariableDefaultSortText", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableList_Complete {
            get {
                return ResourceManager.GetString("OutputVariableList_Complete", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableList_Standard {
            get {
                return ResourceManager.GetString("OutputVariableList_Standard", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableObjectType {
            get {
                return ResourceManager.GetString("OutputVariableObjectType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableSearchCaption {
            get {
                return ResourceManager.GetString("OutputVariableSearchCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariablesTabHeader {
            get {
                return ResourceManager.GetString("OutputVariablesTabHeader", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableType_Object {
            get {
                return ResourceManager.GetString("OutputVariableType_Object", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableType_Profile {
            get {
                return ResourceManager.GetString("OutputVariableType_Profile", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputVariableType_System {
            get {
                return ResourceManager.GetString("OutputVariableType_System", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutputWaterFlowrate {
            get {
                return ResourceManager.GetString("OutputWaterFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutsideDiameter {
            get {
                return ResourceManager.GetString("OutsideDiameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutsideDiameter_SN {
            get {
                return ResourceManager.GetString("OutsideDiameter_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OutsideLimitsSpecified {
            get {
                return ResourceManager.GetString("OutsideLimitsSpecified", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OV_Flowrate_factor {
            get {
                return ResourceManager.GetString("OV_Flowrate_factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OV_Flowrate_factor_SN {
            get {
                return ResourceManager.GetString("OV_Flowrate_factor_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OV_Horizontal_Distance {
            get {
                return ResourceManager.GetString("OV_Horizontal_Distance", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OV_Horizontal_Distance_SN {
            get {
                return ResourceManager.GetString("OV_Horizontal_Distance_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OV_Power_factor {
            get {
                return ResourceManager.GetString("OV_Power_factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OV_Power_factor_SN {
            get {
                return ResourceManager.GetString("OV_Power_factor_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverallOutsideDiameter {
            get {
                return ResourceManager.GetString("OverallOutsideDiameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverallUValue {
            get {
                return ResourceManager.GetString("OverallUValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Override {
            get {
                return ResourceManager.GetString("Override", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideBICs {
            get {
                return ResourceManager.GetString("OverrideBICs", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideDefaultCorrelation {
            get {
                return ResourceManager.GetString("OverrideDefaultCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideDefaultFlowCorrelation {
            get {
                return ResourceManager.GetString("OverrideDefaultFlowCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideFlowCorrelation {
            get {
                return ResourceManager.GetString("OverrideFlowCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideFlowrate {
            get {
                return ResourceManager.GetString("OverrideFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideFluidRatio {
            get {
                return ResourceManager.GetString("OverrideFluidRatio", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideGlobal {
            get {
                return ResourceManager.GetString("OverrideGlobal", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideHeatTransferOptions {
            get {
                return ResourceManager.GetString("OverrideHeatTransferOptions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OverrideOrificeCD_Label {
            get {
                return ResourceManager.GetString("OverrideOrificeCD_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Overspecified_PropertyMessage {
            get {
                return ResourceManager.GetString("Overspecified_PropertyMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string OxygenOrBacteriaExist {
            get {
                return ResourceManager.GetString("OxygenOrBacteriaExist", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PA_NoneDarcy {
            get {
                return ResourceManager.GetString("PA_NoneDarcy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PackageLicenseNotAvailable_QuickTip {
            get {
                return ResourceManager.GetString("PackageLicenseNotAvailable_QuickTip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Packer {
            get {
                return ResourceManager.GetString("Packer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PanelPosition {
            get {
                return ResourceManager.GetString("PanelPosition", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PanhandleA_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString("PanhandleA_SinglePhaseCoeffText", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PanhandleB_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString("PanhandleB_SinglePhaseCoeffText", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ParA {
            get {
                return ResourceManager.GetString("ParA", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Parachor {
            get {
                return ResourceManager.GetString("Parachor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Parameter {
            get {
                return ResourceManager.GetString("Parameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ParB {
            get {
                return ResourceManager.GetString("ParB", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PartialPenetrationSkin {
            get {
                return ResourceManager.GetString("PartialPenetrationSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Paste_Tooltip {
            get {
                return ResourceManager.GetString("Paste_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PasteAnObject {
            get {
                return ResourceManager.GetString("PasteAnObject", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PastedMultipleItems {
            get {
                return ResourceManager.GetString("PastedMultipleItems", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PasteError {
            get {
                return ResourceManager.GetString("PasteError", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PasteFromClipboard_Tooltip {
            get {
                return ResourceManager.GetString("PasteFromClipboard_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PasteMultiObjects {
            get {
                return ResourceManager.GetString("PasteMultiObjects", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PasteSizeErrorBox {
            get {
                return ResourceManager.GetString("PasteSizeErrorBox", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PathDoesNotExist {
            get {
                return ResourceManager.GetString("PathDoesNotExist", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PathNotDefined {
            get {
                return ResourceManager.GetString("PathNotDefined", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP {
            get {
                return ResourceManager.GetString("PCP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Discharge_Pressure {
            get {
                return ResourceManager.GetString("PCP_Discharge_Pressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Discharge_Pressure_SN {
            get {
                return ResourceManager.GetString("PCP_Discharge_Pressure_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Efficiency {
            get {
                return ResourceManager.GetString("PCP_Efficiency", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Efficiency_SN {
            get {
                return ResourceManager.GetString("PCP_Efficiency_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Head_in_ft {
            get {
                return ResourceManager.GetString("PCP_Head_in_ft", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Head_in_ft_SN {
            get {
                return ResourceManager.GetString("PCP_Head_in_ft_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string PCP_Head_in_psia {
            get {
                return ResourceManager.GetString("PCP_Head_in_psia", t2u3g5nvnox_t0j);
            }
        }
    }
}
