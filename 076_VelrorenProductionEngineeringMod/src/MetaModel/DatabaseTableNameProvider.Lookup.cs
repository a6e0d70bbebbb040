/*
 * Translates names in both directions through two static lookup maps, returning null when a name
 * has no entry.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.MetaModel
{
    public partial class DatabaseTableNameProvider
    {
        private static Dictionary<string, string> _nameMap;
        private static Dictionary<string, string> _databaseNameMap;

        public static string GetDatabaseName(string fullName)
        {
            string databaseName;
            // A missing key leaves databaseName null rather than throwing, but a null fullName
            // still throws ArgumentNullException.
            _nameMap.TryGetValue(fullName, out databaseName);
            return databaseName;
        }

        public static string GetFullName(string databaseName)
        {
            string fullName;
            // Same lookup as GetDatabaseName, but keyed by database name.
            _databaseNameMap.TryGetValue(databaseName, out fullName);
            return fullName;
        }
    }
}
