using System;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Checks and upgrades catalog databases. The connection-string methods and the file-path
    /// methods address the database differently.
    /// </summary>
    public interface ICatalogUpgradeService
    {
        /// <summary>
        /// Verifies that the specified connections string is not from future db versions (and thus not upgradeable),
        /// and also is not otherwise corrupted.
        /// </summary>
        /// <param name="connectionString">Catalog connection string</param>
        /// <param name="errorMessage">Optional error message in case some internal problem was detected</param>
        /// <returns>Returns true if DB appears to be/was upgradeable, otherwise false</returns>
        bool IsUpgradeableOrValid(string connectionString, out string errorMessage);

        /// <summary>
        /// Tells whether the specified connection string needs upgrade to latest DB
        /// </summary>
        /// <param name="connectionString">Catalog connection string</param>
        /// <returns>Returns true if DB needs upgrade, otherwise false</returns>
        bool IsUpgradeRequired(string connectionString);

        /// <summary>
        /// Upgrades the database to latest for the connections string
        /// </summary>
        /// <param name="connectionString">Catalog connection string</param>
        void UpgradeToLatest(string connectionString);

        /// <summary>
        /// Copies tables from the given source path to target path with transform for span catalog
        /// </summary>
        /// <param name="dbPathFrom">Catalog DB path</param>
        /// <param name="dbPathTo">Catalog DB path</param>
        void CopyEntireTables(string dbPathFrom, string dbPathTo);

        /// <summary>
        /// Checks if database upgrade is required to update to latest span catalogs DB
        /// </summary>
        /// <param name="dbPathFrom">Catalog DB path, source</param>
        /// <param name="dbPathTo">Catalog DB path, target</param>
        /// <returns>Returns true if DB can be upgraded</returns>
        bool IsSpanCatalogUpgradeRequired(string dbPathFrom, string dbPathTo, LogEntryItem logEntry);

        /// <summary>
        /// Reads the schema version of the catalog database at the given path.
        /// </summary>
        Version GetVersion(string dbPath);
    }
}
