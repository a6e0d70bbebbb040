namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the results viewers (080) read that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string Case => ResourceManager.GetString("Case", t2u3g5nvnox_t0j);

        public static string DataMatchingIllConditionedMessage => ResourceManager.GetString("DataMatchingIllConditionedMessage", t2u3g5nvnox_t0j);

        public static string DataMatchingIllConditionedToolTip => ResourceManager.GetString("DataMatchingIllConditionedToolTip", t2u3g5nvnox_t0j);

        public static string DeltaP_Abbreviation => ResourceManager.GetString("DeltaP_Abbreviation", t2u3g5nvnox_t0j);

        public static string DeltaP_Abbreviation_ChokeAndSSSV => ResourceManager.GetString("DeltaP_Abbreviation_ChokeAndSSSV", t2u3g5nvnox_t0j);

        public static string DeltaT_Abbreviation => ResourceManager.GetString("DeltaT_Abbreviation", t2u3g5nvnox_t0j);

        public static string FlowingBHP => ResourceManager.GetString("FlowingBHP", t2u3g5nvnox_t0j);

        public static string FlowingBHT => ResourceManager.GetString("FlowingBHT", t2u3g5nvnox_t0j);

        public static string LiquidRate => ResourceManager.GetString("LiquidRate", t2u3g5nvnox_t0j);

        public static string SwapAngle => ResourceManager.GetString("SwapAngle", t2u3g5nvnox_t0j);

        public static string SystemResults => ResourceManager.GetString("SystemResults", t2u3g5nvnox_t0j);

        public static string TabItem_VFPTableIncludeTemperature => ResourceManager.GetString("TabItem_VFPTableIncludeTemperature", t2u3g5nvnox_t0j);

        public static string TaskExecution_Title => ResourceManager.GetString("TaskExecution_Title", t2u3g5nvnox_t0j);

        public static string ToeDrawdown => ResourceManager.GetString("ToeDrawdown", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterLabel => ResourceManager.GetString("WellCalibrationParameterLabel", t2u3g5nvnox_t0j);

        public static string WellCalibrationParameterResultNormalized => ResourceManager.GetString("WellCalibrationParameterResultNormalized", t2u3g5nvnox_t0j);

        public static string WellCalibrationPlotMeasuredData => ResourceManager.GetString("WellCalibrationPlotMeasuredData", t2u3g5nvnox_t0j);

        public static string WellCalibrationResultsLabel => ResourceManager.GetString("WellCalibrationResultsLabel", t2u3g5nvnox_t0j);
    }
}
