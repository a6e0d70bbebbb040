namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string WaterSG {
            get {
                return ResourceManager.GetString("WaterSG", resourceCulture);
            }
        }
        
        public static string WaterSpecificGravity {
            get {
                return ResourceManager.GetString("WaterSpecificGravity", resourceCulture);
            }
        }
        
        public static string WaterViscosityCorrelation_Krestin {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_Krestin", resourceCulture);
            }
        }
        
        public static string WaterViscosityCorrelation_McCain {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_McCain", resourceCulture);
            }
        }
        
        public static string WaterViscosityCorrelation_Meehan {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_Meehan", resourceCulture);
            }
        }
        
        public static string WaterViscosityCorrelation_VanWingen {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_VanWingen", resourceCulture);
            }
        }
        
        public static string WatsonK {
            get {
                return ResourceManager.GetString("WatsonK", resourceCulture);
            }
        }
        
        public static string WaxLine {
            get {
                return ResourceManager.GetString("WaxLine", resourceCulture);
            }
        }
        
        public static string WCutNotDefined {
            get {
                return ResourceManager.GetString("WCutNotDefined", resourceCulture);
            }
        }
        
        public static string Weight {
            get {
                return ResourceManager.GetString("Weight", resourceCulture);
            }
        }
        
        public static string WeightingFactor_LiquidHoldup {
            get {
                return ResourceManager.GetString("WeightingFactor_LiquidHoldup", resourceCulture);
            }
        }
        
        public static string WeightingFactor_Pressure {
            get {
                return ResourceManager.GetString("WeightingFactor_Pressure", resourceCulture);
            }
        }
        
        public static string WeightingFactor_Temperature {
            get {
                return ResourceManager.GetString("WeightingFactor_Temperature", resourceCulture);
            }
        }
        
        public static string Well {
            get {
                return ResourceManager.GetString("Well", resourceCulture);
            }
        }
        
        public static string Well_ABR {
            get {
                return ResourceManager.GetString("Well_ABR", resourceCulture);
            }
        }
        
        public static string Well_Tooltip {
            get {
                return ResourceManager.GetString("Well_Tooltip", resourceCulture);
            }
        }
        
        public static string WellAbsorbeFluid_Label_Label {
            get {
                return ResourceManager.GetString("WellAbsorbeFluid_Label_Label", resourceCulture);
            }
        }
        
        public static string WellAbsorbsFluid_Label {
            get {
                return ResourceManager.GetString("WellAbsorbsFluid_Label", resourceCulture);
            }
        }
        
        public static string WellBCLocation {
            get {
                return ResourceManager.GetString("WellBCLocation", resourceCulture);
            }
        }
        
        public static string WellBCLocations_Reservoir {
            get {
                return ResourceManager.GetString("WellBCLocations_Reservoir", resourceCulture);
            }
        }
        
        public static string WellBCLocations_Surface {
            get {
                return ResourceManager.GetString("WellBCLocations_Surface", resourceCulture);
            }
        }
        
        public static string Wellbore {
            get {
                return ResourceManager.GetString("Wellbore", resourceCulture);
            }
        }
        
        public static string WellboreFluidDensity {
            get {
                return ResourceManager.GetString("WellboreFluidDensity", resourceCulture);
            }
        }
        
        public static string WellboreFluidType {
            get {
                return ResourceManager.GetString("WellboreFluidType", resourceCulture);
            }
        }
        
        public static string WellboreSchematic {
            get {
                return ResourceManager.GetString("WellboreSchematic", resourceCulture);
            }
        }
        
        public static string WellboreViewer {
            get {
                return ResourceManager.GetString("WellboreViewer", resourceCulture);
            }
        }
        
        public static string WellBottomHolePressureFlowing_Abbreviation {
            get {
                return ResourceManager.GetString("WellBottomHolePressureFlowing_Abbreviation", resourceCulture);
            }
        }
        
        public static string WellCalibraion_Result_TestCase_NotConverge {
            get {
                return ResourceManager.GetString("WellCalibraion_Result_TestCase_NotConverge", resourceCulture);
            }
        }
        
        public static string WellCalibration_AddNewTestData_Tooltip {
            get {
                return ResourceManager.GetString("WellCalibration_AddNewTestData_Tooltip", resourceCulture);
            }
        }
        
        public static string WellCalibration_Calibration_Flow_Correlation {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_Flow_Correlation", resourceCulture);
            }
        }
        
        public static string WellCalibration_Calibration_Parameters {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_Parameters", resourceCulture);
            }
        }
        
        public static string WellCalibration_Calibration_ParametersTuningResultsLabel {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_ParametersTuningResultsLabel", resourceCulture);
            }
        }
        
        public static string WellCalibration_Calibration_Process_Selection {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_Process_Selection", resourceCulture);
            }
        }
        
        public static string WellCalibration_CalibrationParametersConsideringAllTestsLabel {
            get {
                return ResourceManager.GetString("WellCalibration_CalibrationParametersConsideringAllTestsLabel", resourceCulture);
            }
        }
        
        public static string WellCalibration_CommentInLable {
            get {
                return ResourceManager.GetString("WellCalibration_CommentInLable", resourceCulture);
            }
        }
        
        public static string WellCalibration_DeleteTestData_Menu {
            get {
                return ResourceManager.GetString("WellCalibration_DeleteTestData_Menu", resourceCulture);
            }
        }
        
        public static string WellCalibration_HorizontalFlowCorrelation {
            get {
                return ResourceManager.GetString("WellCalibration_HorizontalFlowCorrelation", resourceCulture);
            }
        }
        
        public static string WellCalibration_InitialValueMissing_ValidationMessage {
            get {
                return ResourceManager.GetString("WellCalibration_InitialValueMissing_ValidationMessage", resourceCulture);
            }
        }
        
        public static string WellCalibration_Label_ActiveTests {
            get {
                return ResourceManager.GetString("WellCalibration_Label_ActiveTests", resourceCulture);
            }
        }
        
        public static string WellCalibration_Label_TestCount {
            get {
                return ResourceManager.GetString("WellCalibration_Label_TestCount", resourceCulture);
            }
        }
        
        public static string WellCalibration_PublishCalibratedParameters {
            get {
                return ResourceManager.GetString("WellCalibration_PublishCalibratedParameters", resourceCulture);
            }
        }
        
        public static string WellCalibration_PublishCalibratedParameters_ToolTips {
            get {
                return ResourceManager.GetString("WellCalibration_PublishCalibratedParameters_ToolTips", resourceCulture);
            }
        }
        
        public static string WellCalibration_ResetBoundaryCondition_Content {
            get {
                return ResourceManager.GetString("WellCalibration_ResetBoundaryCondition_Content", resourceCulture);
            }
        }
        
        public static string WellCalibration_ResetBoundaryCondition_Tooltip {
            get {
                return ResourceManager.GetString("WellCalibration_ResetBoundaryCondition_Tooltip", resourceCulture);
            }
        }
        
        public static string WellCalibration_Surface {
            get {
                return ResourceManager.GetString("WellCalibration_Surface", resourceCulture);
            }
        }
        
        public static string WellCalibration_TestDataQualityLabel {
            get {
                return ResourceManager.GetString("WellCalibration_TestDataQualityLabel", resourceCulture);
            }
        }
        
        public static string WellCalibration_VerticalFlowCorrelation {
            get {
                return ResourceManager.GetString("WellCalibration_VerticalFlowCorrelation", resourceCulture);
            }
        }
        
        public static string WellCalibration_Well_Test_Data {
            get {
                return ResourceManager.GetString("WellCalibration_Well_Test_Data", resourceCulture);
            }
        }
        
        public static string WellCalibrationElevationValue {
            get {
                return ResourceManager.GetString("WellCalibrationElevationValue", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_AOFP {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_AOFP", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_Calibrate {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Calibrate", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_Choke_Bean_Size {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Choke_Bean_Size", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ConstantC {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ConstantC", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_DistributedPi_DistributedPi {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_DistributedPi_DistributedPi", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_DistributedPi_EffectiveWellLength {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_DistributedPi_EffectiveWellLength", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_Downhole_Gauge_MD {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Downhole_Gauge_MD", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_Downhole_Gauge_Pressure {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Downhole_Gauge_Pressure", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_Downhole_Gauge_Temperature {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Downhole_Gauge_Temperature", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_EffectiveWellLength {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_EffectiveWellLength", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_DischargePressure {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_DischargePressure", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_DischargeTemperature {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_DischargeTemperature", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_Frequency {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_Frequency", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_Head_Derating_Factor {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_Head_Derating_Factor", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_IntakePressure {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_IntakePressure", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_IntakeTemperature {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_IntakeTemperature", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ESP_Rate_Derating_Factor {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_Rate_Derating_Factor", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_Fetkovitch_n_exponent {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Fetkovitch_n_exponent", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ForchheimerCoefficientA {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ForchheimerCoefficientA", resourceCulture);
            }
        }
        
        public static string WellCalibrationParameter_ForchheimerCoefficientF {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ForchheimerCoefficientF", resourceCulture);
            }
        }
    }
}
