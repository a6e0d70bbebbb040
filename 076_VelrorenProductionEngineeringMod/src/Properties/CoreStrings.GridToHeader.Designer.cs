namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string GridCopyWarningMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62241), resourceCulture);
            }
        }
        
        public static string Gridlines {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24432), resourceCulture);
            }
        }
        
        public static string Gridlines_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50715), resourceCulture);
            }
        }
        
        public static string GridSize {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22513), resourceCulture);
            }
        }
        
        public static string GridSize_Default {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2362), resourceCulture);
            }
        }
        
        public static string GridSize_Large {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25655), resourceCulture);
            }
        }
        
        public static string GridSize_Small {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30687), resourceCulture);
            }
        }
        
        public static string GridSize_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64439), resourceCulture);
            }
        }
        
        public static string GridStyle {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39551), resourceCulture);
            }
        }
        
        public static string GridStyle_Cross {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20414), resourceCulture);
            }
        }
        
        public static string GridStyle_HorizontalLines {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22968), resourceCulture);
            }
        }
        
        public static string GridStyle_Lines {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21236), resourceCulture);
            }
        }
        
        public static string GridStyle_None {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37408), resourceCulture);
            }
        }
        
        public static string GridStyle_VerticalLines {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2264), resourceCulture);
            }
        }
        
        public static string GroundConductivity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23744), resourceCulture);
            }
        }
        
        public static string GroundDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64585), resourceCulture);
            }
        }
        
        public static string GroundHeatCapacity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37141), resourceCulture);
            }
        }
        
        public static string GroundHeatCapacity_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23887), resourceCulture);
            }
        }
        
        public static string GroundThermal {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43584), resourceCulture);
            }
        }
        
        public static string GroundThermal_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50169), resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43532), resourceCulture);
            }
        }
        
        public static string Groups {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49487), resourceCulture);
            }
        }
        
        public static string GTInterpolationMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42912), resourceCulture);
            }
        }
        
        public static string Gun_Systems {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 28825), resourceCulture);
            }
        }
        
        public static string GunCatalog {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12485), resourceCulture);
            }
        }
        
        public static string GunCatalogEditor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36753), resourceCulture);
            }
        }
        
        public static string GunDiameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40650), resourceCulture);
            }
        }
        
        public static string GunOD {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42822), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_moeb45 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48944), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p120 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 15721), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p120_p40 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53452), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p120_p60 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43252), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p135_p45 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21850), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p140_p20 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 6516), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p180 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48184), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p45 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18729), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p45_pndlm {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42407), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p60 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62639), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p72 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33314), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p90 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23466), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_p99 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38096), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_pm10 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30730), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_pm20 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43524), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_pm45 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27044), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_pm60 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10005), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_pm90 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 126), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_zero {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20028), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_zero_pm35 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13592), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_zero_pm45 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12533), resourceCulture);
            }
        }
        
        public static string GunPhaseAngleType_zero_pm60 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37944), resourceCulture);
            }
        }
        
        public static string GunPosition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 1594), resourceCulture);
            }
        }
        
        public static string GunSystem {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52773), resourceCulture);
            }
        }
        
        public static string GunType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44624), resourceCulture);
            }
        }
        
        public static string GWRNotDefined {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2214), resourceCulture);
            }
        }
        
        public static string H2Fraction {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20086), resourceCulture);
            }
        }
        
        public static string H2SContaminants {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 65055), resourceCulture);
            }
        }
        
        public static string H2SFraction {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22690), resourceCulture);
            }
        }
        
        public static string HalfLength {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31508), resourceCulture);
            }
        }
        
        public static string Handle {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34544), resourceCulture);
            }
        }
        
        public static string HardwareType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32518), resourceCulture);
            }
        }
        
        public static string HasMultipleValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2327), resourceCulture);
            }
        }
        
        public static string Hazenwilliams_SinglePhaseCoeffText {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37549), resourceCulture);
            }
        }
        
        public static string Head {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5445), resourceCulture);
            }
        }
        
        public static string Header_Adder {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 65191), resourceCulture);
            }
        }
        
        public static string Header_AdvancedChokeProperties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 45678), resourceCulture);
            }
        }
        
        public static string Header_AnnulusData {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4389), resourceCulture);
            }
        }
        
        public static string Header_AuxiliaryResultsTab {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48116), resourceCulture);
            }
        }
        
        public static string Header_Coatings {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51847), resourceCulture);
            }
        }
        
        public static string Header_CoolerProperties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44450), resourceCulture);
            }
        }
        
        public static string Header_CriticalFlowIdType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61261), resourceCulture);
            }
        }
        
        public static string Header_Curve {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55881), resourceCulture);
            }
        }
        
        public static string Header_Curves {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53835), resourceCulture);
            }
        }
        
        public static string Header_DetailedInfo {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46450), resourceCulture);
            }
        }
        
        public static string Header_DeviationSurvey {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11492), resourceCulture);
            }
        }
        
        public static string Header_DeviationSurveyChart {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59810), resourceCulture);
            }
        }
        
        public static string Header_DeviationSurveys {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24707), resourceCulture);
            }
        }
        
        public static string Header_DiagnosticsResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21687), resourceCulture);
            }
        }
        
        public static string Header_DischargePressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39100), resourceCulture);
            }
        }
        
        public static string Header_DisplayMode {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21476), resourceCulture);
            }
        }
        
        public static string Header_DownstreamCooler {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51227), resourceCulture);
            }
        }
        
        public static string Header_DownstreamCoolerDuty {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 65168), resourceCulture);
            }
        }
        
        public static string Header_EquipmentResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11571), resourceCulture);
            }
        }
        
        public static string Header_FlowlineProperties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61853), resourceCulture);
            }
        }
        
        public static string Header_GasFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31158), resourceCulture);
            }
        }
        
        public static string Header_General {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64033), resourceCulture);
            }
        }
        
        public static string Header_GenericBoosterProperties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54427), resourceCulture);
            }
        }
        
        public static string Header_Geometry {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43298), resourceCulture);
            }
        }
        
        public static string Header_GeotheromalSurveys {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14676), resourceCulture);
            }
        }
        
        public static string Header_HeatTransfer {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48752), resourceCulture);
            }
        }
        
        public static string Header_HeatTransferCoefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14506), resourceCulture);
            }
        }
        
        public static string Header_HelicoAxialProperties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43587), resourceCulture);
            }
        }
        
        public static string Header_HorizontalFlowMultiPhase {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3504), resourceCulture);
            }
        }
        
        public static string Header_InjectionPointProperties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62162), resourceCulture);
            }
        }
        
        public static string Header_Limits {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 45535), resourceCulture);
            }
        }
    }
}
