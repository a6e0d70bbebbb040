namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the model-item editors and catalogs (087) read that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string CalibrationTestData_Label => ResourceManager.GetString("CalibrationTestData_Label", resourceCulture);

        public static string CalibrationTypeDescription_Density => ResourceManager.GetString("CalibrationTypeDescription_Density", resourceCulture);

        public static string Caption_Edit => ResourceManager.GetString("Caption_Edit", resourceCulture);

        public static string CasingCatalog => ResourceManager.GetString("CasingCatalog", resourceCulture);

        public static string DataPointInvalidErrMsg => ResourceManager.GetString("DataPointInvalidErrMsg", resourceCulture);

        public static string Density => ResourceManager.GetString("Density", resourceCulture);

        public static string Deprecated_EOS => ResourceManager.GetString("Deprecated_EOS", resourceCulture);

        public static string Depth => ResourceManager.GetString("Depth", resourceCulture);

        public static string DepthMSL => ResourceManager.GetString("DepthMSL", resourceCulture);

        public static string FlowControlValve => ResourceManager.GetString("FlowControlValve", resourceCulture);

        public static string FlowControlValve_Catalog => ResourceManager.GetString("FlowControlValve_Catalog", resourceCulture);

        public static string Manufacturer_All => ResourceManager.GetString("Manufacturer_All", resourceCulture);

        public static string SurveyData => ResourceManager.GetString("SurveyData", resourceCulture);

        public static string SurveyDataCatalog => ResourceManager.GetString("SurveyDataCatalog", resourceCulture);

        public static string SurveyDataLasImporter_Error_To_Load_File => ResourceManager.GetString("SurveyDataLasImporter_Error_To_Load_File", resourceCulture);

        public static string SurveyMinDateValidation => ResourceManager.GetString("SurveyMinDateValidation", resourceCulture);

        public static string TableHeader_Efficiency => ResourceManager.GetString("TableHeader_Efficiency", resourceCulture);

        public static string TableHeader_Flowrate => ResourceManager.GetString("TableHeader_Flowrate", resourceCulture);

        public static string TableHeader_Head => ResourceManager.GetString("TableHeader_Head", resourceCulture);

        public static string TableHeader_Power => ResourceManager.GetString("TableHeader_Power", resourceCulture);

        public static string TableHeader_Torque => ResourceManager.GetString("TableHeader_Torque", resourceCulture);

        public static string TailPipeLabel => ResourceManager.GetString("TailPipeLabel", resourceCulture);
    }
}
