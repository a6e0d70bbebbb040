namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string Header_LiqFlowrate {
            get {
                return ResourceManager.GetString("Header_LiqFlowrate", resourceCulture);
            }
        }
        
        public static string Header_Location {
            get {
                return ResourceManager.GetString("Header_Location", resourceCulture);
            }
        }
        
        public static string Header_MassFlowrate {
            get {
                return ResourceManager.GetString("Header_MassFlowrate", resourceCulture);
            }
        }
        
        public static string Header_MelteToBoosterProperties {
            get {
                return ResourceManager.GetString("Header_MelteToBoosterProperties", resourceCulture);
            }
        }
        
        public static string Header_MelteToWetGasCompressorProperties {
            get {
                return ResourceManager.GetString("Header_MelteToWetGasCompressorProperties", resourceCulture);
            }
        }
        
        public static string Header_PipeData {
            get {
                return ResourceManager.GetString("Header_PipeData", resourceCulture);
            }
        }
        
        public static string Header_PlatformData {
            get {
                return ResourceManager.GetString("Header_PlatformData", resourceCulture);
            }
        }
        
        public static string Header_PQCurve {
            get {
                return ResourceManager.GetString("Header_PQCurve", resourceCulture);
            }
        }
        
        public static string Header_Pressure {
            get {
                return ResourceManager.GetString("Header_Pressure", resourceCulture);
            }
        }
        
        public static string Header_PressureFlowrate {
            get {
                return ResourceManager.GetString("Header_PressureFlowrate", resourceCulture);
            }
        }
        
        public static string Header_PressureFlowrateBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_PressureFlowrateBoundaryConditions", resourceCulture);
            }
        }
        
        public static string Header_ProfileData {
            get {
                return ResourceManager.GetString("Header_ProfileData", resourceCulture);
            }
        }
        
        public static string Header_ProfileResults {
            get {
                return ResourceManager.GetString("Header_ProfileResults", resourceCulture);
            }
        }
        
        public static string Header_Results {
            get {
                return ResourceManager.GetString("Header_Results", resourceCulture);
            }
        }
        
        public static string Header_SinglePhase {
            get {
                return ResourceManager.GetString("Header_SinglePhase", resourceCulture);
            }
        }
        
        public static string Header_SketchOfCoatings {
            get {
                return ResourceManager.GetString("Header_SketchOfCoatings", resourceCulture);
            }
        }
        
        public static string Header_SketchOfCoatingsAndBurrial {
            get {
                return ResourceManager.GetString("Header_SketchOfCoatingsAndBurrial", resourceCulture);
            }
        }
        
        public static string Header_Summary {
            get {
                return ResourceManager.GetString("Header_Summary", resourceCulture);
            }
        }
        
        public static string Header_SurfaceEquipments {
            get {
                return ResourceManager.GetString("Header_SurfaceEquipments", resourceCulture);
            }
        }
        
        public static string Header_SystemResults {
            get {
                return ResourceManager.GetString("Header_SystemResults", resourceCulture);
            }
        }
        
        public static string Header_Table {
            get {
                return ResourceManager.GetString("Header_Table", resourceCulture);
            }
        }
        
        public static string Header_TaskDesignResults {
            get {
                return ResourceManager.GetString("Header_TaskDesignResults", resourceCulture);
            }
        }
        
        public static string Header_TaskDipResults {
            get {
                return ResourceManager.GetString("Header_TaskDipResults", resourceCulture);
            }
        }
        
        public static string Header_TaskLogs {
            get {
                return ResourceManager.GetString("Header_TaskLogs", resourceCulture);
            }
        }
        
        public static string Header_TaskNodeBranchResults {
            get {
                return ResourceManager.GetString("Header_TaskNodeBranchResults", resourceCulture);
            }
        }
        
        public static string Header_TaskOutputFileResults {
            get {
                return ResourceManager.GetString("Header_TaskOutputFileResults", resourceCulture);
            }
        }
        
        public static string Header_TaskParameters {
            get {
                return ResourceManager.GetString("Header_TaskParameters", resourceCulture);
            }
        }
        
        public static string Header_TaskProfileResults {
            get {
                return ResourceManager.GetString("Header_TaskProfileResults", resourceCulture);
            }
        }
        
        public static string Header_TaskResponseResults {
            get {
                return ResourceManager.GetString("Header_TaskResponseResults", resourceCulture);
            }
        }
        
        public static string Header_TaskResults {
            get {
                return ResourceManager.GetString("Header_TaskResults", resourceCulture);
            }
        }
        
        public static string Header_TaskResultsSummary {
            get {
                return ResourceManager.GetString("Header_TaskResultsSummary", resourceCulture);
            }
        }
        
        public static string Header_TaskSummaryFileResults {
            get {
                return ResourceManager.GetString("Header_TaskSummaryFileResults", resourceCulture);
            }
        }
        
        public static string Header_TaskSystemResults {
            get {
                return ResourceManager.GetString("Header_TaskSystemResults", resourceCulture);
            }
        }
        
        public static string Header_TaskWellCurvesResults {
            get {
                return ResourceManager.GetString("Header_TaskWellCurvesResults", resourceCulture);
            }
        }
        
        public static string Header_TemperatureFlowrate {
            get {
                return ResourceManager.GetString("Header_TemperatureFlowrate", resourceCulture);
            }
        }
        
        public static string Header_ThermalData {
            get {
                return ResourceManager.GetString("Header_ThermalData", resourceCulture);
            }
        }
        
        public static string Header_ThermalDataAirSection {
            get {
                return ResourceManager.GetString("Header_ThermalDataAirSection", resourceCulture);
            }
        }
        
        public static string Header_ThermalDataWaterSection {
            get {
                return ResourceManager.GetString("Header_ThermalDataWaterSection", resourceCulture);
            }
        }
        
        public static string Header_TwinScrewProperties {
            get {
                return ResourceManager.GetString("Header_TwinScrewProperties", resourceCulture);
            }
        }
        
        public static string Header_UpstreamCooler {
            get {
                return ResourceManager.GetString("Header_UpstreamCooler", resourceCulture);
            }
        }
        
        public static string Header_UpstreamCoolerDuty {
            get {
                return ResourceManager.GetString("Header_UpstreamCoolerDuty", resourceCulture);
            }
        }
        
        public static string Header_VendorTwinScrewProperties {
            get {
                return ResourceManager.GetString("Header_VendorTwinScrewProperties", resourceCulture);
            }
        }
        
        public static string Header_VerticalFlowMultiPhase {
            get {
                return ResourceManager.GetString("Header_VerticalFlowMultiPhase", resourceCulture);
            }
        }
        
        public static string Header_VerticalHorizontalSwapAngle {
            get {
                return ResourceManager.GetString("Header_VerticalHorizontalSwapAngle", resourceCulture);
            }
        }
        
        public static string Header_WellstreaminletBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_WellstreaminletBoundaryConditions", resourceCulture);
            }
        }
        
        public static string Header_WellstreamInletOutletBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_WellstreamInletOutletBoundaryConditions", resourceCulture);
            }
        }
        
        public static string Header_WellstreamOutletBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_WellstreamOutletBoundaryConditions", resourceCulture);
            }
        }
        
        public static string HeadFactor {
            get {
                return ResourceManager.GetString("HeadFactor", resourceCulture);
            }
        }
        
        public static string HeadParameter {
            get {
                return ResourceManager.GetString("HeadParameter", resourceCulture);
            }
        }
        
        public static string HeatCapacityRatio {
            get {
                return ResourceManager.GetString("HeatCapacityRatio", resourceCulture);
            }
        }
        
        public static string HeatDesign {
            get {
                return ResourceManager.GetString("HeatDesign", resourceCulture);
            }
        }
        
        public static string HeatExchanger {
            get {
                return ResourceManager.GetString("HeatExchanger", resourceCulture);
            }
        }
        
        public static string HeatExchanger_ABR {
            get {
                return ResourceManager.GetString("HeatExchanger_ABR", resourceCulture);
            }
        }
        
        public static string HeatExchangerPressureSpec_dischargePressure {
            get {
                return ResourceManager.GetString("HeatExchangerPressureSpec_dischargePressure", resourceCulture);
            }
        }
        
        public static string HeatExchangerPressureSpec_pressureDrop {
            get {
                return ResourceManager.GetString("HeatExchangerPressureSpec_pressureDrop", resourceCulture);
            }
        }
        
        public static string HeatTranserGridHSCColCaption {
            get {
                return ResourceManager.GetString("HeatTranserGridHSCColCaption", resourceCulture);
            }
        }
        
        public static string HeatTranserGridOverrideColCaption {
            get {
                return ResourceManager.GetString("HeatTranserGridOverrideColCaption", resourceCulture);
            }
        }
        
        public static string HeatTransfer {
            get {
                return ResourceManager.GetString("HeatTransfer", resourceCulture);
            }
        }
        
        public static string HeatTransferAverageUValue {
            get {
                return ResourceManager.GetString("HeatTransferAverageUValue", resourceCulture);
            }
        }
        
        public static string HeatTransferCalculationMethod {
            get {
                return ResourceManager.GetString("HeatTransferCalculationMethod", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficient {
            get {
                return ResourceManager.GetString("HeatTransferCoefficient", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientAirSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientAirSection", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientCalcSpecify {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientCalcSpecify", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientInputMethod {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientInputMethod", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientType {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientType", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientTypeAirSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientTypeAirSection", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientTypeWaterSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientTypeWaterSection", resourceCulture);
            }
        }
        
        public static string HeatTransferCoefficientWaterSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientWaterSection", resourceCulture);
            }
        }
        
        public static string HeatTransferData {
            get {
                return ResourceManager.GetString("HeatTransferData", resourceCulture);
            }
        }
        
        public static string HeatTransferOption_CalculateUValue {
            get {
                return ResourceManager.GetString("HeatTransferOption_CalculateUValue", resourceCulture);
            }
        }
        
        public static string HeatTransferOption_InputMultipleUValues {
            get {
                return ResourceManager.GetString("HeatTransferOption_InputMultipleUValues", resourceCulture);
            }
        }
        
        public static string HeatTransferOption_InputSingleUValue {
            get {
                return ResourceManager.GetString("HeatTransferOption_InputSingleUValue", resourceCulture);
            }
        }
        
        public static string HeatTransferOptions {
            get {
                return ResourceManager.GetString("HeatTransferOptions", resourceCulture);
            }
        }
        
        public static string HeatTransferTabHeader {
            get {
                return ResourceManager.GetString("HeatTransferTabHeader", resourceCulture);
            }
        }
        
        public static string HeatVapourisation {
            get {
                return ResourceManager.GetString("HeatVapourisation", resourceCulture);
            }
        }
        
        public static string HeelDrawdown {
            get {
                return ResourceManager.GetString("HeelDrawdown", resourceCulture);
            }
        }
        
        public static string HeepFluidHandle {
            get {
                return ResourceManager.GetString("HeepFluidHandle", resourceCulture);
            }
        }
        
        public static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string Help_Tooltip {
            get {
                return ResourceManager.GetString("Help_Tooltip", resourceCulture);
            }
        }
        
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        
        public static string History_Tooltip {
            get {
                return ResourceManager.GetString("History_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryAudioCommentaryEnabled {
            get {
                return ResourceManager.GetString("HistoryAudioCommentaryEnabled", resourceCulture);
            }
        }
        
        public static string HistoryExport_Tooltip {
            get {
                return ResourceManager.GetString("HistoryExport_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryImport_Tooltip {
            get {
                return ResourceManager.GetString("HistoryImport_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryItemChange {
            get {
                return ResourceManager.GetString("HistoryItemChange", resourceCulture);
            }
        }
    }
}
