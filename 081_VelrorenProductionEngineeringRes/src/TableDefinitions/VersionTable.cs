/*
 * Tracks a schema version for the results database in a one-column table. CreateTable makes sure
 * the table exists, then reads the stored version into a static field; when no row is found it
 * writes LatestVersion, which is also the field's starting value. UpdateVersion drops and
 * recreates the table before every insert, so this code leaves at most one row.
 */
using System;
using System.Data;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.ResultsDatabase.TableDefinitions
{
    internal static class VersionTable
    {
        private const string TableName = "VersionTable";
        private const string VersionColumnName = "Version";

        public static int LatestVersion => 1000;

        /// <summary>
        /// Static, so it is shared by every connection in the process; DatabaseVersion reports the
        /// last value read, or LatestVersion if nothing has been read yet.
        /// </summary>
        private static int _version = LatestVersion;

        public static int DatabaseVersion => _version;

        public static void CreateTable(IDatabaseService databaseService, IDbConnection connection)
        {
            CreateTableInternal(databaseService, connection);
            // False means the table held no row, e.g. it was just created; an existing row keeps
            // its stored value and is not upgraded here.
            if (!ReadDatabaseVersion(connection))
            {
                // Database version table didn't exist, and we've created a new one
                UpdateVersion(databaseService, connection);
            }
        }

        public static void UpdateVersion(IDatabaseService databaseService, IDbConnection connection)
        {
            // Dropping first keeps the table at one row, so the read below always sees the value
            // just written.
            databaseService.DeleteTable(TableName, connection);
            CreateTableInternal(databaseService, connection);

            using (ITableInsertQuery insertQuery = databaseService.NewInsertQuery(connection, TableName, VersionColumnName, LatestVersion))
            {
                insertQuery.Execute();
            }
        }

        private static bool ReadDatabaseVersion(IDbConnection connection)
        {
            // Only the first row returned is used.
            string statement = $"SELECT {VersionColumnName} FROM {TableName}";
            try
            {
                using (IDbCommand readVersionCmd = connection.CreateCommand())
                {
                    readVersionCmd.CommandText = statement;
                    using IDataReader reader = readVersionCmd.ExecuteReader();
                    bool foundEntry = reader.Read();
                    if (foundEntry)
                    {
                        // When no row is found, _version keeps its previous value.
                        _version = reader.GetInt32(0);
                    }
                    return foundEntry;
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error reading the version from Results version table", ex);
                throw;
            }
        }

        private static void CreateTableInternal(IDatabaseService databaseService, IDbConnection connection)
        {
            // The version column is NOT NULL and is passed as the primary-id column.
            databaseService.CreateTablePrimaryId(
                TableName,
                connection,
                new[] { VersionColumnName + " int NOT NULL", },
            VersionColumnName);
        }
    }
}
