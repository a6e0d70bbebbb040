namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
       
        public static string SeriesColorBy_File {
            get {
                return ResourceManager.GetString("SeriesColorBy_File", resourceCulture);
            }
        }
        
        public static string SeriesColorBy_SeriesData {
            get {
                return ResourceManager.GetString("SeriesColorBy_SeriesData", resourceCulture);
            }
        }

        public static string SeriesColorBy_XAxesData {
            get {
                return ResourceManager.GetString("SeriesColorBy_XAxesData", resourceCulture);
            }
        }

        public static string SeriesColorBy_YAxesData {
            get {
                return ResourceManager.GetString("SeriesColorBy_YAxesData", resourceCulture);
            }
        }

        public static string SeriesLabel {
            get {
                return ResourceManager.GetString("SeriesLabel", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_Label {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Label", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_LabelPercent {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_LabelPercent", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_LabelPercentTotal {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_LabelPercentTotal", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_LabelValue {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_LabelValue", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_Legend {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Legend", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_Percent {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Percent", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_PercentRelative {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_PercentRelative", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_PercentTotal {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_PercentTotal", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_PointIndex {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_PointIndex", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_SeriesTitle {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_SeriesTitle", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_Value {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_Value", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_XValue {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_XValue", resourceCulture);
            }
        }

        public static string SeriesMarkStyle_XY {
            get {
                return ResourceManager.GetString("SeriesMarkStyle_XY", resourceCulture);
            }
        }

        public static string SetAsWellstreamInlet {
            get {
                return ResourceManager.GetString("SetAsWellstreamInlet", resourceCulture);
            }
        }
        
        public static string SetAsWellstreamInletOutlet {
            get {
                return ResourceManager.GetString("SetAsWellstreamInletOutlet", resourceCulture);
            }
        }

        public static string SetAsWellstreamOutlet {
            get {
                return ResourceManager.GetString("SetAsWellstreamOutlet", resourceCulture);
            }
        }

        public static string SetTemperature {
            get {
                return ResourceManager.GetString("SetTemperature", resourceCulture);
            }
        }

        public static string SetTemperature_Abbreviation {
            get {
                return ResourceManager.GetString("SetTemperature_Abbreviation", resourceCulture);
            }
        }

        public static string SetToStandardConditions {
            get {
                return ResourceManager.GetString("SetToStandardConditions", resourceCulture);
            }
        }

        public static string SetToStandardConditions_Tooltip {
            get {
                return ResourceManager.GetString("SetToStandardConditions_Tooltip", resourceCulture);
            }
        }
        
        public static string SetUnitSystem {
            get {
                return ResourceManager.GetString("SetUnitSystem", resourceCulture);
            }
        }

        public static string Severity {
            get {
                return ResourceManager.GetString("Severity", resourceCulture);
            }
        }

        public static string ShapeFactor {
            get {
                return ResourceManager.GetString("ShapeFactor", resourceCulture);
            }
        }

        public static string ShapeFile {
            get {
                return ResourceManager.GetString("ShapeFile", resourceCulture);
            }
        }

        public static string ShapeFileFilter {
            get {
                return ResourceManager.GetString("ShapeFileFilter", resourceCulture);
            }
        }

        public static string ShapeFileImportNetworkError {
            get {
                return ResourceManager.GetString("ShapeFileImportNetworkError", resourceCulture);
            }
        }
        
        public static string ShapeFileLoadingException {
            get {
                return ResourceManager.GetString("ShapeFileLoadingException", resourceCulture);
            }
        }
        
        public static string ShapeFileNotFoundException {
            get {
                return ResourceManager.GetString("ShapeFileNotFoundException", resourceCulture);
            }
        }
        
        public static string ShapefileProperty {
            get {
                return ResourceManager.GetString("ShapefileProperty", resourceCulture);
            }
        }
        
        public static string ShapeFileSetMemberMissing {
            get {
                return ResourceManager.GetString("ShapeFileSetMemberMissing", resourceCulture);
            }
        }
        
        public static string ShapeFileTypeNotSupportedForNetworkImport {
            get {
                return ResourceManager.GetString("ShapeFileTypeNotSupportedForNetworkImport", resourceCulture);
            }
        }
        
        public static string ShortTubingHeadFluidTemperature {
            get {
                return ResourceManager.GetString("ShortTubingHeadFluidTemperature", resourceCulture);
            }
        }

        public static string ShotDensity {
            get {
                return ResourceManager.GetString("ShotDensity", resourceCulture);
            }
        }

        public static string Show_All_Cables {
            get {
                return ResourceManager.GetString("Show_All_Cables", resourceCulture);
            }
        }

        public static string ShowAsRiser {
            get {
                return ResourceManager.GetString("ShowAsRiser", resourceCulture);
            }
        }
        
        public static string ShowBaseUnitsOnly {
            get {
                return ResourceManager.GetString("ShowBaseUnitsOnly", resourceCulture);
            }
        }

        public static string ShowBubblePointPressure {
            get {
                return ResourceManager.GetString("ShowBubblePointPressure", resourceCulture);
            }
        }

        public static string ShowChart {
            get {
                return ResourceManager.GetString("ShowChart", resourceCulture);
            }
        }

        public static string ShowEngineConsole {
            get {
                return ResourceManager.GetString("ShowEngineConsole", resourceCulture);
            }
        }
        
        public static string ShowGrid {
            get {
                return ResourceManager.GetString("ShowGrid", resourceCulture);
            }
        }
        
        public static string ShowHideCursorPos {
            get {
                return ResourceManager.GetString("ShowHideCursorPos", resourceCulture);
            }
        }

        public static string ShowHideCursorPosTooltip {
            get {
                return ResourceManager.GetString("ShowHideCursorPosTooltip", resourceCulture);
            }
        }
        
        public static string ShowIndividualIPRs {
            get {
                return ResourceManager.GetString("ShowIndividualIPRs", resourceCulture);
            }
        }

        public static string ShowMD {
            get {
                return ResourceManager.GetString("ShowMD", resourceCulture);
            }
        }

        public static string ShowNetworkPlot {
            get {
                return ResourceManager.GetString("ShowNetworkPlot", resourceCulture);
            }
        }
        
        public static string ShowPower {
            get {
                return ResourceManager.GetString("ShowPower", resourceCulture);
            }
        }
        
        public static string ShowRecommendedGuns {
            get {
                return ResourceManager.GetString("ShotDensity", resourceCulture);
            }
        }

        public static string ShowRecommendedPumps {
            get {
                return ResourceManager.GetString("ShowRecommendedPumps", resourceCulture);
            }
        }

        public static string ShowSimulationOutputCaption {
            get {
                return ResourceManager.GetString("ShowSimulationOutputCaption", resourceCulture);
            }
        }

        public static string ShowTVD {
            get {
                return ResourceManager.GetString("ShowTVD", resourceCulture);
            }
        }

        public static string ShowUnselectedMasterComponents {
            get {
                return ResourceManager.GetString("ShowUnselectedMasterComponents", resourceCulture);
            }
        }

        public static string ShowWellPlot {
            get {
                return ResourceManager.GetString("ShowWellPlot", resourceCulture);
            }
        }
        
        public static string SimpleSingleTubingandCasing {
            get {
                return ResourceManager.GetString("SimpleSingleTubingandCasing", resourceCulture);
            }
        }
        
        public static string SimpleVerticalTemplate {
            get {
                return ResourceManager.GetString("SimpleVerticalTemplate", resourceCulture);
            }
        }
        
        public static string SimpleWell {
            get {
                return ResourceManager.GetString("SimpleWell", resourceCulture);
            }
        }

        public static string SimulationAborted {
            get {
                return ResourceManager.GetString("SimulationAborted", resourceCulture);
            }
        }

        public static string SimulationCompleted {
            get {
                return ResourceManager.GetString("SimulationCompleted", resourceCulture);
            }
        }
        
        public static string SimulationSettings {
            get {
                return ResourceManager.GetString("SimulationSettings", resourceCulture);
            }
        }
        
        public static string SimulationTaskColumnCaption {
            get {
                return ResourceManager.GetString("SimulationTaskColumnCaption", resourceCulture);
            }
        }
        
        public static string SingleBranchKeyWordsCaption {
            get {
                return ResourceManager.GetString("SingleBranchKeyWordsCaption", resourceCulture);
            }
        }
        
        public static string SingleBranchSurfaceEquipTabRestricted {
            get {
                return ResourceManager.GetString("SingleBranchSurfaceEquipTabRestricted", resourceCulture);
            }
        }
        
        public static string SingleComponentSystem {
            get {
                return ResourceManager.GetString("SingleComponentSystem", resourceCulture);
            }
        }
        
        public static string SingleFlowpathGeneration {
            get {
                return ResourceManager.GetString("SingleFlowpathGeneration", resourceCulture);
            }
        }
        
        public static string SinglePhase {
            get {
                return ResourceManager.GetString("SinglePhase", resourceCulture);
            }
        }
        
        public static string SinglePhaseCorrelationCaption {
            get {
                return ResourceManager.GetString("SinglePhaseCorrelationCaption", resourceCulture);
            }
        }
        
        public static string SinglePhaseFactorCaption {
            get {
                return ResourceManager.GetString("SinglePhaseFactorCaption", resourceCulture);
            }
        }
        
        public static string SinglePhaseMethod {
            get {
                return ResourceManager.GetString("SinglePhaseMethod", resourceCulture);
            }
        }
        
        public static string SinglePhaseMethodFactor {
            get {
                return ResourceManager.GetString("SinglePhaseMethodFactor", resourceCulture);
            }
        }
        
        public static string SinglePoint {
            get {
                return ResourceManager.GetString("SinglePoint", resourceCulture);
            }
        }
        
        public static string Sink {
            get {
                return ResourceManager.GetString("Sink", resourceCulture);
            }
        }
        
        public static string Sink_ABR {
            get {
                return ResourceManager.GetString("Sink_ABR", resourceCulture);
            }
        }
        
        public static string SinkCannotHaveOutgoingConnections {
            get {
                return ResourceManager.GetString("SinkCannotHaveOutgoingConnections", resourceCulture);
            }
        }
        
        public static string Sinks {
            get {
                return ResourceManager.GetString("Sinks", resourceCulture);
            }
        }
        
        public static string Skin {
            get {
                return ResourceManager.GetString("Skin", resourceCulture);
            }
        }
        
        public static string SkinCompactedZone {
            get {
                return ResourceManager.GetString("SkinCompactedZone", resourceCulture);
            }
        }
        
        public static string SkinDamagedZone {
            get {
                return ResourceManager.GetString("SkinDamagedZone", resourceCulture);
            }
        }
        
        public static string SkinFactor {
            get {
                return ResourceManager.GetString("SkinFactor", resourceCulture);
            }
        }
        
        public static string SkinFracPack {
            get {
                return ResourceManager.GetString("SkinFracPack", resourceCulture);
            }
        }
        
        public static string SkinGravelPack {
            get {
                return ResourceManager.GetString("SkinGravelPack", resourceCulture);
            }
        }
        
        public static string SkinMethod {
            get {
                return ResourceManager.GetString("SkinMethod", resourceCulture);
            }
        }
        
        public static string SkinPartialPenetration {
            get {
                return ResourceManager.GetString("SkinPartialPenetration", resourceCulture);
            }
        }
        
        public static string SkinPerforation {
            get {
                return ResourceManager.GetString("SkinPerforation", resourceCulture);
            }
        }
        
        public static string VELRORENLicense {
            get {
                return ResourceManager.GetString("VELRORENLicense", resourceCulture);
            }
        }

        public static string VELRORENLicenseNotFound {
            get {
                return ResourceManager.GetString("VELRORENLicenseNotFound", resourceCulture);
            }
        }
        
        public static string SlidingSleeve {
            get {
                return ResourceManager.GetString("SlidingSleeve", resourceCulture);
            }
        }
        
        public static string SlippageFactor {
            get {
                return ResourceManager.GetString("SlippageFactor", resourceCulture);
            }
        }
        
        public static string SlopeN {
            get {
                return ResourceManager.GetString("SlopeN", resourceCulture);
            }
        }
        
        public static string SnapshotResultType {
            get {
                return ResourceManager.GetString("SnapshotResultType", resourceCulture);
            }
        }
        
        public static string SnapToGrid {
            get {
                return ResourceManager.GetString("SnapToGrid", resourceCulture);
            }
        }
        
        public static string SnapToGrid_Tooltip {
            get {
                return ResourceManager.GetString("SnapToGrid_Tooltip", resourceCulture);
            }
        }
    }
}
