namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string Header_LiqFlowrate {
            get {
                return ResourceManager.GetString("Header_LiqFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_Location {
            get {
                return ResourceManager.GetString("Header_Location", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_MassFlowrate {
            get {
                return ResourceManager.GetString("Header_MassFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_MelteToBoosterProperties {
            get {
                return ResourceManager.GetString("Header_MelteToBoosterProperties", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_MelteToWetGasCompressorProperties {
            get {
                return ResourceManager.GetString("Header_MelteToWetGasCompressorProperties", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_PipeData {
            get {
                return ResourceManager.GetString("Header_PipeData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_PlatformData {
            get {
                return ResourceManager.GetString("Header_PlatformData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_PQCurve {
            get {
                return ResourceManager.GetString("Header_PQCurve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_Pressure {
            get {
                return ResourceManager.GetString("Header_Pressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_PressureFlowrate {
            get {
                return ResourceManager.GetString("Header_PressureFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_PressureFlowrateBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_PressureFlowrateBoundaryConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_ProfileData {
            get {
                return ResourceManager.GetString("Header_ProfileData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_ProfileResults {
            get {
                return ResourceManager.GetString("Header_ProfileResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_Results {
            get {
                return ResourceManager.GetString("Header_Results", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_SinglePhase {
            get {
                return ResourceManager.GetString("Header_SinglePhase", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_SketchOfCoatings {
            get {
                return ResourceManager.GetString("Header_SketchOfCoatings", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_SketchOfCoatingsAndBurrial {
            get {
                return ResourceManager.GetString("Header_SketchOfCoatingsAndBurrial", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_Summary {
            get {
                return ResourceManager.GetString("Header_Summary", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_SurfaceEquipments {
            get {
                return ResourceManager.GetString("Header_SurfaceEquipments", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_SystemResults {
            get {
                return ResourceManager.GetString("Header_SystemResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_Table {
            get {
                return ResourceManager.GetString("Header_Table", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskDesignResults {
            get {
                return ResourceManager.GetString("Header_TaskDesignResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskDipResults {
            get {
                return ResourceManager.GetString("Header_TaskDipResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskLogs {
            get {
                return ResourceManager.GetString("Header_TaskLogs", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskNodeBranchResults {
            get {
                return ResourceManager.GetString("Header_TaskNodeBranchResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskOutputFileResults {
            get {
                return ResourceManager.GetString("Header_TaskOutputFileResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskParameters {
            get {
                return ResourceManager.GetString("Header_TaskParameters", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskProfileResults {
            get {
                return ResourceManager.GetString("Header_TaskProfileResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskResponseResults {
            get {
                return ResourceManager.GetString("Header_TaskResponseResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskResults {
            get {
                return ResourceManager.GetString("Header_TaskResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskResultsSummary {
            get {
                return ResourceManager.GetString("Header_TaskResultsSummary", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskSummaryFileResults {
            get {
                return ResourceManager.GetString("Header_TaskSummaryFileResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskSystemResults {
            get {
                return ResourceManager.GetString("Header_TaskSystemResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TaskWellCurvesResults {
            get {
                return ResourceManager.GetString("Header_TaskWellCurvesResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TemperatureFlowrate {
            get {
                return ResourceManager.GetString("Header_TemperatureFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_ThermalData {
            get {
                return ResourceManager.GetString("Header_ThermalData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_ThermalDataAirSection {
            get {
                return ResourceManager.GetString("Header_ThermalDataAirSection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_ThermalDataWaterSection {
            get {
                return ResourceManager.GetString("Header_ThermalDataWaterSection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_TwinScrewProperties {
            get {
                return ResourceManager.GetString("Header_TwinScrewProperties", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_UpstreamCooler {
            get {
                return ResourceManager.GetString("Header_UpstreamCooler", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_UpstreamCoolerDuty {
            get {
                return ResourceManager.GetString("Header_UpstreamCoolerDuty", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_VendorTwinScrewProperties {
            get {
                return ResourceManager.GetString("Header_VendorTwinScrewProperties", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_VerticalFlowMultiPhase {
            get {
                return ResourceManager.GetString("Header_VerticalFlowMultiPhase", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_VerticalHorizontalSwapAngle {
            get {
                return ResourceManager.GetString("Header_VerticalHorizontalSwapAngle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_WellstreaminletBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_WellstreaminletBoundaryConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_WellstreamInletOutletBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_WellstreamInletOutletBoundaryConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Header_WellstreamOutletBoundaryConditions {
            get {
                return ResourceManager.GetString("Header_WellstreamOutletBoundaryConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeadFactor {
            get {
                return ResourceManager.GetString("HeadFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeadParameter {
            get {
                return ResourceManager.GetString("HeadParameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatCapacityRatio {
            get {
                return ResourceManager.GetString("HeatCapacityRatio", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatDesign {
            get {
                return ResourceManager.GetString("HeatDesign", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatExchanger {
            get {
                return ResourceManager.GetString("HeatExchanger", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatExchanger_ABR {
            get {
                return ResourceManager.GetString("HeatExchanger_ABR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatExchangerPressureSpec_dischargePressure {
            get {
                return ResourceManager.GetString("HeatExchangerPressureSpec_dischargePressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatExchangerPressureSpec_pressureDrop {
            get {
                return ResourceManager.GetString("HeatExchangerPressureSpec_pressureDrop", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTranserGridHSCColCaption {
            get {
                return ResourceManager.GetString("HeatTranserGridHSCColCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTranserGridOverrideColCaption {
            get {
                return ResourceManager.GetString("HeatTranserGridOverrideColCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransfer {
            get {
                return ResourceManager.GetString("HeatTransfer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferAverageUValue {
            get {
                return ResourceManager.GetString("HeatTransferAverageUValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCalculationMethod {
            get {
                return ResourceManager.GetString("HeatTransferCalculationMethod", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficient {
            get {
                return ResourceManager.GetString("HeatTransferCoefficient", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientAirSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientAirSection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientCalcSpecify {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientCalcSpecify", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientInputMethod {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientInputMethod", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientType {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientTypeAirSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientTypeAirSection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientTypeWaterSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientTypeWaterSection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferCoefficientWaterSection {
            get {
                return ResourceManager.GetString("HeatTransferCoefficientWaterSection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferData {
            get {
                return ResourceManager.GetString("HeatTransferData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferOption_CalculateUValue {
            get {
                return ResourceManager.GetString("HeatTransferOption_CalculateUValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferOption_InputMultipleUValues {
            get {
                return ResourceManager.GetString("HeatTransferOption_InputMultipleUValues", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferOption_InputSingleUValue {
            get {
                return ResourceManager.GetString("HeatTransferOption_InputSingleUValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferOptions {
            get {
                return ResourceManager.GetString("HeatTransferOptions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatTransferTabHeader {
            get {
                return ResourceManager.GetString("HeatTransferTabHeader", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeatVapourisation {
            get {
                return ResourceManager.GetString("HeatVapourisation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeelDrawdown {
            get {
                return ResourceManager.GetString("HeelDrawdown", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HeepFluidHandle {
            get {
                return ResourceManager.GetString("HeepFluidHandle", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Height {
            get {
                return ResourceManager.GetString("Height", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Help_Tooltip {
            get {
                return ResourceManager.GetString("Help_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string History {
            get {
                return ResourceManager.GetString("History", t2u3g5nvnox_t0j);
            }
        }
        
        public static string History_Tooltip {
            get {
                return ResourceManager.GetString("History_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryAudioCommentaryEnabled {
            get {
                return ResourceManager.GetString("HistoryAudioCommentaryEnabled", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryExport_Tooltip {
            get {
                return ResourceManager.GetString("HistoryExport_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryImport_Tooltip {
            get {
                return ResourceManager.GetString("HistoryImport_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryItemChange {
            get {
                return ResourceManager.GetString("HistoryItemChange", t2u3g5nvnox_t0j);
            }
        }
    }
}
