// Written for this build: the first commit reads these strings but holds neither this class nor
// its .resx. The texts are plain wording of the names.
using System.Globalization;
using System.Resources;

namespace Velroren.Production.Ofm.Data.Properties
{
    /// <summary>
    /// The strings of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Velroren.Production.Ofm.Data.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AccessFiles1 => ResourceManager.GetString("AccessFiles1", Culture);
        internal static string AccessFiles2 => ResourceManager.GetString("AccessFiles2", Culture);
        internal static string AllFilesFilter => ResourceManager.GetString("AllFilesFilter", Culture);
        internal static string ConnectionFailed => ResourceManager.GetString("ConnectionFailed", Culture);
        internal static string ConnectionIsSuccessful => ResourceManager.GetString("ConnectionIsSuccessful", Culture);
        internal static string DataConnectivityComponentsNotInstalled => ResourceManager.GetString("DataConnectivityComponentsNotInstalled", Culture);
        internal static string DataSourceFile => ResourceManager.GetString("DataSourceFile", Culture);
        internal static string DataSourceIsInvalid => ResourceManager.GetString("DataSourceIsInvalid", Culture);
        internal static string DataSourceServer => ResourceManager.GetString("DataSourceServer", Culture);
        internal static string DataSourceUserNameOrPasswordMissing => ResourceManager.GetString("DataSourceUserNameOrPasswordMissing", Culture);
        internal static string ExcelIsNotaValidDataSource => ResourceManager.GetString("ExcelIsNotaValidDataSource", Culture);
        internal static string HanaODBCDataSource => ResourceManager.GetString("HanaODBCDataSource", Culture);
        internal static string InvalidDataSource => ResourceManager.GetString("InvalidDataSource", Culture);
        internal static string MicrosoftAccessDatabaseFile => ResourceManager.GetString("MicrosoftAccessDatabaseFile", Culture);
        internal static string MicrosoftExcelFile => ResourceManager.GetString("MicrosoftExcelFile", Culture);
        internal static string MicrosoftODBCDataSource => ResourceManager.GetString("MicrosoftODBCDataSource", Culture);
        internal static string MicrosoftOLEDBDataSource => ResourceManager.GetString("MicrosoftOLEDBDataSource", Culture);
        internal static string MicrosoftSQLServer => ResourceManager.GetString("MicrosoftSQLServer", Culture);
        internal static string NewExcelFiles => ResourceManager.GetString("NewExcelFiles", Culture);
        internal static string NoDataSourceProviderDefined => ResourceManager.GetString("NoDataSourceProviderDefined", Culture);
        internal static string OfmCantFindSqlInstances => ResourceManager.GetString("OfmCantFindSqlInstances", Culture);
        internal static string OfmRequiresDataSourceManager => ResourceManager.GetString("OfmRequiresDataSourceManager", Culture);
        internal static string OfmWantsSpecificDataSources => ResourceManager.GetString("OfmWantsSpecificDataSources", Culture);
        internal static string OldExelFiles => ResourceManager.GetString("OldExelFiles", Culture);
        internal static string OracleDatabase => ResourceManager.GetString("OracleDatabase", Culture);
        internal static string OracleFiles1 => ResourceManager.GetString("OracleFiles1", Culture);
        internal static string OracleFiles2 => ResourceManager.GetString("OracleFiles2", Culture);
        internal static string ProviderOrConnectionIsEmpty => ResourceManager.GetString("ProviderOrConnectionIsEmpty", Culture);
        internal static string SelectMicrosoftAccessDatabase => ResourceManager.GetString("SelectMicrosoftAccessDatabase", Culture);
        internal static string SelectMicrosoftExcelFile => ResourceManager.GetString("SelectMicrosoftExcelFile", Culture);
        internal static string SelectOracleTNSFile => ResourceManager.GetString("SelectOracleTNSFile", Culture);
        internal static string TestConnection => ResourceManager.GetString("TestConnection", Culture);
        internal static string TheDatabaseTypeYouHaveSelectedIs => ResourceManager.GetString("TheDatabaseTypeYouHaveSelectedIs", Culture);
        internal static string UseOracleAdvancedSecurity => ResourceManager.GetString("UseOracleAdvancedSecurity", Culture);
        internal static string UseWindowsAuthentication => ResourceManager.GetString("UseWindowsAuthentication", Culture);
        internal static string YouNeedASqlDatabase => ResourceManager.GetString("YouNeedASqlDatabase", Culture);
    }
}
