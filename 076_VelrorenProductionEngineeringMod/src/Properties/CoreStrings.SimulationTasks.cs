namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the simulation tasks (083) read that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string Default => ResourceManager.GetString("Default", t2u3g5nvnox_t0j);

        public static string FinishedSim => ResourceManager.GetString("FinishedSim", t2u3g5nvnox_t0j);

        public static string FlowCorrelationSettings => ResourceManager.GetString("FlowCorrelationSettings", t2u3g5nvnox_t0j);

        public static string LoadingResultsProgressMessage => ResourceManager.GetString("LoadingResultsProgressMessage", t2u3g5nvnox_t0j);

        public static string SysPerformanceUpdateBackToModel_Tooltip => ResourceManager.GetString("SysPerformanceUpdateBackToModel_Tooltip", t2u3g5nvnox_t0j);

        public static string SystemAnalysis_Tooltip => ResourceManager.GetString("SystemAnalysis_Tooltip", t2u3g5nvnox_t0j);

        public static string SystemPerformancPopulateFromModele_Tootip => ResourceManager.GetString("SystemPerformancPopulateFromModele_Tootip", t2u3g5nvnox_t0j);

        public static string SystemPerformancePopulateFromModel => ResourceManager.GetString("SystemPerformancePopulateFromModel", t2u3g5nvnox_t0j);

        public static string SystemPerformanceUpdateBackToModel => ResourceManager.GetString("SystemPerformanceUpdateBackToModel", t2u3g5nvnox_t0j);

        public static string SystemPerformance_Tooltip => ResourceManager.GetString("SystemPerformance_Tooltip", t2u3g5nvnox_t0j);

        public static string SystemSensitivityMethod_Permuted => ResourceManager.GetString("SystemSensitivityMethod_Permuted", t2u3g5nvnox_t0j);

        public static string SystemSensitivityMethod_RowBased => ResourceManager.GetString("SystemSensitivityMethod_RowBased", t2u3g5nvnox_t0j);

        public static string TaskDataComparison_Tooltip => ResourceManager.GetString("TaskDataComparison_Tooltip", t2u3g5nvnox_t0j);

        public static string TaskDataMatching_Tooltip => ResourceManager.GetString("TaskDataMatching_Tooltip", t2u3g5nvnox_t0j);

        public static string TaskMessage_Completed => ResourceManager.GetString("TaskMessage_Completed", t2u3g5nvnox_t0j);

        public static string TaskMessage_CompletedWithError => ResourceManager.GetString("TaskMessage_CompletedWithError", t2u3g5nvnox_t0j);

        public static string TaskMessage_Restarting => ResourceManager.GetString("TaskMessage_Restarting", t2u3g5nvnox_t0j);

        public static string TaskMessage_Running => ResourceManager.GetString("TaskMessage_Running", t2u3g5nvnox_t0j);

        public static string TaskMessage_Stopping => ResourceManager.GetString("TaskMessage_Stopping", t2u3g5nvnox_t0j);

        public static string TaskView_OpenTempFolder_Tooltip => ResourceManager.GetString("TaskView_OpenTempFolder_Tooltip", t2u3g5nvnox_t0j);

        public static string TaskWellCalibration_Tooltip => ResourceManager.GetString("TaskWellCalibration_Tooltip", t2u3g5nvnox_t0j);

        public static string TestParameters => ResourceManager.GetString("TestParameters", t2u3g5nvnox_t0j);
    }
}
