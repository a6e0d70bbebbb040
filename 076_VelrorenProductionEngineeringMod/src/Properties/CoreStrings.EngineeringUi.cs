namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    // Texts the Engineering UI library (086) reads that this class lacked; their keys are in the .resx.
    public partial class CoreStrings
    {
        public static string Caption_ChartEdit => ResourceManager.GetString("Caption_ChartEdit", resourceCulture);

        public static string DefaultExportToExcelFileName => ResourceManager.GetString("DefaultExportToExcelFileName", resourceCulture);

        public static string Delete => ResourceManager.GetString("Delete", resourceCulture);

        public static string DeleteItemsCount => ResourceManager.GetString("DeleteItemsCount", resourceCulture);

        public static string Find => ResourceManager.GetString("Find", resourceCulture);

        public static string TextFileFilter => ResourceManager.GetString("TextFileFilter", resourceCulture);
    }
}
