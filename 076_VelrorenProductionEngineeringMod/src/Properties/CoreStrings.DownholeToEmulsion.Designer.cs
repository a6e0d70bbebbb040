namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string DownholeEquipmentEnumType_SinglePhaseSeparator {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16717), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquipmentEnumType_SlidingSleeve {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20592), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquipmentEnumType_SSSV {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36223), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownholeEquipmentEnumType_TubingPlug {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10393), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 1247), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamHeatCapacityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29565), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamMachNumber {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51789), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62811), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamSonicVelocity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10829), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamVelocity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7875), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DownstreamVelocityRatioCritical {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7088), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DpToFullyOpenLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38118), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DrainageRadius {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29929), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DrawdownPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49509), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DrawdownPressureOption_DrawdownPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24454), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DrawdownPressureOption_DrawdownToAOFPRateRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22461), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DrawdownPressureOption_DrawdownToReservoirPressureRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29476), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DrawWellboreSchematicFromScratch {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46377), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DriveType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13435), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Duplicate_ManufacturerModelAlrtMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16884), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Duplicate_MapServiceName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14036), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DuplicateBranchException {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61044), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DuplicateItemName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50692), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DuplicateTemplateCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26459), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DuplicateTemplateMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48988), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DuplicateUnitNameText {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24531), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Duty {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37365), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DynamicResize {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50207), t2u3g5nvnox_t0j);
            }
        }
        
        public static string DynamicResize_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23426), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49792), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Edit_Item {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22312), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Edit_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56897), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Editable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37556), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditFlowline {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42283), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditFluid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55875), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditFluidWarningCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17862), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditFluidWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 35270), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditPVTPackageCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31658), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditPVTPackageWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7888), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditSelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37654), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditSelectedType_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 8975), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditWell {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25258), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EditWithEllipses {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18567), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Efficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59252), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Efficiency_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39738), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EfficiencyAtDesignCondition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 47792), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EfficiencyAtDesignCondition_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32789), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EfficiencyBracket {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2630), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EfficiencyLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22910), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Elevation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10733), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationCaptureFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27368), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationCaptureFailed_SpecifyPointsErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10463), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationCaptureFailed_UnsupportedSourceErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10963), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationCaptureSucceeded {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34695), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationDataSource {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9576), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationDifference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2632), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationDifference_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64680), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationPoints {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 41120), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationPressureDifference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36230), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationReference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48880), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationSouceWarning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58612), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ElevationSourceType_Esri {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10232), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Empty_ManufacturerAlrtMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51941), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Empty_MapServiceLayers {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13617), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Empty_MapServiceName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ǛǳǮǪǧǁǓǿǮǍǻǬǨǷǽǻǐǿǳǻ", 414), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Empty_MapServiceUrl {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 6734), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Empty_ModelAlrtMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60902), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyCatalog_ToolTip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27570), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyChokeConstraints_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30583), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyStringException {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62215), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyTemplateNameCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11509), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyTemplateNameMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39616), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyUnitNameCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 28501), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyUnitNameMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51068), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyWellbore_ArtificialLift_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 45149), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyWellbore_CasingAndTubingNeeded_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4450), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyWellbore_Completion_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19895), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmptyWellbore_DownholeEquipment_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13988), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionTableType_EmulsionViscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29435), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionTableType_ViscosityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55943), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionViscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51469), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionViscosityMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25781), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionViscosityMethod_Brinkman {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12376), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionViscosityMethod_ContinuousPhase {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21494), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionViscosityMethod_LevitonLeighton {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51272), t2u3g5nvnox_t0j);
            }
        }
        
        public static string EmulsionViscosityMethod_OilWaterVolumeRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60233), t2u3g5nvnox_t0j);
            }
        }
    }
}
