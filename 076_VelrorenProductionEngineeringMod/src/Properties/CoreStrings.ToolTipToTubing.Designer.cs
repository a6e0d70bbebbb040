namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string ToolTip_GisMapLayer {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 58061), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tooltip_ImportNetworkModel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 38796), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tooltip_ImportPipesimModel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27129), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tooltip_LaunchResultInSeparateWindow {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 63408), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tooltip_MapFluids {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11624), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_RemoveEquipment {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 30370), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tooltip_SimulationSettings {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 62823), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_TaskCantRun {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48511), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseCasingCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 52620), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseCompressorCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11436), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseFlowlineCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56367), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseGasLiftCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 53474), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseGunCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 51606), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UsePumpCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 29293), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseRiserCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 62656), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseTubingCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 39032), t2u3g5nvnox_t0j);
            }
        }
        
        public static string ToolTip_UseVpcCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 45348), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48138), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Top_Tooltip {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 9419), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopHolePressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 18528), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopMeasuredDepth {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 47289), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopMeasuredDepth_Abbreviation {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 44071), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopOutlet {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 60046), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopTVD {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48457), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopUnloadingTempType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27331), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopValveLocationType_CalcLiquidLevel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 21914), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopValveLocationType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11096), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopValveLocationType_LiquidLevel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 10457), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TopValveLocationType_LiquidToSurface {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 29735), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Torque {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56819), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48155), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Total_Injection_Gas_SN {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 25847), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalDissolvedSolids {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 24364), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalDistance {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 34125), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalInjectionGasRateLabel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 15317), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalLength {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 49756), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalPenetrationAvg {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 60609), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalPenetrationAvgTooltip {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 36753), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalPower {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 31132), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalPressureDifference {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 17113), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalVolumeRate {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11817), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TotalVolumeRate_Abbreviation {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 33313), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TrajectoryDependantParameter {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 3846), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferFactor_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 54254), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferFactorGradient_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 17195), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferFactorOptions_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 59801), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferFactorType_PinjPprod {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 47951), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferFactorType_Pprod {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27948), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferGradientDPType_InjectionPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 24731), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferGradientDPType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11716), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferGradientDPType_ProductionPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56520), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferGradientType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 13578), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferGradientType_SurfaceOffset {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 50650), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TransferGradientType_SurfaceOffsetDP {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48059), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Transparency {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 65198), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreatAsSource {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27233), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreatAsSourceMsg {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 47666), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreatTransferGradientType_ClosingPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("̸̡̧̡̜̺̭̩̼̜̺̩̦̻̮̭̺̺̩̬̭̦̼̜̱̭̗̤̻̦̯̘̺̭̻̻̺̭̏̋̽", 840), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreatTransferGradientType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 42903), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreatTransferGradientType_OpeningPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 37063), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreeItemDisplayNameLoadingFormat {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 38865), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TreeItemDisplayNameWithCountFormat {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56292), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TrueVerticalDepth_Abbreviation {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 33378), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 46691), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_InnerTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 22081), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_InnerTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 15962), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_LongTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 3241), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_LongTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 22915), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_OuterTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 54607), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_OuterTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 20528), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_ShortTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 8671), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_ShortTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 64448), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_TailPipeName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 19649), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_TailTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 36560), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_TubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 18782), t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubing_TubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 54425), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 62528), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingCatalog_Tooltip {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 59182), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingConfigType_ConcentricTubing {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 28512), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingConfigType_DualString {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 65023), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingConfigType_SingleString {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 51414), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingConfiguration {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 13424), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingDesign {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 33027), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingDimensionOption_OuterDiameter {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 41034), t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingDimensionOption_WallThickness {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 44220), t2u3g5nvnox_t0j);
            }
        }
    }
}
