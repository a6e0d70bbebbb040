namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string RedesignOperatingOrificeValidation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 59645), resourceCulture);
            }
        }
        
        public static string RedesignOperatingValveValidation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 30110), resourceCulture);
            }
        }
        public static string RMSValue {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 58577), resourceCulture);
            }
        }
        
        public static string RMSWeightFactor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 6610), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_DeltaP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 50225), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_DeltaP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0007", 39382), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Efficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 31860), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Efficiency_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 10107), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_free_Gas_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\r", 30645), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_free_Gas_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0006", 15723), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Liquid_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\f", 62516), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Liquid_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\n", 54157), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Pressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 26590), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Pressure_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\b", 36631), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Vol_Fraction_Gas {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0003", 55716), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Vol_Fraction_Gas_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0006", 22164), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Volume_Flowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 38934), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Inlet_Volume_Flowrate_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0001", 12064), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Outlet_Pressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 44975), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Outlet_Pressure_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000F", 20834), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Power {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 10234), resourceCulture);
            }
        }
        
        public static string RODPUMP_RP_Power_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0013", 51094), resourceCulture);
            }
        }
        public static string Route {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 25040), resourceCulture);
            }
        }
        
        public static string RunTimeError_ResultsNotCreatedPropertly {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0004", 7987), resourceCulture);
            }
        }
        
        public static string SalinityAnalysis {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0003", 25224), resourceCulture);
            }
        }
        
        public static string SalinityTypeDefaultMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000F", 23064), resourceCulture);
            }
        }
        
        public static string SaltAnalysisError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 30227), resourceCulture);
            }
        }
        
        public static string SaltComponentImportFailure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\a", 17945), resourceCulture);
            }
        }
        
        public static string Scaler {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\f", 35311), resourceCulture);
            }
        }
        
        public static string SectionType_Casing_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0012", 15007), resourceCulture);
            }
        }
        
        public static string SectionType_OpenHole_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 33010), resourceCulture);
            }
        }
        
        public static string SecureCatalogConnectionStringStub {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\t", 34557), resourceCulture);
            }
        }
        
        public static string Separator {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000F", 10587), resourceCulture);
            }
        }
        
        public static string ShotDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0017", 53516), resourceCulture);
            }
        }
        
        public static string SimpleVerticalTemplate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0003", 48133), resourceCulture);
            }
        }
        
        public static string Sink {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\f", 9181), resourceCulture);
            }
        }
        
        public static string SlidingSleevesNotAligned {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("?", 25922), resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\0", 56981), resourceCulture);
            }
        }
        
        public static string SPAN_Calculation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0011", 45424), resourceCulture);
            }
        }
        
        public static string SPANCatalogFileNameSqlite {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\r", 17844), resourceCulture);
            }
        }
        
        public static string SpanCatalogIsUpToDate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0010", 4566), resourceCulture);
            }
        }
        
        public static string Speed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0002", 46701), resourceCulture);
            }
        }
        
        public static string SpeedRpm {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0004", 34587), resourceCulture);
            }
        }
        
        public static string SpotReportCompositionDetails {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0011", 22666), resourceCulture);
            }
        }
        
        public static string SpotReportCumulativeValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000F", 55462), resourceCulture);
            }
        }
        
        public static string SpotReportFlowingFluidProps {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 6655), resourceCulture);
            }
        }
        
        public static string SpotReportFlowMap {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000F", 22137), resourceCulture);
            }
        }
        
        public static string SpotReportHeatTransferValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0012", 33655), resourceCulture);
            }
        }
        
        public static string SpotReportMultiPhaseValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0011", 6034), resourceCulture);
            }
        }
        
        public static string SpotReportPhaseEnvelope {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0010", 55874), resourceCulture);
            }
        }
        
        public static string SpotReportPiggingValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0011", 46546), resourceCulture);
            }
        }
        
        public static string SpotReportSluggingValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\t", 47082), resourceCulture);
            }
        }
        
        public static string SpotReportStockTankFluidProps {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("*", 2419), resourceCulture);
            }
        }
        
        public static string SSSV {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("(", 61003), resourceCulture);
            }
        }
        
        public static string Stability {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 17397), resourceCulture);
            }
        }
        
        public static string Stages {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0007", 122), resourceCulture);
            }
        }
        
        public static string StartEngineProcessError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\n", 43469), resourceCulture);
            }
        }
        
        public static string StaticBHT {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0002", 5611), resourceCulture);
            }
        }
        
        public static string StaticPressureDifference {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 35427), resourceCulture);
            }
        }
        
        public static string StaticReservoirPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\f", 27407), resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0006", 59244), resourceCulture);
            }
        }
        
        public static string StockTankGasDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0010", 32963), resourceCulture);
            }
        }
        
        public static string StockTankGasMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0014", 46095), resourceCulture);
            }
        }
        
        public static string StockTankGasSpecificGravity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0019", 14380), resourceCulture);
            }
        }
        
        public static string StockTankGasVolumeFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\r", 9494), resourceCulture);
            }
        }
        
        public static string StockTankGLR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000F", 13235), resourceCulture);
            }
        }
        
        public static string StockTankGOR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 35224), resourceCulture);
            }
        }
        
        public static string StockTankLGR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 59566), resourceCulture);
            }
        }
        
        public static string StockTankLiquidVolumeFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0002", 1129), resourceCulture);
            }
        }
        
        public static string StockTankMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0001", 39202), resourceCulture);
            }
        }
        
        public static string StockTankOilAPIGravity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0013", 9472), resourceCulture);
            }
        }
        
        public static string StockTankOilDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(";", 28473), resourceCulture);
            }
        }
        
        public static string StockTankOilMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0006", 33495), resourceCulture);
            }
        }
        
        public static string StockTankOilVolumeFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("?", 18080), resourceCulture);
            }
        }
        
        public static string StockTankWatercut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0015", 25018), resourceCulture);
            }
        }
        
        public static string StockTankWaterDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0010", 12195), resourceCulture);
            }
        }
        
        public static string StockTankWaterMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0011", 49250), resourceCulture);
            }
        }
        
        public static string StockTankWaterVolumeFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(";", 61289), resourceCulture);
            }
        }
        
        public static string StonewallLimitExceeded {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0016", 12542), resourceCulture);
            }
        }
        
        public static string SuctionInletGasVolumePercent {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("D", 1559), resourceCulture);
            }
        }
        
        public static string SuctionPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u000E", 26576), resourceCulture);
            }
        }
        
        public static string SuctionPressureDownstreamOfInletChoke {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("B", 57718), resourceCulture);
            }
        }
        
        public static string Surface_Injection_Pressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0018", 17881), resourceCulture);
            }
        }
        
        public static string Surface_Injection_Pressure_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u001C", 20244), resourceCulture);
            }
        }
        
        public static string SV_Absolute_Open_Flow_Potential {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("I", 39273), resourceCulture);
            }
        }
        
        public static string SV_Adder {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0004", 57170), resourceCulture);
            }
        }
        
        public static string SV_API_Gravity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("y", 6928), resourceCulture);
            }
        }
        
        public static string SV_Bean_Inside_Diameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("y", 41088), resourceCulture);
            }
        }
        
        public static string SV_Bean_Size {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0004", 43423), resourceCulture);
            }
        }
        
        public static string SV_Both_phase_flow_coefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("@", 33220), resourceCulture);
            }
        }
    }
}
