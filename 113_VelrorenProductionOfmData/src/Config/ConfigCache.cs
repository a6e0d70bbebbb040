// Written for this build: the first commit reads its database settings through this class but
// does not hold it. Settings are kept per application id, under the parameter names that
// GetUnknownParam is asked for.
using System.Collections.Generic;
using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data.Config
{
    /// <summary>
    /// Database settings of each registered application id. The plain getters throw for an id or
    /// parameter that is not registered; the Safe getters return null instead.
    /// </summary>
    public static class ConfigCache
    {
        private const string DataProviderParam = "database/dataProvider";
        private const string OracleDataProviderParam = "database/oracleDataProvider";
        private const string SqlSyntaxParam = "database/sqlSyntax";
        private const string ConnectStringParam = "database/connectString";
        private const string AuthConnectStringParam = "database/authConnectString";

        private static readonly Dictionary<string, Dictionary<string, string>> apps = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Registers an application id, replacing any settings it had.
        /// </summary>
        public static void AddAppId(string appId, string dataProvider, string oracleDataProvider, string sqlSyntax, string connectString, string authConnectString)
        {
            lock (apps)
            {
                apps[appId] = new Dictionary<string, string>
                {
                    { DataProviderParam, dataProvider },
                    { OracleDataProviderParam, oracleDataProvider },
                    { SqlSyntaxParam, sqlSyntax },
                    { ConnectStringParam, connectString },
                    { AuthConnectStringParam, authConnectString }
                };
            }
        }

        public static void RemoveAppId(string appId)
        {
            lock (apps)
            {
                apps.Remove(appId);
            }
        }

        public static string GetUnknownParam(string appId, string paramName)
        {
            string value = GetParamSafe(appId, paramName);
            if (value == null)
            {
                throw new ConfigurationException(string.Format("Parameter '{0}' is not configured for AppId '{1}'", paramName, appId));
            }
            return value;
        }

        public static string GetDataProvider(string appId) => GetUnknownParam(appId, DataProviderParam);
        public static string GetOracleDataProvider(string appId) => GetUnknownParam(appId, OracleDataProviderParam);
        public static string GetSqlSyntax(string appId) => GetUnknownParam(appId, SqlSyntaxParam);
        public static string GetDBConnectString(string appId) => GetUnknownParam(appId, ConnectStringParam);

        public static string GetDataProviderSafe(string appId) => GetParamSafe(appId, DataProviderParam);
        public static string GetOracleDataProviderSafe(string appId) => GetParamSafe(appId, OracleDataProviderParam);
        public static string GetSqlSyntaxSafe(string appId) => GetParamSafe(appId, SqlSyntaxParam);
        public static string GetDBConnectStringSafe(string appId) => GetParamSafe(appId, ConnectStringParam);

        private static string GetParamSafe(string appId, string paramName)
        {
            lock (apps)
            {
                Dictionary<string, string> settings;
                string value;
                if (appId != null && apps.TryGetValue(appId, out settings) && settings.TryGetValue(paramName, out value))
                {
                    return value;
                }
                return null;
            }
        }
    }
}
