namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string Validation_Flowline_DeviationSurvey {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_Elevation {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_Elevation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_HorizontalDistance {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_HorizontalDistance", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_MeasuredDistance {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_MeasuredDistance", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastOneRow {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastOneRow", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastTwoRows {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastTwoRows", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_FirstNodeNeedsValue {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_FirstNodeNeedsValue", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_HeatTransferCoefficient {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_HeatTransferCoefficient", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_LastNodeNeedsValue {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_LastNodeNeedsValue", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_Null {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_Null", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_Temperature {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_Temperature", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_Velocity {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_Velocity", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer_PipeCoatingDetails {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer_PipeCoatingDetails", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer_PipeCoatingDetails_HeatTransferCoefficient {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer_PipeCoatingDetails_HeatTransferCoefficient", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer_PipeCoatingDetails_Thickness {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer_PipeCoatingDetails_Thickness", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_HeatTransferCoeff {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransferCoeff", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_OuterDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_OuterDiameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FLowline_OuterDiameter_UpperLimit {
            get {
                return ResourceManager.GetString("Validation_FLowline_OuterDiameter_UpperLimit", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_OuterPipeInsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_OuterPipeInsideDiameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_OuterPipeOutsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_OuterPipeOutsideDiameter", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Flowline_Triangle {
            get {
                return ResourceManager.GetString("Validation_Flowline_Triangle", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case10 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case10", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case11 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case11", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case12 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case12", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case1234 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case1234", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case5 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case5", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case6 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case6", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case7 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case7", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case8 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case8", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case9 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case9", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluid_IPR_Case9_ {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case9_", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluidlink_Fracture {
            get {
                return ResourceManager.GetString("Validation_Fluidlink_Fracture", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluidlink_Reservoir {
            get {
                return ResourceManager.GetString("Validation_Fluidlink_Reservoir", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_Fluidlink_TestDataGrid {
            get {
                return ResourceManager.GetString("Validation_Fluidlink_TestDataGrid", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FluidNameCannotBeLongerThan80 {
            get {
                return ResourceManager.GetString("Validation_FluidNameCannotBeLongerThan80", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FluidTestData {
            get {
                return ResourceManager.GetString("Validation_FluidTestData", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_FluidTestData_TestTemperature {
            get {
                return ResourceManager.GetString("Validation_FluidTestData_TestTemperature", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GasliftDepth {
            get {
                return ResourceManager.GetString("Validation_GasliftDepth", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GasliftDepthForOuterTubing {
            get {
                return ResourceManager.GetString("Validation_GasliftDepthForOuterTubing", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GasliftValveTypes {
            get {
                return ResourceManager.GetString("Validation_GasliftValveTypes", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GenericEquipment {
            get {
                return ResourceManager.GetString("Validation_GenericEquipment", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GenericPump {
            get {
                return ResourceManager.GetString("Validation_GenericPump", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GenrericEquipment_OneOfTwoRequired {
            get {
                return ResourceManager.GetString("Validation_GenrericEquipment_OneOfTwoRequired", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurvey {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurvey", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurvey_MaxValue_Lower_Than_Max_Completion_Depth {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurvey_MaxValue_Lower_Than_Max_Completion_Depth", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueOutOfFourRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueOutOfFourRequired", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueOutOfThreeRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueOutOfThreeRequired", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueOutOfTwoRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueOutOfTwoRequired", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueRequired", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GeothermalSurveyValueRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyValueRequired", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GISElevation {
            get {
                return ResourceManager.GetString("Validation_GISElevation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLDesignOperation {
            get {
                return ResourceManager.GetString("Validation_GLDesignOperation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLDiagnostics {
            get {
                return ResourceManager.GetString("Validation_GLDiagnostics", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLDiagnosticsOperation {
            get {
                return ResourceManager.GetString("Validation_GLDiagnosticsOperation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLDipOperation {
            get {
                return ResourceManager.GetString("Validation_GLDipOperation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLResponseOperation {
            get {
                return ResourceManager.GetString("Validation_GLResponseOperation", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLResponseOperationDPSensitivityCount {
            get {
                return ResourceManager.GetString("Validation_GLResponseOperationDPSensitivityCount", uhp59whgk_4xvh5);
            }
        }
        
        public static string Validation_GLResponseOperationGarRateSensitivityCount {
            get {
                return ResourceManager.GetString("Validation_GLResponseOperationGarRateSensitivityCount", uhp59whgk_4xvh5);
            }
        }
    }
}
