namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the simulation tasks (083) read that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string Default => ResourceManager.GetString("Default", resourceCulture);

        public static string FinishedSim => ResourceManager.GetString("FinishedSim", resourceCulture);

        public static string FlowCorrelationSettings => ResourceManager.GetString("FlowCorrelationSettings", resourceCulture);

        public static string LoadingResultsProgressMessage => ResourceManager.GetString("LoadingResultsProgressMessage", resourceCulture);

        public static string SysPerformanceUpdateBackToModel_Tooltip => ResourceManager.GetString("SysPerformanceUpdateBackToModel_Tooltip", resourceCulture);

        public static string SystemAnalysis_Tooltip => ResourceManager.GetString("SystemAnalysis_Tooltip", resourceCulture);

        public static string SystemPerformancPopulateFromModele_Tootip => ResourceManager.GetString("SystemPerformancPopulateFromModele_Tootip", resourceCulture);

        public static string SystemPerformancePopulateFromModel => ResourceManager.GetString("SystemPerformancePopulateFromModel", resourceCulture);

        public static string SystemPerformanceUpdateBackToModel => ResourceManager.GetString("SystemPerformanceUpdateBackToModel", resourceCulture);

        public static string SystemPerformance_Tooltip => ResourceManager.GetString("SystemPerformance_Tooltip", resourceCulture);

        public static string SystemSensitivityMethod_Permuted => ResourceManager.GetString("SystemSensitivityMethod_Permuted", resourceCulture);

        public static string SystemSensitivityMethod_RowBased => ResourceManager.GetString("SystemSensitivityMethod_RowBased", resourceCulture);

        public static string TaskDataComparison_Tooltip => ResourceManager.GetString("TaskDataComparison_Tooltip", resourceCulture);

        public static string TaskDataMatching_Tooltip => ResourceManager.GetString("TaskDataMatching_Tooltip", resourceCulture);

        public static string TaskMessage_Completed => ResourceManager.GetString("TaskMessage_Completed", resourceCulture);

        public static string TaskMessage_CompletedWithError => ResourceManager.GetString("TaskMessage_CompletedWithError", resourceCulture);

        public static string TaskMessage_Restarting => ResourceManager.GetString("TaskMessage_Restarting", resourceCulture);

        public static string TaskMessage_Running => ResourceManager.GetString("TaskMessage_Running", resourceCulture);

        public static string TaskMessage_Stopping => ResourceManager.GetString("TaskMessage_Stopping", resourceCulture);

        public static string TaskView_OpenTempFolder_Tooltip => ResourceManager.GetString("TaskView_OpenTempFolder_Tooltip", resourceCulture);

        public static string TaskWellCalibration_Tooltip => ResourceManager.GetString("TaskWellCalibration_Tooltip", resourceCulture);

        public static string TestParameters => ResourceManager.GetString("TestParameters", resourceCulture);
    }
}
