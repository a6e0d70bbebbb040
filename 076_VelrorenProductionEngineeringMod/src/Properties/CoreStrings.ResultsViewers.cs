namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the results viewers (080) read that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string Case => ResourceManager.GetString("Case", resourceCulture);

        public static string DataMatchingIllConditionedMessage => ResourceManager.GetString("DataMatchingIllConditionedMessage", resourceCulture);

        public static string DataMatchingIllConditionedToolTip => ResourceManager.GetString("DataMatchingIllConditionedToolTip", resourceCulture);

        public static string DeltaP_Abbreviation => ResourceManager.GetString("DeltaP_Abbreviation", resourceCulture);

        public static string DeltaP_Abbreviation_ChokeAndSSSV => ResourceManager.GetString("DeltaP_Abbreviation_ChokeAndSSSV", resourceCulture);

        public static string DeltaT_Abbreviation => ResourceManager.GetString("DeltaT_Abbreviation", resourceCulture);

        public static string FlowingBHP => ResourceManager.GetString("FlowingBHP", resourceCulture);

        public static string FlowingBHT => ResourceManager.GetString("FlowingBHT", resourceCulture);

        public static string LiquidRate => ResourceManager.GetString("LiquidRate", resourceCulture);

        public static string SwapAngle => ResourceManager.GetString("SwapAngle", resourceCulture);

        public static string SystemResults => ResourceManager.GetString("SystemResults", resourceCulture);

        public static string TabItem_VFPTableIncludeTemperature => ResourceManager.GetString("TabItem_VFPTableIncludeTemperature", resourceCulture);

        public static string TaskExecution_Title => ResourceManager.GetString("TaskExecution_Title", resourceCulture);

        public static string ToeDrawdown => ResourceManager.GetString("ToeDrawdown", resourceCulture);

        public static string WellCalibrationParameterLabel => ResourceManager.GetString("WellCalibrationParameterLabel", resourceCulture);

        public static string WellCalibrationParameterResultNormalized => ResourceManager.GetString("WellCalibrationParameterResultNormalized", resourceCulture);

        public static string WellCalibrationPlotMeasuredData => ResourceManager.GetString("WellCalibrationPlotMeasuredData", resourceCulture);

        public static string WellCalibrationResultsLabel => ResourceManager.GetString("WellCalibrationResultsLabel", resourceCulture);
    }
}
