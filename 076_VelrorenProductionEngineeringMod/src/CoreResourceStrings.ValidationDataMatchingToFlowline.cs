namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System.CodeDom.Compiler;
    using System.Resources;
    
    
    public partial class CoreResourceStrings {
        
        public static string Validation_DataMatchingOperation {
            get {
                return ResourceManager.GetString("Validation_DataMatchingOperation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DesignRateAboveAOFP {
            get {
                return ResourceManager.GetString("Validation_DesignRateAboveAOFP", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_Angle {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_Angle", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_AngleCannotBe90 {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_AngleCannotBe90", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_AngleLargerThanPi {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_AngleLargerThanPi", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_AngleLargerThanPii {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_AngleLargerThanPii", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_Azimuth {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_Azimuth", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DecreaseDeltaTVD {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DecreaseDeltaTVD", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaMD_BetweenLines {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMD_BetweenLines", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaMD_LessThanZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMD_LessThanZero", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaMDLessThanHDorE {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMDLessThanHDorE", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaMDLessThanZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMDLessThanZero", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaTVDCannotBeZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaTVDCannotBeZero", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltMDLessThanZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltMDLessThanZero", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_DogLeg {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DogLeg", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_MD {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_MD", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_Null {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_Null", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_ShorterThanTubing {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_ShorterThanTubing", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_ShouldBeMonotonic {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_ShouldBeMonotonic", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_ShouldBeStrictlyMonotonic {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_ShouldBeStrictlyMonotonic", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_TableMustContainAtLeastTwoRows {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TableMustContainAtLeastTwoRows", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_TVD {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TVD", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_TVDShouldBeLargerThan {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TVDShouldBeLargerThan", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DeviationSurvey_TVDShouldBeLessThan {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TVDShouldBeLessThan", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DiagnosticType {
            get {
                return ResourceManager.GetString("Validation_DiagnosticType", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DistributedCompletionModel_WellRw {
            get {
                return ResourceManager.GetString("Validation_DistributedCompletionModel_WellRw", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Downhole {
            get {
                return ResourceManager.GetString("Validation_Downhole", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DownholeEquipment {
            get {
                return ResourceManager.GetString("Validation_DownholeEquipment", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DownholeLocation_BottomMD {
            get {
                return ResourceManager.GetString("Validation_DownholeLocation_BottomMD", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DownholeLocation_DistributedCompletion_MDrelation {
            get {
                return ResourceManager.GetString("Validation_DownholeLocation_DistributedCompletion_MDrelation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DownholeLocation_TopMD {
            get {
                return ResourceManager.GetString("Validation_DownholeLocation_TopMD", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DualString_Multi_Artificial {
            get {
                return ResourceManager.GetString("Validation_DualString_Multi_Artificial", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DualStringPortSize {
            get {
                return ResourceManager.GetString("Validation_DualStringPortSize", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DualStringPressureAndTemperature {
            get {
                return ResourceManager.GetString("Validation_DualStringPressureAndTemperature", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DummyGasLiftNotSupportedInAdvanced {
            get {
                return ResourceManager.GetString("Validation_DummyGasLiftNotSupportedInAdvanced", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_DuplicateSensitivities {
            get {
                return ResourceManager.GetString("Validation_DuplicateSensitivities", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Effective_Horizontal_Well_Length {
            get {
                return ResourceManager.GetString("Validation_Effective_Horizontal_Well_Length", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_EmulsionViscosity {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_EmulsionViscosity", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_ViscosityRatio {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_ViscosityRatio", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_Watercut {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_Watercut", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_WatercutZero {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_WatercutZero", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_EnableMultiPointing {
            get {
                return ResourceManager.GetString("Validation_EnableMultiPointing", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_EngineKeywords {
            get {
                return ResourceManager.GetString("Validation_EngineKeywords", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESP {
            get {
                return ResourceManager.GetString("Validation_ESP", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESP_AbovePacker_Exist {
            get {
                return ResourceManager.GetString("Validation_ESP_AbovePacker_Exist", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESP_Diameter {
            get {
                return ResourceManager.GetString("Validation_ESP_Diameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESP_Diameter_NotFit {
            get {
                return ResourceManager.GetString("Validation_ESP_Diameter_NotFit", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESP_In_Outer_AboveTubinPlug_In_Concentric {
            get {
                return ResourceManager.GetString("Validation_ESP_In_Outer_AboveTubinPlug_In_Concentric", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESP_Slippage_Factor {
            get {
                return ResourceManager.GetString("Validation_ESP_Slippage_Factor", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESPDesign {
            get {
                return ResourceManager.GetString("Validation_ESPDesign", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESPDesignOperation {
            get {
                return ResourceManager.GetString("Validation_ESPDesignOperation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_ESPDWellHead {
            get {
                return ResourceManager.GetString("Validation_ESPDWellHead", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Expander {
            get {
                return ResourceManager.GetString("Validation_Expander", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FlowControlValve_Can_Only_Be_Placed_On_LongTubing_And_Tail_Pipe {
            get {
                return ResourceManager.GetString("Validation_FlowControlValve_Can_Only_Be_Placed_On_LongTubing_And_Tail_Pipe", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FlowControlValve_Sensitivities_Combined {
            get {
                return ResourceManager.GetString("Validation_FlowControlValve_Sensitivities_Combined", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FlowControlValve_Sensitivities_Selected {
            get {
                return ResourceManager.GetString("Validation_FlowControlValve_Sensitivities_Selected", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FlowCorrelationSwapAngel {
            get {
                return ResourceManager.GetString("Validation_FlowCorrelationSwapAngel", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline {
            get {
                return ResourceManager.GetString("Validation_Flowline", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_CalculatedOuterPipeOutsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedOuterPipeOutsideDiameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_CalculatedOuterPipeWallThickness {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedOuterPipeWallThickness", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_CalculatedOutsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedOutsideDiameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_CalculatedWallThickness {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedWallThickness", uhp59whgk_4xvh5);
            }
        }
    }
}
