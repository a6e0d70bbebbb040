namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string Validation_Flowline_DeviationSurvey {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_Elevation {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_Elevation", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_HorizontalDistance {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_HorizontalDistance", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_DeviationSurvey_MeasuredDistance {
            get {
                return ResourceManager.GetString("Validation_Flowline_DeviationSurvey_MeasuredDistance", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastOneRow {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastOneRow", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastTwoRows {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_DeviationSurveyTableAtLeastTwoRows", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_FirstNodeNeedsValue {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_FirstNodeNeedsValue", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_HeatTransferCoefficient {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_HeatTransferCoefficient", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_LastNodeNeedsValue {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_LastNodeNeedsValue", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_Null {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_Null", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_Temperature {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_Temperature", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_GeothermalSurvey_Velocity {
            get {
                return ResourceManager.GetString("Validation_Flowline_GeothermalSurvey_Velocity", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer_PipeCoatingDetails {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer_PipeCoatingDetails", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer_PipeCoatingDetails_HeatTransferCoefficient {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer_PipeCoatingDetails_HeatTransferCoefficient", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_HeatTransfer_PipeCoatingDetails_Thickness {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransfer_PipeCoatingDetails_Thickness", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_HeatTransferCoeff {
            get {
                return ResourceManager.GetString("Validation_Flowline_HeatTransferCoeff", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_OuterDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_OuterDiameter", resourceCulture);
            }
        }
        
        public static string Validation_FLowline_OuterDiameter_UpperLimit {
            get {
                return ResourceManager.GetString("Validation_FLowline_OuterDiameter_UpperLimit", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_OuterPipeInsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_OuterPipeInsideDiameter", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_OuterPipeOutsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_OuterPipeOutsideDiameter", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_Triangle {
            get {
                return ResourceManager.GetString("Validation_Flowline_Triangle", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case10 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case10", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case11 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case11", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case12 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case12", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case1234 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case1234", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case5 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case5", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case6 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case6", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case7 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case7", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case8 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case8", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case9 {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case9", resourceCulture);
            }
        }
        
        public static string Validation_Fluid_IPR_Case9_ {
            get {
                return ResourceManager.GetString("Validation_Fluid_IPR_Case9_", resourceCulture);
            }
        }
        
        public static string Validation_Fluidlink_Fracture {
            get {
                return ResourceManager.GetString("Validation_Fluidlink_Fracture", resourceCulture);
            }
        }
        
        public static string Validation_Fluidlink_Reservoir {
            get {
                return ResourceManager.GetString("Validation_Fluidlink_Reservoir", resourceCulture);
            }
        }
        
        public static string Validation_Fluidlink_TestDataGrid {
            get {
                return ResourceManager.GetString("Validation_Fluidlink_TestDataGrid", resourceCulture);
            }
        }
        
        public static string Validation_FluidNameCannotBeLongerThan80 {
            get {
                return ResourceManager.GetString("Validation_FluidNameCannotBeLongerThan80", resourceCulture);
            }
        }
        
        public static string Validation_FluidTestData {
            get {
                return ResourceManager.GetString("Validation_FluidTestData", resourceCulture);
            }
        }
        
        public static string Validation_FluidTestData_TestTemperature {
            get {
                return ResourceManager.GetString("Validation_FluidTestData_TestTemperature", resourceCulture);
            }
        }
        
        public static string Validation_GasliftDepth {
            get {
                return ResourceManager.GetString("Validation_GasliftDepth", resourceCulture);
            }
        }
        
        public static string Validation_GasliftDepthForOuterTubing {
            get {
                return ResourceManager.GetString("Validation_GasliftDepthForOuterTubing", resourceCulture);
            }
        }
        
        public static string Validation_GasliftValveTypes {
            get {
                return ResourceManager.GetString("Validation_GasliftValveTypes", resourceCulture);
            }
        }
        
        public static string Validation_GenericEquipment {
            get {
                return ResourceManager.GetString("Validation_GenericEquipment", resourceCulture);
            }
        }
        
        public static string Validation_GenericPump {
            get {
                return ResourceManager.GetString("Validation_GenericPump", resourceCulture);
            }
        }
        
        public static string Validation_GenrericEquipment_OneOfTwoRequired {
            get {
                return ResourceManager.GetString("Validation_GenrericEquipment_OneOfTwoRequired", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurvey {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurvey", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurvey_MaxValue_Lower_Than_Max_Completion_Depth {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurvey_MaxValue_Lower_Than_Max_Completion_Depth", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueOutOfFourRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueOutOfFourRequired", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueOutOfThreeRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueOutOfThreeRequired", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueOutOfTwoRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueOutOfTwoRequired", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurveyOneValueRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyOneValueRequired", resourceCulture);
            }
        }
        
        public static string Validation_GeothermalSurveyValueRequired {
            get {
                return ResourceManager.GetString("Validation_GeothermalSurveyValueRequired", resourceCulture);
            }
        }
        
        public static string Validation_GISElevation {
            get {
                return ResourceManager.GetString("Validation_GISElevation", resourceCulture);
            }
        }
        
        public static string Validation_GLDesignOperation {
            get {
                return ResourceManager.GetString("Validation_GLDesignOperation", resourceCulture);
            }
        }
        
        public static string Validation_GLDiagnostics {
            get {
                return ResourceManager.GetString("Validation_GLDiagnostics", resourceCulture);
            }
        }
        
        public static string Validation_GLDiagnosticsOperation {
            get {
                return ResourceManager.GetString("Validation_GLDiagnosticsOperation", resourceCulture);
            }
        }
        
        public static string Validation_GLDipOperation {
            get {
                return ResourceManager.GetString("Validation_GLDipOperation", resourceCulture);
            }
        }
        
        public static string Validation_GLResponseOperation {
            get {
                return ResourceManager.GetString("Validation_GLResponseOperation", resourceCulture);
            }
        }
        
        public static string Validation_GLResponseOperationDPSensitivityCount {
            get {
                return ResourceManager.GetString("Validation_GLResponseOperationDPSensitivityCount", resourceCulture);
            }
        }
        
        public static string Validation_GLResponseOperationGarRateSensitivityCount {
            get {
                return ResourceManager.GetString("Validation_GLResponseOperationGarRateSensitivityCount", resourceCulture);
            }
        }
    }
}
