namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the Engineering UI library (086) reads that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string Caption_ChartEdit => ResourceManager.GetString("Caption_ChartEdit", t2u3g5nvnox_t0j);

        public static string DefaultExportToExcelFileName => ResourceManager.GetString("DefaultExportToExcelFileName", t2u3g5nvnox_t0j);

        public static string Delete => ResourceManager.GetString("Delete", t2u3g5nvnox_t0j);

        public static string DeleteItemsCount => ResourceManager.GetString("DeleteItemsCount", t2u3g5nvnox_t0j);

        public static string Find => ResourceManager.GetString("Find", t2u3g5nvnox_t0j);

        public static string TextFileFilter => ResourceManager.GetString("TextFileFilter", t2u3g5nvnox_t0j);
    }
}
