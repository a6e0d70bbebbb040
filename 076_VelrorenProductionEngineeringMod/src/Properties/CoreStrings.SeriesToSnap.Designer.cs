namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
       
        public static string SeriesColorBy_File {
            get {
                return ResourceManager.GetString("SeriesColorBy_File", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SeriesColorBy_SeriesData {
            get {
                return ResourceManager.GetString("SeriesColorBy_SeriesData", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesColorBy_XAxesData {
            get {
                return ResourceManager.GetString("SeriesColorBy_XAxesData", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesColorBy_YAxesData {
            get {
                return ResourceManager.GetString("SeriesColorBy_YAxesData", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesLabel {
            get {
                return ResourceManager.GetString("SeriesLabel", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_Label {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Label", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_LabelPercent {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_LabelPercent", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_LabelPercentTotal {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_LabelPercentTotal", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_LabelValue {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_LabelValue", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_Legend {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Legend", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_Percent {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Percent", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_PercentRelative {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_PercentRelative", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_PercentTotal {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_PercentTotal", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_PointIndex {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_PointIndex", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_SeriesTitle {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_SeriesTitle", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_Value {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Value", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_XValue {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_XValue", t2u3g5nvnox_t0j);
            }
        }

        public static string SeriesMarkStyle_XY {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_XY", t2u3g5nvnox_t0j);
            }
        }

        public static string SetAsWellstreamInlet {
            get {
                return ResourceManager.GetString("SetAsWellstreamInlet", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SetAsWellstreamInletOutlet {
            get {
                return ResourceManager.GetString("SetAsWellstreamInletOutlet", t2u3g5nvnox_t0j);
            }
        }

        public static string SetAsWellstreamOutlet {
            get {
                return ResourceManager.GetString("SetAsWellstreamOutlet", t2u3g5nvnox_t0j);
            }
        }

        public static string SetTemperature {
            get {
                return ResourceManager.GetString("SetTemperature", t2u3g5nvnox_t0j);
            }
        }

        public static string SetTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("SetTemperature_Abbreviation", t2u3g5nvnox_t0j);
            }
        }

        public static string SetToStandardConditions {
            get {
                return ResourceManager.GetString("SetToStandardConditions", t2u3g5nvnox_t0j);
            }
        }

        public static string SetToStandardConditions_Tooltip {
            get {
                return ResourceManager.GetString("SetToStandardConditions_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SetUnitSystem {
            get {
                return ResourceManager.GetString("SetUnitSystem", t2u3g5nvnox_t0j);
            }
        }

        public static string Severity {
            get {
                return ResourceManager.GetString("Severity", t2u3g5nvnox_t0j);
            }
        }

        public static string ShapeFactor {
            get {
                return ResourceManager.GetString("ShapeFactor", t2u3g5nvnox_t0j);
            }
        }

        public static string ShapeFile {
            get {
                return ResourceManager.GetString("ShapeFile", t2u3g5nvnox_t0j);
            }
        }

        public static string ShapeFileFilter {
            get {
                return ResourceManager.GetString("ShapeFileFilter", t2u3g5nvnox_t0j);
            }
        }

        public static string ShapeFileImportNetworkError {
            get {
                return ResourceManager.GetString("ShapeFileImportNetworkError", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShapeFileLoadingException {
            get {
                return ResourceManager.GetString("ShapeFileLoadingException", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShapeFileNotFoundException {
            get {
                return ResourceManager.GetString("ShapeFileNotFoundException", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShapefileProperty {
            get {
                return ResourceManager.GetString("ShapefileProperty", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShapeFileSetMemberMissing {
            get {
                return ResourceManager.GetString("ShapeFileSetMemberMissing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShapeFileTypeNotSupportedForNetworkImport {
            get {
                return ResourceManager.GetString("ShapeFileTypeNotSupportedForNetworkImport", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShortTubingHeadFluidTemperature {
            get {
                return ResourceManager.GetString("ShortTubingHeadFluidTemperature", t2u3g5nvnox_t0j);
            }
        }

        public static string ShotDensity {
            get {
                return ResourceManager.GetString("ShotDensity", t2u3g5nvnox_t0j);
            }
        }

        public static string Show_All_Cables {
            get {
                return ResourceManager.GetString("Show_All_Cables", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowAsRiser {
            get {
                return ResourceManager.GetString("ShowAsRiser", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShowBaseUnitsOnly {
            get {
                return ResourceManager.GetString("ShowBaseUnitsOnly", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowBubblePointPressure {
            get {
                return ResourceManager.GetString("ShowBubblePointPressure", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowChart {
            get {
                return ResourceManager.GetString("ShowChart", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowEngineConsole {
            get {
                return ResourceManager.GetString("ShowEngineConsole", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShowGrid {
            get {
                return ResourceManager.GetString("ShowGrid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShowHideCursorPos {
            get {
                return ResourceManager.GetString("ShowHideCursorPos", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowHideCursorPosTooltip {
            get {
                return ResourceManager.GetString("ShowHideCursorPosTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShowIndividualIPRs {
            get {
                return ResourceManager.GetString("ShowIndividualIPRs", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowMD {
            get {
                return ResourceManager.GetString("ShowMD", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowNetworkPlot {
            get {
                return ResourceManager.GetString("ShowNetworkPlot", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShowPower {
            get {
                return ResourceManager.GetString("ShowPower", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ShowRecommendedGuns {
            get {
                return ResourceManager.GetString("ShotDensity", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowRecommendedPumps {
            get {
                return ResourceManager.GetString("ShowRecommendedPumps", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowSimulationOutputCaption {
            get {
                return ResourceManager.GetString("ShowSimulationOutputCaption", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowTVD {
            get {
                return ResourceManager.GetString("ShowTVD", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowUnselectedMasterComponents {
            get {
                return ResourceManager.GetString("ShowUnselectedMasterComponents", t2u3g5nvnox_t0j);
            }
        }

        public static string ShowWellPlot {
            get {
                return ResourceManager.GetString("ShowWellPlot", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SimpleSingleTubingandCasing {
            get {
                return ResourceManager.GetString("SimpleSingleTubingandCasing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SimpleVerticalTemplate {
            get {
                return ResourceManager.GetString("SimpleVerticalTemplate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SimpleWell {
            get {
                return ResourceManager.GetString("SimpleWell", t2u3g5nvnox_t0j);
            }
        }

        public static string SimulationAborted {
            get {
                return ResourceManager.GetString("SimulationAborted", t2u3g5nvnox_t0j);
            }
        }

        public static string SimulationCompleted {
            get {
                return ResourceManager.GetString("SimulationCompleted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SimulationSettings {
            get {
                return ResourceManager.GetString("SimulationSettings", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SimulationTaskColumnCaption {
            get {
                return ResourceManager.GetString("SimulationTaskColumnCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SingleBranchKeyWordsCaption {
            get {
                return ResourceManager.GetString("SingleBranchKeyWordsCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SingleBranchSurfaceEquipTabRestricted {
            get {
                return ResourceManager.GetString("SingleBranchSurfaceEquipTabRestricted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SingleComponentSystem {
            get {
                return ResourceManager.GetString("SingleComponentSystem", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SingleFlowpathGeneration {
            get {
                return ResourceManager.GetString("SingleFlowpathGeneration", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinglePhase {
            get {
                return ResourceManager.GetString("SinglePhase", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinglePhaseCorrelationCaption {
            get {
                return ResourceManager.GetString("SinglePhaseCorrelationCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinglePhaseFactorCaption {
            get {
                return ResourceManager.GetString("SinglePhaseFactorCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinglePhaseMethod {
            get {
                return ResourceManager.GetString("SinglePhaseMethod", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinglePhaseMethodFactor {
            get {
                return ResourceManager.GetString("SinglePhaseMethodFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinglePoint {
            get {
                return ResourceManager.GetString("SinglePoint", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Sink {
            get {
                return ResourceManager.GetString("Sink", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Sink_ABR {
            get {
                return ResourceManager.GetString("Sink_ABR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SinkCannotHaveOutgoingConnections {
            get {
                return ResourceManager.GetString("SinkCannotHaveOutgoingConnections", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Sinks {
            get {
                return ResourceManager.GetString("Sinks", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Skin {
            get {
                return ResourceManager.GetString("Skin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinCompactedZone {
            get {
                return ResourceManager.GetString("SkinCompactedZone", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinDamagedZone {
            get {
                return ResourceManager.GetString("SkinDamagedZone", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinFactor {
            get {
                return ResourceManager.GetString("SkinFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinFracPack {
            get {
                return ResourceManager.GetString("SkinFracPack", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinGravelPack {
            get {
                return ResourceManager.GetString("SkinGravelPack", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinMethod {
            get {
                return ResourceManager.GetString("SkinMethod", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinPartialPenetration {
            get {
                return ResourceManager.GetString("SkinPartialPenetration", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SkinPerforation {
            get {
                return ResourceManager.GetString("SkinPerforation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string VELRORENLicense {
            get {
                return ResourceManager.GetString("VELRORENLicense", t2u3g5nvnox_t0j);
            }
        }

        public static string VELRORENLicenseNotFound {
            get {
                return ResourceManager.GetString("VELRORENLicenseNotFound", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SlidingSleeve {
            get {
                return ResourceManager.GetString("SlidingSleeve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SlippageFactor {
            get {
                return ResourceManager.GetString("SlippageFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SlopeN {
            get {
                return ResourceManager.GetString("SlopeN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SnapshotResultType {
            get {
                return ResourceManager.GetString("SnapshotResultType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SnapToGrid {
            get {
                return ResourceManager.GetString("SnapToGrid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string SnapToGrid_Tooltip {
            get {
                return ResourceManager.GetString("SnapToGrid_Tooltip", t2u3g5nvnox_t0j);
            }
        }
    }
}
