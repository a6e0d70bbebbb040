namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string ToolTip_GisMapLayer {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 58061), resourceCulture);
            }
        }
        
        public static string Tooltip_ImportNetworkModel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 38796), resourceCulture);
            }
        }
        
        public static string Tooltip_ImportPipesimModel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27129), resourceCulture);
            }
        }
        
        public static string Tooltip_LaunchResultInSeparateWindow {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 63408), resourceCulture);
            }
        }
        
        public static string Tooltip_MapFluids {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11624), resourceCulture);
            }
        }
        
        public static string ToolTip_RemoveEquipment {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 30370), resourceCulture);
            }
        }
        
        public static string Tooltip_SimulationSettings {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 62823), resourceCulture);
            }
        }
        
        public static string ToolTip_TaskCantRun {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48511), resourceCulture);
            }
        }
        
        public static string ToolTip_UseCasingCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 52620), resourceCulture);
            }
        }
        
        public static string ToolTip_UseCompressorCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11436), resourceCulture);
            }
        }
        
        public static string ToolTip_UseFlowlineCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56367), resourceCulture);
            }
        }
        
        public static string ToolTip_UseGasLiftCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 53474), resourceCulture);
            }
        }
        
        public static string ToolTip_UseGunCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 51606), resourceCulture);
            }
        }
        
        public static string ToolTip_UsePumpCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 29293), resourceCulture);
            }
        }
        
        public static string ToolTip_UseRiserCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 62656), resourceCulture);
            }
        }
        
        public static string ToolTip_UseTubingCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 39032), resourceCulture);
            }
        }
        
        public static string ToolTip_UseVpcCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 45348), resourceCulture);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48138), resourceCulture);
            }
        }
        
        public static string Top_Tooltip {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 9419), resourceCulture);
            }
        }
        
        public static string TopHolePressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 18528), resourceCulture);
            }
        }
        
        public static string TopMeasuredDepth {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 47289), resourceCulture);
            }
        }
        
        public static string TopMeasuredDepth_Abbreviation {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 44071), resourceCulture);
            }
        }
        
        public static string TopOutlet {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 60046), resourceCulture);
            }
        }
        
        public static string TopTVD {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48457), resourceCulture);
            }
        }
        
        public static string TopUnloadingTempType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27331), resourceCulture);
            }
        }
        
        public static string TopValveLocationType_CalcLiquidLevel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 21914), resourceCulture);
            }
        }
        
        public static string TopValveLocationType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11096), resourceCulture);
            }
        }
        
        public static string TopValveLocationType_LiquidLevel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 10457), resourceCulture);
            }
        }
        
        public static string TopValveLocationType_LiquidToSurface {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 29735), resourceCulture);
            }
        }
        
        public static string Torque {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56819), resourceCulture);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48155), resourceCulture);
            }
        }
        
        public static string Total_Injection_Gas_SN {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 25847), resourceCulture);
            }
        }
        
        public static string TotalDissolvedSolids {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 24364), resourceCulture);
            }
        }
        
        public static string TotalDistance {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 34125), resourceCulture);
            }
        }
        
        public static string TotalInjectionGasRateLabel {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 15317), resourceCulture);
            }
        }
        
        public static string TotalLength {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 49756), resourceCulture);
            }
        }
        
        public static string TotalPenetrationAvg {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 60609), resourceCulture);
            }
        }
        
        public static string TotalPenetrationAvgTooltip {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 36753), resourceCulture);
            }
        }
        
        public static string TotalPower {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 31132), resourceCulture);
            }
        }
        
        public static string TotalPressureDifference {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 17113), resourceCulture);
            }
        }
        
        public static string TotalVolumeRate {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11817), resourceCulture);
            }
        }
        
        public static string TotalVolumeRate_Abbreviation {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 33313), resourceCulture);
            }
        }
        
        public static string TrajectoryDependantParameter {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 3846), resourceCulture);
            }
        }
        
        public static string TransferFactor_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 54254), resourceCulture);
            }
        }
        
        public static string TransferFactorGradient_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 17195), resourceCulture);
            }
        }
        
        public static string TransferFactorOptions_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 59801), resourceCulture);
            }
        }
        
        public static string TransferFactorType_PinjPprod {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 47951), resourceCulture);
            }
        }
        
        public static string TransferFactorType_Pprod {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27948), resourceCulture);
            }
        }
        
        public static string TransferGradientDPType_InjectionPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 24731), resourceCulture);
            }
        }
        
        public static string TransferGradientDPType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 11716), resourceCulture);
            }
        }
        
        public static string TransferGradientDPType_ProductionPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56520), resourceCulture);
            }
        }
        
        public static string TransferGradientType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 13578), resourceCulture);
            }
        }
        
        public static string TransferGradientType_SurfaceOffset {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 50650), resourceCulture);
            }
        }
        
        public static string TransferGradientType_SurfaceOffsetDP {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 48059), resourceCulture);
            }
        }
        
        public static string Transparency {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 65198), resourceCulture);
            }
        }
        
        public static string TreatAsSource {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 27233), resourceCulture);
            }
        }
        
        public static string TreatAsSourceMsg {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 47666), resourceCulture);
            }
        }
        
        public static string TreatTransferGradientType_ClosingPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("̸̡̧̡̜̺̭̩̼̜̺̩̦̻̮̭̺̺̩̬̭̦̼̜̱̭̗̤̻̦̯̘̺̭̻̻̺̭̏̋̽", 840), resourceCulture);
            }
        }
        
        public static string TreatTransferGradientType_Label {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 42903), resourceCulture);
            }
        }
        
        public static string TreatTransferGradientType_OpeningPressure {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 37063), resourceCulture);
            }
        }
        
        public static string TreeItemDisplayNameLoadingFormat {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 38865), resourceCulture);
            }
        }
        
        public static string TreeItemDisplayNameWithCountFormat {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 56292), resourceCulture);
            }
        }
        
        public static string TrueVerticalDepth_Abbreviation {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 33378), resourceCulture);
            }
        }
        
        public static string Tubing {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 46691), resourceCulture);
            }
        }
        
        public static string Tubing_InnerTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 22081), resourceCulture);
            }
        }
        
        public static string Tubing_InnerTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 15962), resourceCulture);
            }
        }
        
        public static string Tubing_LongTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 3241), resourceCulture);
            }
        }
        
        public static string Tubing_LongTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 22915), resourceCulture);
            }
        }
        
        public static string Tubing_OuterTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 54607), resourceCulture);
            }
        }
        
        public static string Tubing_OuterTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 20528), resourceCulture);
            }
        }
        
        public static string Tubing_ShortTubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 8671), resourceCulture);
            }
        }
        
        public static string Tubing_ShortTubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 64448), resourceCulture);
            }
        }
        
        public static string Tubing_TailPipeName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 19649), resourceCulture);
            }
        }
        
        public static string Tubing_TailTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 36560), resourceCulture);
            }
        }
        
        public static string Tubing_TubingName {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 18782), resourceCulture);
            }
        }
        
        public static string Tubing_TubingTab {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 54425), resourceCulture);
            }
        }
        
        public static string TubingCatalog {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 62528), resourceCulture);
            }
        }
        
        public static string TubingCatalog_Tooltip {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 59182), resourceCulture);
            }
        }
        
        public static string TubingConfigType_ConcentricTubing {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 28512), resourceCulture);
            }
        }
        
        public static string TubingConfigType_DualString {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 65023), resourceCulture);
            }
        }
        
        public static string TubingConfigType_SingleString {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 51414), resourceCulture);
            }
        }
        
        public static string TubingConfiguration {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 13424), resourceCulture);
            }
        }
        
        public static string TubingDesign {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 33027), resourceCulture);
            }
        }
        
        public static string TubingDimensionOption_OuterDiameter {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 41034), resourceCulture);
            }
        }
        
        public static string TubingDimensionOption_WallThickness {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.StringDecryptor.Decrypt("", 44220), resourceCulture);
            }
        }
    }
}
