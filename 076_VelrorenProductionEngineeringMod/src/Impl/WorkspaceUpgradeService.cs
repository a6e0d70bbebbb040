/*
 * Reads and rewrites the workspace schema version kept in the Meta table, and drives the
 * step-by-step upgrade of a workspace database. The public interface methods cast the data source
 * to OdtDataSource to get its connection, open a database connection, and hand off to the internal
 * static methods. UpgradeTo first checks for duplicate dummy networks, then reads the stored
 * version and runs each upgrade action that UpgradeActionFactory yields between that version and
 * the target. It adds the actions' schema change actions to the caller's list and finally replaces
 * the Version and AppVersion rows. The second namespace holds the helper types: the dummy network
 * check, switching the GIS elevation source to Esri, and building parameterized INSERT statements,
 * including ones with BLOB parameters.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;
    using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Diagnostics;
    using Velroren.Production.Engineering.CommonInterfaces;

    /// <summary>
    /// Implements the <see cref="IWorkspaceUpgradeService"/> functionality for the standard domain.
    /// </summary>
    internal class WorkspaceUpgradeService : IWorkspaceUpgradeService
    {
        /// <summary>
        /// Compares the stored version with UpgradeActionFactory.LatestVersion: equal gives
        /// UpToDate, lower gives UpgradeNeeded and higher gives DowngradeNeeded. The version read
        /// is also returned through the out parameter and logged. For example, a stored 3.2 against
        /// a latest 3.5 gives UpgradeNeeded.
        /// </summary>
        public UpgradeStatus GetUpgradeStatus(INuDataSource dataSource, out System.Version version)
        {
            // The explicit cast requires an OdtDataSource; any other INuDataSource implementation
            // throws InvalidCastException here.
            AbstractDataSourceConnection connection = ((OdtDataSource)dataSource).DataAccessor.Connection;
            using (var c = connection.GetConnection())
            {
                version = GetDatabaseVersion(connection.ProviderFactory, c.Connection);

                PrintDatabaseVersionInfo(version);

                // System.Version compares component by component, so 3.10 counts as newer than
                // 3.9.
                return (version == UpgradeActionFactory.LatestVersion) ?
                    UpgradeStatus.UpToDate :
                    (version < UpgradeActionFactory.LatestVersion) ?
                        UpgradeStatus.UpgradeNeeded :
                        UpgradeStatus.DowngradeNeeded;
            }
        }
        /// <summary>
        /// Always targets the newest version the factory knows. The return value has the same
        /// meaning as in UpgradeTo: the version found before upgrading, or null after a reported
        /// failure.
        /// </summary>
        public System.Version Upgrade(INuDataSource dataSource, List<System.Action> actions, object status)
        {
            return UpgradeTo(dataSource, UpgradeActionFactory.LatestVersion, actions, status);
        }
        /// <summary>
        /// Should upgrade the database to a particular version.
        /// </summary>
        /// <param name="dataSource">Database to be upgraded.</param>
        /// <param name="targetVersion">The version to target for this upgrade.</param>
        /// <param name="actions">Actions that represent schema changes</param>
        /// <param name="status">Used to track status of changes and signal errors.</param>
        /// <returns>Returns the version to which the database has been upgraded.</returns>
        public System.Version UpgradeTo(INuDataSource dataSource, System.Version targetVersion, List<System.Action> actions, object status)
        {
            // status goes through an "as" cast, so an object that is not an IStatus arrives as
            // null, and failures are then only written to the log.
            return WorkspaceUpgradeService.UpgradeTo(
                ((OdtDataSource)dataSource).DataAccessor.Connection, targetVersion, actions, status as IStatus);
        }

        /// <summary>
        /// Returns the AppVersion stored in Meta, or 0.0 when Meta has no AppVersion row.
        /// </summary>
        public System.Version GetAppVersion(INuDataSource dataSource)
        {
            AbstractDataSourceConnection connection = ((OdtDataSource)dataSource).DataAccessor.Connection;
            
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
            using (var c = connection.GetConnection())
            {
                // Does meta table exist in this db?
                var result = ExecuteScalarReturnsInt(connection.ProviderFactory, c.Connection, databaseService.GetMetaSchemaCountQuery());
                // The meta schema count query is expected to return 1 when the Meta table exists.
                // GetDatabaseVersion repeats the same check, so this fallback path yields version
                // 0.0.
                if (result != 1)
                {
                    // Maybe the db does not contain the table "Meta", it will be created upgrading process, use the database version instead.
                    return GetDatabaseVersion(connection.ProviderFactory, c.Connection);
                }
                using (DbCommand cs = connection.ProviderFactory.CreateCommand())
                {
                    cs.Connection = c.Connection;
                    cs.CommandType = System.Data.CommandType.Text;
                    cs.CommandText = "SELECT Value FROM Meta WHERE Property = 'AppVersion'";
                    using (var rs = cs.ExecuteReader())
                    {
                        // A parameterless Version is 0.0, and that is what comes back when no
                        // AppVersion row exists.
                        System.Version commonVersion = new System.Version();
                        if (rs.Read())
                        {
                            string version = rs.GetString(0);
                            // System.Version needs at least two components, so a stored bare "7"
                            // becomes "7.0" before parsing.
                            if (!version.Contains("."))
                            {
                                version = version + ".0";
                            }
                            commonVersion = new System.Version(version);
                        }
                        return commonVersion;
                    }
                }
            }
        }

        /// <summary>
        /// Writes IVersionHandlingService.LatestVersion as the schema version, not
        /// UpgradeActionFactory.LatestVersion, and leaves everything else untouched.
        /// </summary>
        public void UpdateSchemaVersion(INuDataSource dataSource)
        {
            AbstractDataSourceConnection connection = ((OdtDataSource)dataSource).DataAccessor.Connection;
            using (var c = connection.GetConnection())
            {
                // When GetConnection returns null, nothing is written and no error is raised; a
                // using block accepts a null resource.
                if (c != null)
                {
                    DbConnection dbConnection = c.Connection;
                    IVersionHandlingService ver = ServiceDirectory.GetService<IVersionHandlingService>();
                    WorkspaceUpgradeService.UpdateSchemaVersion(dbConnection, ver.LatestVersion);
                }
            }
        }

        /// <summary>
        /// Returns the version found before any action ran, not the version reached. It returns the
        /// same value unchanged when no upgrade is needed. Any exception other than
        /// DatabaseConvertToSqLiteException is reported to status and the log, and then null is
        /// returned instead of throwing.
        /// </summary>
        internal static System.Version UpgradeTo(
            AbstractDataSourceConnection dataSourceConnection, System.Version targetVersion, List<System.Action> actions, IStatus status)
        {
            // The timer starts before the try block, so the finally block can log the elapsed time
            // on every exit path.
            Stopwatch timer = Stopwatch.StartNew();

            try
            {
                using (var c = dataSourceConnection.GetConnection())
                {
                    DbProviderFactory providerFactory = dataSourceConnection.ProviderFactory;
                    DbConnection dbConnection = c.Connection;
                    var sqlEngine = new GenericSqlEngine(providerFactory, dbConnection);

                    // The duplicate dummy network check runs before the version is read. Its
                    // NotSupportedException is caught by the general handler below and becomes a
                    // null result.
                    var check = new CheckMultipleModelProblem(sqlEngine);
                    check.Check();

                    System.Version version = GetDatabaseVersion(providerFactory, dbConnection);

                    // A workspace below MinimumVersion cannot be upgraded. This exception escapes
                    // to the caller through the dedicated catch rather than being turned into
                    // null.
                    if (version < UpgradeActionFactory.MinimumVersion)
                    {
                        throw new DatabaseConvertToSqLiteException(string.Empty, DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage);
                    }

                    // At or above the target nothing runs, and the Meta rows are not rewritten.
                    if (version >= targetVersion)
                    {
                        return version;
                    }

                    // Actions run in the order the factory yields them, all on the same sqlEngine
                    // and connection. If one throws, the loop stops, the actions before it have
                    // already executed, and the version rows are not updated.
                    IEnumerable<IVersionUpdateAction> upgradeActionCollections = UpgradeActionFactory.GetUpgradeActions(version, targetVersion);
                    foreach (IVersionUpdateAction upgradeAction in upgradeActionCollections)
                    {
                        upgradeAction.Execute(sqlEngine);

                        // add all actions to the action list
                        foreach (var subAction in upgradeAction.Actions)
                        {
                            // The caller's list receives the nested Actions of every sub action,
                            // flattened in execution order, so it accumulates across the whole
                            // run.
                            actions.AddRange(subAction.Actions);
                        }
                    }

                    // The stored version is capped at LatestVersion. A target of 9.0 with a latest
                    // of 5.2 stores 5.2; a target of 4.0 with the same latest stores 4.0.
                    UpdateSchemaVersion(
                        c.Connection, (UpgradeActionFactory.LatestVersion < targetVersion) ? UpgradeActionFactory.LatestVersion : targetVersion);

                    return version;
                }
            }
            catch (DatabaseConvertToSqLiteException)
            {
                // A bare throw passes the exception on with its original stack trace, bypassing
                // the null return of the general catch.
                throw;
            }
            catch (System.Exception ex)
            {
                if (status != null)
                {
                    status.SignalError("Error occurred while upgrading workspace: " + ex.Message);
                    status.SignalException(ex);
                }

                NuLogger.Error("Error occurred while upgrading workspace: " + ex.Message);
                return null;
            }
            finally
            {
                // Print the time cost of upgrading the database
                var text = String.Format("Upgrade Database Time cost is {0} ms.", timer.ElapsedMilliseconds);
                // The finally block runs after early returns, rethrows and the caught failure
                // alike, so the time cost is always traced and logged.
                Trace.WriteLine(text);
                NuLogger.Info(text);
            }
        }

        /// <summary>
        /// Runs a single scalar query and converts the first column of the first row to int;
        /// Convert.ToInt32 turns a null result into 0.
        /// </summary>
        private static int ExecuteScalarReturnsInt(DbProviderFactory dbProvider, DbConnection connection, string sql)
        {
            using (DbCommand cs = dbProvider.CreateCommand())
            {
                cs.Connection = connection;
                cs.CommandType = System.Data.CommandType.Text;
                cs.CommandText = sql;
                object samplesValue = cs.ExecuteScalar();
                return System.Convert.ToInt32(samplesValue);
            }
        }

        /// <summary>
        /// Returns the Version row from Meta. It returns 0.0 both when the Meta table is absent and
        /// when the row is missing.
        /// </summary>
        internal static System.Version GetDatabaseVersion(DbProviderFactory dbProviderFactory, DbConnection dbConnection)
        {
            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
            // Does meta table exist in this db?
            var result = ExecuteScalarReturnsInt(dbProviderFactory, dbConnection, databaseService.GetMetaSchemaCountQuery());
            if (result == 1)
            {
                using (DbCommand cs = dbProviderFactory.CreateCommand())
                {
                    cs.Connection = dbConnection;
                    cs.CommandType = System.Data.CommandType.Text;
                    cs.CommandText = "SELECT Value FROM Meta WHERE Property = 'Version'";

                    using (var rs = cs.ExecuteReader())
                    {
                        System.Version commonVersion = new System.Version();
                        if (rs.Read())
                        {
                            string version = rs.GetString(0);
                            // Same normalization as in GetAppVersion: a one-part value such as "7"
                            // is parsed as "7.0".
                            if (!version.Contains("."))
                            {
                                version = version + ".0";
                            }
                            commonVersion = new System.Version(version);
                        }
                        return commonVersion;
                    }
                }
            }
            else
            {
                // A workspace without a Meta table reports 0.0, so GetUpgradeStatus compares it as
                // older than any version with a positive component.
                return new System.Version(0,0);
            }
        }

        /// <summary>
        /// Removes both version rows so the following insert does not leave duplicate properties.
        /// Failures are logged and rethrown, so UpdateSchemaVersion stops before inserting.
        /// </summary>
        private static void DeleteSchemaVersion(DbConnection connection)
        {
            using (DbCommand c = connection.CreateCommand())
            {
                c.CommandType = System.Data.CommandType.Text;
                c.CommandText = "DELETE FROM Meta WHERE Property LIKE 'Version' OR Property LIKE 'AppVersion'";
                try
                {
                    c.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    NuLogger.Error("Error while clearning the Meta Table", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Inserts both rows in one statement with a multi-row VALUES list, binding the values
        /// through IDatabaseService.AddParameter. Errors are logged and rethrown to the caller.
        /// </summary>
        private static void InsertSchemaVersion(DbConnection connection, string version, string appVersion)
        {
            try
            {
                IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();
                using (DbCommand cs = connection.CreateCommand())
                {
                    cs.CommandText = "INSERT INTO Meta(Property, Value) VALUES ('Version', @version), ('AppVersion', @appVersion)";
                    dbService.AddParameter(cs, "@version", version);
                    dbService.AddParameter(cs, "@appVersion", appVersion);
                    cs.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                NuLogger.Error("Error during upgrading main table", ex);
                throw;
            }
        }

        /// <summary>
        /// Delete must come before insert; in the reverse order the new rows would be removed. No
        /// transaction is opened here, so if the insert fails after the delete, Meta is left with
        /// neither row. AppVersion always comes from LatestAppVersion, whatever version is passed.
        /// </summary>
        internal static void UpdateSchemaVersion(DbConnection connection, System.Version version)
        {
            IVersionHandlingService ver = ServiceDirectory.GetService<IVersionHandlingService>();
            DeleteSchemaVersion(connection);
            InsertSchemaVersion(connection, version.ToString(), ver.LatestAppVersion.ToString());
        }
        private static void PrintDatabaseVersionInfo(System.Version version)
        {
            // VersionMap receives NuLogger.Error as the callback for reporting lookup problems,
            // and its result is logged together with the raw version.
            string versionInfo = VersionMap.GetVersionInfo(version, NuLogger.Error);
            NuLogger.Info(string.Format("Workspace: {0}, WorkspaceVersion: {1}", versionInfo, version));
        }
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    /// <summary>
    /// check multiple problem.
    /// </summary>
    public class CheckMultipleModelProblem
    {

        /// <summary>
        /// Keeps the engine for the query issued in Check.
        /// </summary>
        public CheckMultipleModelProblem(ISqlEngine engine)
        {
            SqlEngine = engine;
        }
        private ISqlEngine SqlEngine { get; set; }


        /// <summary>
        /// Selects every Networks row whose ClientData is 'DummyNetwork'. Zero or one row passes;
        /// two or more throw NotSupportedException, which aborts the upgrade.
        /// </summary>
        public void Check()
        {
            ICollection<object[]> tempResult =
                              SqlEngine.ExecuteQuery("SELECT * FROM Networks WHERE ClientData='DummyNetwork'");

            //if there are more than one dummy network inside the work database, upgrading will fail.
            if (tempResult.Count >= 2)
            {
                throw new System.NotSupportedException("This workspace is not supported.");
            }
        }
    }

    /// <summary>
    /// Provides helper methods to upgrade ElevationSource.
    /// </summary>
    public static class GisElevationSourceUpgradeHelper
    {
        /// <summary>
        /// Returns false without changes when there are no elevation settings or they already use
        /// Esri. Otherwise it switches the type to Esri inside a transaction on the settings object
        /// and returns true. The network is only used to reach its model's GIS settings.
        /// </summary>
        public static bool UpgradeElevationSource(Network network)
        {
            GISElevationSettings gisElevationSetting = network.Model.GISSettings.GISElevationSettings;
            if(gisElevationSetting == null || gisElevationSetting.ElevationSourceType == ElevationSourceType.Esri)
            {
                return false;
            }

            TransactionHelper.InsideTransaction(gisElevationSetting, t =>
            {
                gisElevationSetting.ElevationSourceType = ElevationSourceType.Esri;
            });

            return true;
        }
    }

    /// <summary>
    /// This class represents a sql statement with parameter values.
    /// </summary>
    public class SqlWithParameter
    {
        /// <summary>
        /// Table name and column text are fixed at construction and consumed only by
        /// GetCommandText.
        /// </summary>
        private readonly string tableName;
        private readonly string columnsCommaSeparated;
        public string ExtraCommand { get; set; }

        private IEnumerable<object> _values;
        private IEnumerable<string> _columns;

        /// <summary>
        /// Only columns flagged here are bound as BLOB parameters; all others go through
        /// AddParameter.
        /// </summary>
        private Dictionary<string, bool> _blobFlags = new Dictionary<string, bool>();
        /// <summary>
        /// The column text is the base columns plus the extras joined by commas. For example,
        /// "GUID, Name" with the extra column ["Data"] gives "GUID, Name,Data", and Init pairs the
        /// trimmed columns GUID, Name, Data with the base values followed by the extra values.
        /// </summary>
        public SqlWithParameter(string tableName, string columnsCommaSeparated, IEnumerable<object> values, IEnumerable<string> extraColumns,
            IEnumerable<object> extraValues)
        {
            this.tableName = tableName;
            this.columnsCommaSeparated = columnsCommaSeparated + ","
                                         + string.Join(",", extraColumns);
            Init(columnsCommaSeparated, values, extraColumns, extraValues);
        }

        /// <summary>
        /// Columns and values pair by position, so both sequences must be given in the same order.
        /// </summary>
        public SqlWithParameter(string tableName, IEnumerable<string> columns, IEnumerable<object> values)
        {
            this.tableName = tableName;
            _columns = columns;
            this.columnsCommaSeparated = string.Join(",", _columns);
            _values = values;
        }

        /// <summary>
        /// Set the value by name to be a BLOB type parameter
        /// </summary>
        /// <param name="valueName"></param>
        public void SetBlobValueFlag(string valueName)
        {
            // Flags are keyed by exact column name. With the first constructor, columns are
            // trimmed, so the name passed here must match the trimmed form.
            _blobFlags[valueName] = true;
        }

        /// <summary>
        /// Judge if a value should passed as a BLOB type parameter
        /// </summary>
        /// <param name="valueName"></param>
        /// <returns>true if the value is BLOB type</returns>
        private bool IsBlobValue(string valueName)
        {
            // Unflagged names return false, which makes ordinary parameter binding the default.
            return _blobFlags.ContainsKey(valueName) && _blobFlags[valueName];
        }

        /// <summary>
        ///     Executes the sql against the given engine.
        /// </summary>
        /// <param name="sqlEngine">engine to use to execute</param>
        public void Execute(ISqlEngine sqlEngine)
        {
            // The engine receives the INSERT prefix with the column names and values. ExtraCommand
            // runs afterwards, and only when it is non-empty.
            sqlEngine.ExecuteCommand(GetCommandText(), _columns, _values);
            if (!string.IsNullOrEmpty(ExtraCommand))
            {
                sqlEngine.ExecuteCommand(ExtraCommand);
            }
        }
        /// <summary>
        /// Executes the sql with BLOB type values against the given engine.
        /// </summary>
        /// <param name="sqlEngine"></param>
        /// <param name="errorAction"></param>
        public void ExecuteWithBlobValue(ISqlEngine sqlEngine, Action<string, Exception> errorAction)
        {
            // sql stays empty until the full statement is built, so failures before that point
            // report only the message prefix.
            string sql = string.Empty;
            try
            {
                var allValues= _values.ToList();
                var allColumns = _columns.ToList();

                // Columns and values pair up by index, so their counts are compared and a mismatch
                // is reported through errorAction.
                if (allColumns.Count != allValues.Count)
                {
                    errorAction("System error.", new ArgumentException("System error."));
                }

                var paramNames = new List<string>();

                var insertStart = GetCommandText();

                var databaseService = ServiceDirectory.GetService<IDatabaseService>();

                using (var cmd = sqlEngine.Connection.CreateCommand())
                {  

                    // Each value becomes a parameter named after its column. For a flagged column
                    // the BLOB size is the byte array length, or 0 when the value is not a byte[].
                    // For example, a 512-byte Data value gives a BLOB parameter of size 512.
                    for (var i = 0; i < allValues.Count; i ++)
                    {
                        DbParameter parameter;
                        if (IsBlobValue(allColumns[i]))
                        {
                            var arrayValue = allValues[i] as byte[];
                            int arrayLength = 0;
                            if (arrayValue != null)
                            {
                                arrayLength =
                                    arrayValue.Length;
                            }
                            parameter = databaseService.AddBlobParameter(cmd, allColumns[i], arrayLength);
                            parameter.Value = allValues[i];
                        }
                        else
                        {
                            parameter = databaseService.AddParameter(cmd, allColumns[i], allValues[i]);
                        }

                        // The SQL placeholder is "@" followed by the name the database service
                        // assigned to the parameter.
                        paramNames.Add("@" + parameter.ParameterName);
                    }

                    // For columns GUID and Name this gives "(@GUID,@Name)", producing "INSERT INTO
                    // T (GUID,Name) VALUES (@GUID,@Name)".
                    var valuesByName = "(" + string.Join(",", paramNames) + ")";

                    sql = insertStart + " VALUES " + valuesByName;

                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including execution errors, goes to errorAction with the SQL built
                // so far and is not rethrown.
                errorAction("Failed to execute command: " + sql, ex);
            }
        }

        /// <summary>
        /// Init  for the case SqlWithParameter(string tableName, string columnsCommaSeparated, IEnumerable<object> values, IEnumerable<string> extraColumns, IEnumerable<object> extraValues)
        /// </summary>
        /// <param name="columnsCommaSeparated"></param>
        /// <param name="values"></param>
        /// <param name="extraColumns"></param>
        /// <param name="extraValues"></param>
        private void Init(string columnsCommaSeparated, IEnumerable<object> values, IEnumerable<string> extraColumns, IEnumerable<object> extraValues)
        {
            // Concat and Select are lazy, so _columns and _values are computed again each time
            // they are enumerated.
            var columns = (columnsCommaSeparated.Split(',')).Concat(extraColumns);
            _columns = columns.Select(s => s.Trim());
            _values = values.Concat(extraValues);
        }

        /// <summary>
        /// Get command text from table name and columns.
        /// </summary>
        /// <returns></returns>
        private string GetCommandText()
        {
            // Builds only the "INSERT INTO table (columns)" part; the VALUES part is added by
            // ExecuteWithBlobValue or left to the engine in Execute.
            string text =
                string.Format(
                    "INSERT INTO {0} ({1})",
                    tableName,
                    columnsCommaSeparated
                    );
            return text;
        }
    }
}
