namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string DownholeEquipmentEnumType_SinglePhaseSeparator {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16717), resourceCulture);
            }
        }
        
        public static string DownholeEquipmentEnumType_SlidingSleeve {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20592), resourceCulture);
            }
        }
        
        public static string DownholeEquipmentEnumType_SSSV {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36223), resourceCulture);
            }
        }
        
        public static string DownholeEquipmentEnumType_TubingPlug {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10393), resourceCulture);
            }
        }
        
        public static string DownstreamDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 1247), resourceCulture);
            }
        }
        
        public static string DownstreamHeatCapacityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29565), resourceCulture);
            }
        }
        
        public static string DownstreamMachNumber {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51789), resourceCulture);
            }
        }
        
        public static string DownstreamPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62811), resourceCulture);
            }
        }
        
        public static string DownstreamSonicVelocity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10829), resourceCulture);
            }
        }
        
        public static string DownstreamVelocity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7875), resourceCulture);
            }
        }
        
        public static string DownstreamVelocityRatioCritical {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7088), resourceCulture);
            }
        }
        
        public static string DpToFullyOpenLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38118), resourceCulture);
            }
        }
        
        public static string DrainageRadius {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29929), resourceCulture);
            }
        }
        
        public static string DrawdownPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49509), resourceCulture);
            }
        }
        
        public static string DrawdownPressureOption_DrawdownPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24454), resourceCulture);
            }
        }
        
        public static string DrawdownPressureOption_DrawdownToAOFPRateRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22461), resourceCulture);
            }
        }
        
        public static string DrawdownPressureOption_DrawdownToReservoirPressureRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29476), resourceCulture);
            }
        }
        
        public static string DrawWellboreSchematicFromScratch {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46377), resourceCulture);
            }
        }
        
        public static string DriveType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13435), resourceCulture);
            }
        }
        
        public static string Duplicate_ManufacturerModelAlrtMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16884), resourceCulture);
            }
        }
        
        public static string Duplicate_MapServiceName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14036), resourceCulture);
            }
        }
        
        public static string DuplicateBranchException {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61044), resourceCulture);
            }
        }
        
        public static string DuplicateItemName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50692), resourceCulture);
            }
        }
        
        public static string DuplicateTemplateCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26459), resourceCulture);
            }
        }
        
        public static string DuplicateTemplateMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48988), resourceCulture);
            }
        }
        
        public static string DuplicateUnitNameText {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24531), resourceCulture);
            }
        }
        
        public static string Duty {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37365), resourceCulture);
            }
        }
        
        public static string DynamicResize {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50207), resourceCulture);
            }
        }
        
        public static string DynamicResize_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23426), resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49792), resourceCulture);
            }
        }
        
        public static string Edit_Item {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22312), resourceCulture);
            }
        }
        
        public static string Edit_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56897), resourceCulture);
            }
        }
        
        public static string Editable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37556), resourceCulture);
            }
        }
        
        public static string EditFlowline {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42283), resourceCulture);
            }
        }
        
        public static string EditFluid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55875), resourceCulture);
            }
        }
        
        public static string EditFluidWarningCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17862), resourceCulture);
            }
        }
        
        public static string EditFluidWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 35270), resourceCulture);
            }
        }
        
        public static string EditPVTPackageCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31658), resourceCulture);
            }
        }
        
        public static string EditPVTPackageWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7888), resourceCulture);
            }
        }
        
        public static string EditSelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37654), resourceCulture);
            }
        }
        
        public static string EditSelectedType_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 8975), resourceCulture);
            }
        }
        
        public static string EditWell {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25258), resourceCulture);
            }
        }
        
        public static string EditWithEllipses {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18567), resourceCulture);
            }
        }
        
        public static string Efficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59252), resourceCulture);
            }
        }
        
        public static string Efficiency_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39738), resourceCulture);
            }
        }
        
        public static string EfficiencyAtDesignCondition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 47792), resourceCulture);
            }
        }
        
        public static string EfficiencyAtDesignCondition_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32789), resourceCulture);
            }
        }
        
        public static string EfficiencyBracket {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2630), resourceCulture);
            }
        }
        
        public static string EfficiencyLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22910), resourceCulture);
            }
        }
        
        public static string Elevation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10733), resourceCulture);
            }
        }
        
        public static string ElevationCaptureFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27368), resourceCulture);
            }
        }
        
        public static string ElevationCaptureFailed_SpecifyPointsErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10463), resourceCulture);
            }
        }
        
        public static string ElevationCaptureFailed_UnsupportedSourceErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10963), resourceCulture);
            }
        }
        
        public static string ElevationCaptureSucceeded {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34695), resourceCulture);
            }
        }
        
        public static string ElevationDataSource {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9576), resourceCulture);
            }
        }
        
        public static string ElevationDifference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2632), resourceCulture);
            }
        }
        
        public static string ElevationDifference_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64680), resourceCulture);
            }
        }
        
        public static string ElevationPoints {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 41120), resourceCulture);
            }
        }
        
        public static string ElevationPressureDifference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36230), resourceCulture);
            }
        }
        
        public static string ElevationReference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48880), resourceCulture);
            }
        }
        
        public static string ElevationSouceWarning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58612), resourceCulture);
            }
        }
        
        public static string ElevationSourceType_Esri {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10232), resourceCulture);
            }
        }
        
        public static string Empty_ManufacturerAlrtMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51941), resourceCulture);
            }
        }
        
        public static string Empty_MapServiceLayers {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13617), resourceCulture);
            }
        }
        
        public static string Empty_MapServiceName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ǛǳǮǪǧǁǓǿǮǍǻǬǨǷǽǻǐǿǳǻ", 414), resourceCulture);
            }
        }
        
        public static string Empty_MapServiceUrl {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 6734), resourceCulture);
            }
        }
        
        public static string Empty_ModelAlrtMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60902), resourceCulture);
            }
        }
        
        public static string EmptyCatalog_ToolTip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27570), resourceCulture);
            }
        }
        
        public static string EmptyChokeConstraints_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30583), resourceCulture);
            }
        }
        
        public static string EmptyStringException {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62215), resourceCulture);
            }
        }
        
        public static string EmptyTemplateNameCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11509), resourceCulture);
            }
        }
        
        public static string EmptyTemplateNameMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39616), resourceCulture);
            }
        }
        
        public static string EmptyUnitNameCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 28501), resourceCulture);
            }
        }
        
        public static string EmptyUnitNameMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51068), resourceCulture);
            }
        }
        
        public static string EmptyWellbore_ArtificialLift_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 45149), resourceCulture);
            }
        }
        
        public static string EmptyWellbore_CasingAndTubingNeeded_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4450), resourceCulture);
            }
        }
        
        public static string EmptyWellbore_Completion_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19895), resourceCulture);
            }
        }
        
        public static string EmptyWellbore_DownholeEquipment_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13988), resourceCulture);
            }
        }
        
        public static string EmulsionTableType_EmulsionViscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29435), resourceCulture);
            }
        }
        
        public static string EmulsionTableType_ViscosityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55943), resourceCulture);
            }
        }
        
        public static string EmulsionViscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51469), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25781), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_Brinkman {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12376), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_ContinuousPhase {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21494), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_LevitonLeighton {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51272), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_OilWaterVolumeRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60233), resourceCulture);
            }
        }
    }
}
