/*
 * Maps a data-provider name to the default SQL syntax key that describes its dialect. The public
 * methods differ only in how an unknown provider is handled: one throws, and the Safe variant
 * returns null.
 */
using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data
{
    public static class SqlSyntax
    {

        public const string AccessVba = "ACCESSVBA";
        public const string Oracle86 = "ORACLESQL86";
        public const string Oracle92 = "ORACLESQL92";
        public const string SqlServer = "SQLSERVER";
        public const string Hana = "HANA";
        public const string SqlServerCe = "SQLSERVERCE";

        /// <summary>
        /// Aliases SqlServer, so ODBC and OLEDB resolve to "SQLSERVER".
        /// </summary>
        public static string ANSI92 => SqlServer;

        public static string GetDefaultSqlSyntax(string provider)
            => _GetDefaultSqlSyntax(provider, false);

        public static string GetDefaultSqlSyntaxSafe(string provider)
            => _GetDefaultSqlSyntax(provider, true);

        private static string _GetDefaultSqlSyntax(string provider, bool isSafe)
        {
            string s = null;
            switch (provider)
            {
                // Provider names are matched exactly and are case-sensitive. Hana shares the
                // SqlServer syntax key.
                case "ODBC":
                case "OLEDB":
                    s = ANSI92;
                    break;
                case SqlServer:
                case Hana:
                    s = SqlServer;
                    break;
                case "ORACLE":
                    s = Oracle92;
                    break;
                case SqlServerCe:
                    s = SqlServerCe;
                    break;
                default:
                    // In safe mode an unknown or null provider falls through and the method
                    // returns null.
                    if (!isSafe)
                    {
                        throw new UnhandledCaseException(provider);
                    }
                    break;
            }
            return s;
        }
    }
}
