namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyGlobalCorrosionModel {
            get {
                return ResourceManager.GetString("ApplyGlobalCorrosionModel", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyGlobalCorrosionModel_Tooltip {
            get {
                return ResourceManager.GetString("ApplyGlobalCorrosionModel_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyGlobalHeatTransfer {
            get {
                return ResourceManager.GetString("ApplyGlobalHeatTransfer", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyGlobalHeatTransfer_Tooltip {
            get {
                return ResourceManager.GetString("ApplyGlobalHeatTransfer_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyGlobalMAOPModel {
            get {
                return ResourceManager.GetString("ApplyGlobalMAOPModel", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyGlobalMAOPModel_Tooltip {
            get {
                return ResourceManager.GetString("ApplyGlobalMAOPModel_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyTunedFluidResults {
            get {
                return ResourceManager.GetString("ApplyTunedFluidResults", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ApplyTuneFluidResult_Tooltip {
            get {
                return ResourceManager.GetString("ApplyTuneFluidResult_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Aqueous {
            get {
                return ResourceManager.GetString("Aqueous", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Aqueous_Oil2 {
            get {
                return ResourceManager.GetString("Aqueous_Oil2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AqueousPhase {
            get {
                return ResourceManager.GetString("AqueousPhase", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string ArtificialLift {
            get {
                return ResourceManager.GetString("ArtificialLift", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AsphalteneLine {
            get {
                return ResourceManager.GetString("AsphalteneLine", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Asterisk {
            get {
                return ResourceManager.GetString("Asterisk", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtBP {
            get {
                return ResourceManager.GetString("AtBP", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeast3ViscosityPointsNeeded {
            get {
                return ResourceManager.GetString("AtLeast3ViscosityPointsNeeded", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneMustBeSpecified {
            get {
                return ResourceManager.GetString("AtLeastOneMustBeSpecified", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneNodalOperation {
            get {
                return ResourceManager.GetString("AtLeastOneNodalOperation", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneSection {
            get {
                return ResourceManager.GetString("AtLeastOneSection", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneSink {
            get {
                return ResourceManager.GetString("AtLeastOneSink", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneSource {
            get {
                return ResourceManager.GetString("AtLeastOneSource", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneTemplateFluid {
            get {
                return ResourceManager.GetString("AtLeastOneTemplateFluid", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtLeastOneWellString {
            get {
                return ResourceManager.GetString("AtLeastOneWellString", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtmosphericPressureWarningHeader {
            get {
                return ResourceManager.GetString("AtmosphericPressureWarningHeader", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtmosphericPressureWarningMsg {
            get {
                return ResourceManager.GetString("AtmosphericPressureWarningMsg", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AtReservoirTemperature {
            get {
                return ResourceManager.GetString("AtReservoirTemperature", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AuthorizationErrorDialogTitle {
            get {
                return ResourceManager.GetString("AuthorizationErrorDialogTitle", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AuxiliaryPerformanceCurve {
            get {
                return ResourceManager.GetString("AuxiliaryPerformanceCurve", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AuxiliaryVariableSpeedCurve {
            get {
                return ResourceManager.GetString("AuxiliaryVariableSpeedCurve", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AvailableEquipments {
            get {
                return ResourceManager.GetString("AvailableEquipments", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisLabelStyle_Auto {
            get {
                return ResourceManager.GetString("AxisLabelStyle_Auto", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisLabelStyle_Mark {
            get {
                return ResourceManager.GetString("AxisLabelStyle_Mark", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisLabelStyle_None {
            get {
                return ResourceManager.GetString("AxisLabelStyle_None", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisLabelStyle_PointValue {
            get {
                return ResourceManager.GetString("AxisLabelStyle_PointValue", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisLabelStyle_Text {
            get {
                return ResourceManager.GetString("AxisLabelStyle_Text", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisLabelStyle_Value {
            get {
                return ResourceManager.GetString("AxisLabelStyle_Value", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_Bottom {
            get {
                return ResourceManager.GetString("AxisPosition_Bottom", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_Custom {
            get {
                return ResourceManager.GetString("AxisPosition_Custom", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_FirstRight {
            get {
                return ResourceManager.GetString("AxisPosition_FirstRight", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_Left {
            get {
                return ResourceManager.GetString("AxisPosition_Left", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_Right {
            get {
                return ResourceManager.GetString("AxisPosition_Right", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_SecondRight {
            get {
                return ResourceManager.GetString("AxisPosition_SecondRight", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string AxisPosition_Top {
            get {
                return ResourceManager.GetString("AxisPosition_Top", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Azimuth {
            get {
                return ResourceManager.GetString("Azimuth", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BackgroundColor {
            get {
                return ResourceManager.GetString("BackgroundColor", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BareInAir {
            get {
                return ResourceManager.GetString("BareInAir", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BareInWater {
            get {
                return ResourceManager.GetString("BareInWater", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseFrequency {
            get {
                return ResourceManager.GetString("BaseFrequency", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseFrequencyMissingMsg {
            get {
                return ResourceManager.GetString("BaseFrequencyMissingMsg", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_ExcelPoints {
            get {
                return ResourceManager.GetString("BaseMap_ExcelPoints", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_ExcelPoints_Tooltip {
            get {
                return ResourceManager.GetString("BaseMap_ExcelPoints_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_GisCache {
            get {
                return ResourceManager.GetString("BaseMap_GisCache", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_GisCache_Tooltip {
            get {
                return ResourceManager.GetString("BaseMap_GisCache_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_GisServer {
            get {
                return ResourceManager.GetString("BaseMap_GisServer", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_GisServer_Tooltip {
            get {
                return ResourceManager.GetString("BaseMap_GisServer_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_Shapefile {
            get {
                return ResourceManager.GetString("BaseMap_Shapefile", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_Shapefile_Tooltip {
            get {
                return ResourceManager.GetString("BaseMap_Shapefile_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_TextPoints {
            get {
                return ResourceManager.GetString("BaseMap_TextPoints", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMap_TextPoints_Tooltip {
            get {
                return ResourceManager.GetString("BaseMap_TextPoints_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BasemapAddedMessage {
            get {
                return ResourceManager.GetString("BasemapAddedMessage", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BasemapAddTitle {
            get {
                return ResourceManager.GetString("BasemapAddTitle", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMapDirectory {
            get {
                return ResourceManager.GetString("BaseMapDirectory", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMapDirectoryDoesNotExist {
            get {
                return ResourceManager.GetString("BaseMapDirectoryDoesNotExist", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMapDirectoryImageMissing {
            get {
                return ResourceManager.GetString("BaseMapDirectoryImageMissing", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseMapDirectoryNotValid {
            get {
                return ResourceManager.GetString("BaseMapDirectoryNotValid", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Basemaps {
            get {
                return ResourceManager.GetString("Basemaps", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Basemaps_Tooltip {
            get {
                return ResourceManager.GetString("Basemaps_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BasePressure {
            get {
                return ResourceManager.GetString("BasePressure", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseSpeed {
            get {
                return ResourceManager.GetString("BaseSpeed", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseSpeedMissingMsg {
            get {
                return ResourceManager.GetString("BaseSpeedMissingMsg", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseStages {
            get {
                return ResourceManager.GetString("BaseStages", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BaseTemperature {
            get {
                return ResourceManager.GetString("BaseTemperature", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BCCheck {
            get {
                return ResourceManager.GetString("BCCheck", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BeanID {
            get {
                return ResourceManager.GetString("BeanID", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BeanSize {
            get {
                return ResourceManager.GetString("BeanSize", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BeginlayoutNetwork {
            get {
                return ResourceManager.GetString("BeginlayoutNetwork", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BeginningSim {
            get {
                return ResourceManager.GetString("BeginningSim", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BellowAreaLabel {
            get {
                return ResourceManager.GetString("BellowAreaLabel", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BelowBP {
            get {
                return ResourceManager.GetString("BelowBP", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BIC {
            get {
                return ResourceManager.GetString("BIC", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BICsCorrelationType_OilAndGas1 {
            get {
                return ResourceManager.GetString("BICsCorrelationType_OilAndGas1", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BICsCorrelationType_OilAndGas2 {
            get {
                return ResourceManager.GetString("BICsCorrelationType_OilAndGas2", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BICsCorrelationType_OilAndGas3 {
            get {
                return ResourceManager.GetString("BICsCorrelationType_OilAndGas3", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BICsCorrelationType_OilAndGas4 {
            get {
                return ResourceManager.GetString("BICsCorrelationType_OilAndGas4", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BICsCorrelationType_Symmetry2021 {
            get {
                return ResourceManager.GetString("BICsCorrelationType_Symmetry2021", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlackOilCalibrationModeLabel {
            get {
                return ResourceManager.GetString("BlackOilCalibrationModeLabel", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlackOilFluid_ABR {
            get {
                return ResourceManager.GetString("BlackOilFluid_ABR", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlackoilMode {
            get {
                return ResourceManager.GetString("BlackoilMode", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BlackoilMode_Tooltip {
            get {
                return ResourceManager.GetString("BlackoilMode_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BoilingPoint {
            get {
                return ResourceManager.GetString("BoilingPoint", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Bookmark {
            get {
                return ResourceManager.GetString("Bookmark", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BookmarkAdd {
            get {
                return ResourceManager.GetString("BookmarkAdd", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BookmarkAdd_Tooltip {
            get {
                return ResourceManager.GetString("BookmarkAdd_Tooltip", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BookmarkAddTitle {
            get {
                return ResourceManager.GetString("BookmarkAddTitle", resourceCulture);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string BookmarkDelete {
            get {
                return ResourceManager.GetString("BookmarkDelete", resourceCulture);
            }
        }
    }
}
