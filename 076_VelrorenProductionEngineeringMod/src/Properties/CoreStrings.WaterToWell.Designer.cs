namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string WaterSG {
            get {
                return ResourceManager.GetString("WaterSG", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WaterSpecificGravity {
            get {
                return ResourceManager.GetString("WaterSpecificGravity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WaterViscosityCorrelation_Krestin {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_Krestin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WaterViscosityCorrelation_McCain {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_McCain", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WaterViscosityCorrelation_Meehan {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_Meehan", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WaterViscosityCorrelation_VanWingen {
            get {
                return ResourceManager.GetString("WaterViscosityCorrelation_VanWingen", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WatsonK {
            get {
                return ResourceManager.GetString("WatsonK", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WaxLine {
            get {
                return ResourceManager.GetString("WaxLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WCutNotDefined {
            get {
                return ResourceManager.GetString("WCutNotDefined", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Weight {
            get {
                return ResourceManager.GetString("Weight", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WeightingFactor_LiquidHoldup {
            get {
                return ResourceManager.GetString("WeightingFactor_LiquidHoldup", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WeightingFactor_Pressure {
            get {
                return ResourceManager.GetString("WeightingFactor_Pressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WeightingFactor_Temperature {
            get {
                return ResourceManager.GetString("WeightingFactor_Temperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Well {
            get {
                return ResourceManager.GetString("Well", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Well_ABR {
            get {
                return ResourceManager.GetString("Well_ABR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Well_Tooltip {
            get {
                return ResourceManager.GetString("Well_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellAbsorbeFluid_Label_Label {
            get {
                return ResourceManager.GetString("WellAbsorbeFluid_Label_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellAbsorbsFluid_Label {
            get {
                return ResourceManager.GetString("WellAbsorbsFluid_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellBCLocation {
            get {
                return ResourceManager.GetString("WellBCLocation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellBCLocations_Reservoir {
            get {
                return ResourceManager.GetString("WellBCLocations_Reservoir", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellBCLocations_Surface {
            get {
                return ResourceManager.GetString("WellBCLocations_Surface", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Wellbore {
            get {
                return ResourceManager.GetString("Wellbore", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellboreFluidDensity {
            get {
                return ResourceManager.GetString("WellboreFluidDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellboreFluidType {
            get {
                return ResourceManager.GetString("WellboreFluidType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellboreSchematic {
            get {
                return ResourceManager.GetString("WellboreSchematic", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellboreViewer {
            get {
                return ResourceManager.GetString("WellboreViewer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellBottomHolePressureFlowing_Abbreviation {
            get {
                return ResourceManager.GetString("WellBottomHolePressureFlowing_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibraion_Result_TestCase_NotConverge {
            get {
                return ResourceManager.GetString("WellCalibraion_Result_TestCase_NotConverge", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_AddNewTestData_Tooltip {
            get {
                return ResourceManager.GetString("WellCalibration_AddNewTestData_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Calibration_Flow_Correlation {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_Flow_Correlation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Calibration_Parameters {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_Parameters", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Calibration_ParametersTuningResultsLabel {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_ParametersTuningResultsLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Calibration_Process_Selection {
            get {
                return ResourceManager.GetString("WellCalibration_Calibration_Process_Selection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_CalibrationParametersConsideringAllTestsLabel {
            get {
                return ResourceManager.GetString("WellCalibration_CalibrationParametersConsideringAllTestsLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_CommentInLable {
            get {
                return ResourceManager.GetString("WellCalibration_CommentInLable", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_DeleteTestData_Menu {
            get {
                return ResourceManager.GetString("WellCalibration_DeleteTestData_Menu", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_HorizontalFlowCorrelation {
            get {
                return ResourceManager.GetString("WellCalibration_HorizontalFlowCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_InitialValueMissing_ValidationMessage {
            get {
                return ResourceManager.GetString("WellCalibration_InitialValueMissing_ValidationMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Label_ActiveTests {
            get {
                return ResourceManager.GetString("WellCalibration_Label_ActiveTests", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Label_TestCount {
            get {
                return ResourceManager.GetString("WellCalibration_Label_TestCount", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_PublishCalibratedParameters {
            get {
                return ResourceManager.GetString("WellCalibration_PublishCalibratedParameters", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_PublishCalibratedParameters_ToolTips {
            get {
                return ResourceManager.GetString("WellCalibration_PublishCalibratedParameters_ToolTips", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_ResetBoundaryCondition_Content {
            get {
                return ResourceManager.GetString("WellCalibration_ResetBoundaryCondition_Content", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_ResetBoundaryCondition_Tooltip {
            get {
                return ResourceManager.GetString("WellCalibration_ResetBoundaryCondition_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Surface {
            get {
                return ResourceManager.GetString("WellCalibration_Surface", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_TestDataQualityLabel {
            get {
                return ResourceManager.GetString("WellCalibration_TestDataQualityLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_VerticalFlowCorrelation {
            get {
                return ResourceManager.GetString("WellCalibration_VerticalFlowCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibration_Well_Test_Data {
            get {
                return ResourceManager.GetString("WellCalibration_Well_Test_Data", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationElevationValue {
            get {
                return ResourceManager.GetString("WellCalibrationElevationValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_AOFP {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_AOFP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_Calibrate {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Calibrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_Choke_Bean_Size {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Choke_Bean_Size", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ConstantC {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ConstantC", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_DistributedPi_DistributedPi {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_DistributedPi_DistributedPi", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_DistributedPi_EffectiveWellLength {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_DistributedPi_EffectiveWellLength", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_Downhole_Gauge_MD {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Downhole_Gauge_MD", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_Downhole_Gauge_Pressure {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Downhole_Gauge_Pressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_Downhole_Gauge_Temperature {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Downhole_Gauge_Temperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_EffectiveWellLength {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_EffectiveWellLength", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_DischargePressure {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_DischargePressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_DischargeTemperature {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_DischargeTemperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_Frequency {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_Frequency", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_Head_Derating_Factor {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_Head_Derating_Factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_IntakePressure {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_IntakePressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_IntakeTemperature {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_IntakeTemperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ESP_Rate_Derating_Factor {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ESP_Rate_Derating_Factor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_Fetkovitch_n_exponent {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_Fetkovitch_n_exponent", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ForchheimerCoefficientA {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ForchheimerCoefficientA", t2u3g5nvnox_t0j);
            }
        }
        
        public static string WellCalibrationParameter_ForchheimerCoefficientF {
            get {
                return ResourceManager.GetString("WellCalibrationParameter_ForchheimerCoefficientF", t2u3g5nvnox_t0j);
            }
        }
    }
}
