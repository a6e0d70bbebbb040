namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the model-item editors and catalogs (087) read that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string CalibrationTestData_Label => ResourceManager.GetString("CalibrationTestData_Label", t2u3g5nvnox_t0j);

        public static string CalibrationTypeDescription_Density => ResourceManager.GetString("CalibrationTypeDescription_Density", t2u3g5nvnox_t0j);

        public static string Caption_Edit => ResourceManager.GetString("Caption_Edit", t2u3g5nvnox_t0j);

        public static string CasingCatalog => ResourceManager.GetString("CasingCatalog", t2u3g5nvnox_t0j);

        public static string DataPointInvalidErrMsg => ResourceManager.GetString("DataPointInvalidErrMsg", t2u3g5nvnox_t0j);

        public static string Density => ResourceManager.GetString("Density", t2u3g5nvnox_t0j);

        public static string Deprecated_EOS => ResourceManager.GetString("Deprecated_EOS", t2u3g5nvnox_t0j);

        public static string Depth => ResourceManager.GetString("Depth", t2u3g5nvnox_t0j);

        public static string DepthMSL => ResourceManager.GetString("DepthMSL", t2u3g5nvnox_t0j);

        public static string FlowControlValve => ResourceManager.GetString("FlowControlValve", t2u3g5nvnox_t0j);

        public static string FlowControlValve_Catalog => ResourceManager.GetString("FlowControlValve_Catalog", t2u3g5nvnox_t0j);

        public static string Manufacturer_All => ResourceManager.GetString("Manufacturer_All", t2u3g5nvnox_t0j);

        public static string SurveyData => ResourceManager.GetString("SurveyData", t2u3g5nvnox_t0j);

        public static string SurveyDataCatalog => ResourceManager.GetString("SurveyDataCatalog", t2u3g5nvnox_t0j);

        public static string SurveyDataLasImporter_Error_To_Load_File => ResourceManager.GetString("SurveyDataLasImporter_Error_To_Load_File", t2u3g5nvnox_t0j);

        public static string SurveyMinDateValidation => ResourceManager.GetString("SurveyMinDateValidation", t2u3g5nvnox_t0j);

        public static string TableHeader_Efficiency => ResourceManager.GetString("TableHeader_Efficiency", t2u3g5nvnox_t0j);

        public static string TableHeader_Flowrate => ResourceManager.GetString("TableHeader_Flowrate", t2u3g5nvnox_t0j);

        public static string TableHeader_Head => ResourceManager.GetString("TableHeader_Head", t2u3g5nvnox_t0j);

        public static string TableHeader_Power => ResourceManager.GetString("TableHeader_Power", t2u3g5nvnox_t0j);

        public static string TableHeader_Torque => ResourceManager.GetString("TableHeader_Torque", t2u3g5nvnox_t0j);

        public static string TailPipeLabel => ResourceManager.GetString("TailPipeLabel", t2u3g5nvnox_t0j);
    }
}
