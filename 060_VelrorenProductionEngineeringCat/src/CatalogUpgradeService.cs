/*
 * Upgrades and copies catalog databases through the database service resolved from
 * ServiceDirectory, and gives copied catalog entities unique names. The schema version is read
 * from the newest VersionInfo row. UpgradeToLatest runs each versioned step above that version
 * inside one transaction, and every step ends by inserting its own VersionInfo row. Copying clears
 * the target and refills it from the source. For SQLite it attaches the source file under the
 * TOMERGE alias and inserts table by table; otherwise it drops foreign keys, copies rows through
 * updatable result sets with identity insert on, and re-adds foreign keys in a finally block.
 * CatalogUtility clones catalog entities with a fresh GUID and a name not yet used by entities of
 * the same type.
 */
using Velroren.Production.Engineering.Model;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Holds one Version per upgrade step plus the database service, all set once in the
    /// constructor; apart from these readonly fields, no state is kept between calls, and each
    /// method opens and closes its own connections.
    /// </summary>
    public class CatalogUpgradeService : ICatalogUpgradeService
    {
      
        /// <summary>
        /// Step thresholds: UpgradeToLatest runs a step only when the stored version is strictly
        /// below it, so a database already at 1.10 skips the 1.8, 1.9 and 1.10 steps.
        /// </summary>
        private readonly Version _v1_8;
        private readonly Version _v1_9;
        private readonly Version _v1_10;
        private readonly Version _v1_11;
        private readonly Version _v1_12;
        private readonly IDatabaseService _dbService;

        /// <summary>
        /// Highest version the upgrade steps produce. IsUpgradeableOrValid accepts databases up to
        /// and including it, and IsUpgradeRequired reports true below it. A new step needs its own
        /// field, a branch in UpgradeToLatest and this value moved to it.
        /// </summary>
        private readonly Version _latestVersion;

        /// <summary>
        /// Alias under which CopyAcrossSqLite attaches the source file. The INSERT statement there
        /// spells TOMERGE literally, so the two must stay equal.
        /// </summary>
        private const string ToMerge = "TOMERGE";

        /// <summary>
        /// Resolves the database service once, so it must already be registered in ServiceDirectory
        /// when this class is constructed; the static helpers GetAllTables and CopyAcross resolve
        /// it again on their own.
        /// </summary>
        public CatalogUpgradeService()
        {
            _v1_8 = new Version(1, 8, 0, 0);
            _v1_9 = new Version(1, 9, 0, 0);
            _v1_10 = new Version(1, 10, 0, 0);
            _v1_11 = new Version(1, 11, 0, 0);
            _v1_12 = new Version(1, 12, 0, 0);

            _latestVersion = _v1_12;

            _dbService = ServiceDirectory.GetService<IDatabaseService>();                
        }

        /// <summary>
        /// Returns true when the database opens, its version can be read, and that version is not
        /// newer than _latestVersion. Any exception during open or read yields false with the
        /// exception message. A database that reads fine but is newer, such as 1.13 against latest
        /// 1.12, yields false with errorMessage left empty.
        /// </summary>
        public bool IsUpgradeableOrValid(string connectionString, out string errorMessage)
        {
            errorMessage = string.Empty;
            Version v;
            IDbConnection connection = null;

            try
            {
                // The catch below closes and disposes the connection, so it must not be disposed
                // before it runs (a disposed SQLite connection refuses even its State).
                connection = _dbService.NewConnection(connectionString);
                connection.Open();
                v = GetVersion(connection, _dbService);
                connection.Close();
                connection.Dispose();
            }
            catch (Exception ex)
            {
                // Releases a connection that was created before the failure; State is checked
                // first so Close is only called on a connection that is still open.
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                    connection.Dispose();
                }

                errorMessage = ex.Message;
                return false;
            }

            // Equal counts as valid: a database at 1.12 gives true with nothing to upgrade, and
            // one at 1.9 gives true as upgradeable.
            return v <= _latestVersion;
        }

        /// <summary>
        /// Unlike IsUpgradeableOrValid, failures to open the connection or read the version are not
        /// caught and reach the caller.
        /// </summary>
        public bool IsUpgradeRequired(String connectionString)
        {
            Version v;

            using (IDbConnection connection = _dbService.NewConnection(connectionString))
            {
                connection.Open();
                v = GetVersion(connection, _dbService);
                connection.Close();
            }

            // Strict comparison, so a database exactly at the latest version needs no upgrade.
            return v < _latestVersion;
        }

        /// <summary>
        /// Applies every step whose threshold lies above the stored version, in ascending order,
        /// then commits once. For a database at 1.9 the 1.10, 1.11 and 1.12 blocks run; at 1.12
        /// none run and an empty transaction is committed. Keeping the steps in ascending order
        /// makes the VersionInfo row inserted last carry the highest version.
        /// </summary>
        public void UpgradeToLatest(string connectionString)
        {
            using (IDbConnection connection = _dbService.NewConnection(connectionString))
            {
                connection.Open();
                // Read before the transaction starts, so every branch below compares against the
                // same starting version rather than against the rows inserted along the way.
                Version v = GetVersion(connection, _dbService);
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    // 1.8: replaces MaxPower with Series and PumpID columns, and fills PumpID from
                    // each row's ID so existing pumps get a value.
                    if (v < _v1_8)
                    {
                        String[] sqlCollection = {
                            "alter table ESPPumps drop column MaxPower",
                            "alter table ESPPumps add column Series nvarchar(100) null",
                            "alter table ESPPumps add column PumpID int null",
                            "update ESPPumps set PumpID=ID",
                            "insert into VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) values(1, 8, 0, 0)"
                        };
                        ExecuteNonQuery(connection, sqlCollection);
                    }

                    // 1.9: adds survey and gas lift valve tables. The auto-increment clause comes
                    // from the database service, so the statement text is not tied to one engine.
                    if (v < _v1_9)
                    {
                        // SurveyProfileData rows reference SurveyData by SurveyID with cascading
                        // delete and update, so removing a survey removes its profile rows.
                        var sqlCollection = new String[]
                        {
                            "CREATE TABLE [SurveyData]([ID] INT NOT NULL " + _dbService.GetAutoIncrement() + ",[Name] NVARCHAR(100) NOT NULL,[GUID] NVARCHAR(100) NOT NULL,[DateAndTime] DATETIME NOT NULL,[OilRate] FLOAT,[GasRate] FLOAT,[WaterRate] FLOAT,[WaterOilRatio] FLOAT,[WaterGasRatio] FLOAT,[Comment] NTEXT,[Type] NVARCHAR(100) NOT NULL, [Phase] NVARCHAR(100) NOT NULL)",
                            "ALTER TABLE [SurveyData] ADD CONSTRAINT [PK_SurveyData] PRIMARY KEY ([ID])",
                            "CREATE TABLE [SurveyProfileData]([ID] INT NOT NULL " + _dbService.GetAutoIncrement() + ",[SurveyID] INT NOT NULL,[Distance] FLOAT NOT NULL,[Pressure] FLOAT,[Temperature] FLOAT,[OilHoldup] FLOAT,[GasHoldup] FLOAT,[WaterHoldup] FLOAT,[OilRate] FLOAT,[GasRate] FLOAT,[WaterRate] FLOAT, [LiquidHoldup] FLOAT)",
                            "ALTER TABLE [SurveyProfileData] ADD CONSTRAINT [PK_SurveyProfileData] PRIMARY KEY ([ID])",
                            "ALTER TABLE [SurveyProfileData] ADD CONSTRAINT [FK_SurveyProfileData_ProfileData] FOREIGN KEY ([SurveyID]) REFERENCES [SurveyData] ([ID]) ON DELETE CASCADE ON UPDATE CASCADE",
                            "CREATE TABLE [GasLiftValve]([ID] INT NOT NULL " + _dbService.GetAutoIncrement() + ",[Name] NVARCHAR(100),[Manufacturer] NVARCHAR(100) NOT NULL,[Series] NVARCHAR(100),[ValveType] NVARCHAR(100) NOT NULL,[ValveSize] FLOAT,[PortSize] FLOAT,[PortArea] FLOAT,[BellowArea] FLOAT,[DpToFullyOpen] FLOAT,[FLD_DB_GDBFILEID] FLOAT,[DischargeCoefficient] FLOAT,[UserDefined] INT)",
                            "insert into VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) values(1, 9, 0, 0)"
                        };

                        ExecuteNonQuery(connection, sqlCollection);
                    }

                    // 1.10: adds motors and their coefficients, with coefficients keyed by motor,
                    // coefficient number and coefficient type together.
                    if (v < _v1_10)
                    {
                        var sqlCollection = new List<string>
                        {
                            "CREATE TABLE [ESPMotors] ([MotorID] INT NOT NULL " + _dbService.GetAutoIncrement() + ", [ManufacturerName] NVARCHAR(4000) NOT NULL, [Series] NVARCHAR(4000) NOT NULL, [Model] NVARCHAR(4000), [Configuration] NVARCHAR(4000) NOT NULL, [Diameter] FLOAT, [Length] FLOAT, [NPPower] FLOAT, [NPVoltage] FLOAT, [NPAmperage] FLOAT, [Efficiency] FLOAT, [PowerFactor] FLOAT);",
                            "ALTER TABLE [ESPMotors] ADD CONSTRAINT [PK_ESPMotors] PRIMARY KEY ([MotorID]);",
                            "CREATE TABLE [ESPMotorCoefficients] ([ESPMotorMotorId] INT NOT NULL, [CoefficientNo] INT NOT NULL, [CoefficientType] NVARCHAR(4000) NOT NULL, [CoefficientValue] FLOAT NOT NULL);",
                            "ALTER TABLE [ESPMotorCoefficients] ADD CONSTRAINT [PK_ESPMotorCoefficients] PRIMARY KEY ([ESPMotorMotorId], [CoefficientNo], [CoefficientType]);",
                            "ALTER TABLE [ESPMotorCoefficients] ADD CONSTRAINT [FK_ESPMotorESPMotorCoefficient] FOREIGN KEY ([ESPMotorMotorId]) REFERENCES [ESPMotors] ([MotorID]) ON DELETE CASCADE ON UPDATE CASCADE;"
                        };

                        // Cables may already exist, so its table, key and unique name index are
                        // added only when missing. The version row is appended after them so it
                        // stays last in the batch.
                        if (!GetAllTables(connection).Contains("Cables"))
                        {
                            sqlCollection.Add("CREATE TABLE [Cables] ([ID] INT NOT NULL " + _dbService.GetAutoIncrement() + ", [Name] NVARCHAR(100) NOT NULL, [VoltageDrop] FLOAT, [MaxAmp] FLOAT);");
                            sqlCollection.Add("ALTER TABLE [Cables] ADD CONSTRAINT [PK_Cables] PRIMARY KEY ([ID]);");
                            sqlCollection.Add("CREATE UNIQUE INDEX [UQ__Cable__NAME] ON [Cables] ([Name] ASC);");
                        }
           
                        sqlCollection.Add("insert into VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) values(1, 10, 0, 0)");
                        ExecuteNonQuery(connection, sqlCollection);
                    }

                    // 1.11: swaps the single-column name indexes on ESPPumps and PCPPumps for
                    // unique indexes on manufacturer plus name, so two manufacturers may list a
                    // pump under the same name. The DROP INDEX lines use the table.index form and
                    // expect those index names to exist.
                    if (v < _v1_11)
                    {
                        List<string> sqlCollection = new List<String>
                        {
                            "DROP INDEX ESPPumps.UQ__ESPPump__NAME1;",
                            "DROP INDEX PCPPumps.UQ__PCPPump__NAME;",
                            "CREATE UNIQUE INDEX UQ__ESPPump__MANUFACTURER__NAME ON ESPPumps([Manufacturer] ASC, [NAME] ASC);",
                            "CREATE UNIQUE INDEX UQ__PCPPump__MANUFACTURER__NAME ON PCPPumps([Manufacturer] ASC, [NAME] ASC);",
                            "INSERT INTO VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) values(1, 11, 0, 0);"
                        };

                        ExecuteNonQuery(connection, sqlCollection);   
                    }

                    // 1.12: when FCValves already exists, only the UserDefined column is added, to
                    // it and to FCValveCoefficients, so that branch needs both tables present;
                    // otherwise both tables are created with the column included.
                    if (v < _v1_12)
                    {
                        var sqlCollection = new List<string>();
                       
                        if (_dbService.TableExists(connection, "FCValves"))
                        {
                            sqlCollection.Add("alter table [FCValves] add UserDefined INTEGER DEFAULT 0");
                            sqlCollection.Add("alter table [FCValveCoefficients] add UserDefined INTEGER DEFAULT 0");
                        }
                        else
                        {
                            // In this created table UserDefined has no default, so rows inserted
                            // without it hold null, which CatalogUtility.IsUserDefined counts as
                            // user defined; the altered tables instead default the column to 0.
                            sqlCollection.Add($@"CREATE TABLE [FCValves] (
                                                                  [Id] INTEGER NOT NULL {_dbService.GetAutoIncrement()}, 
                                                                  [Manufacturer] nvarchar(4000) NOT NULL, 
                                                                  [Type] nvarchar(4000) NOT NULL, 
                                                                  [Model] nvarchar(4000) NOT NULL, 
                                                                  [NominalDiameter] float NOT NULL, 
                                                                  UserDefined INTEGER);");

                            // Coefficient rows cascade with their valve through
                            // FK_FCValveFCValveCoefficient. Here UserDefined is NOT NULL, unlike
                            // in FCValves.
                            sqlCollection.Add($@"CREATE TABLE [FCValveCoefficients] (
	                                                              [Id]	INTEGER NOT NULL {_dbService.GetAutoIncrement()},
	                                                              [FCValveId]	int NOT NULL,
	                                                              [Position]	int NOT NULL,
	                                                              [OpeningArea]	float NOT NULL,
	                                                              [LiquidFlowCoefficient]	float NOT NULL,
	                                                              [GasFlowCoefficient]	float NOT NULL,
	                                                              [UserDefined]   int NOT NULL,
	                                                              CONSTRAINT [FK_FCValveFCValveCoefficient] FOREIGN KEY([FCValveId]) REFERENCES [FCValves]([Id]) ON DELETE CASCADE ON UPDATE CASCADE);");
                        }
                        
                        sqlCollection.Add("INSERT INTO VersionInfo(VersionMajor, VersionMinor, VersionBuild, VersionRevision) values(1, 12, 0, 0);");

                        ExecuteNonQuery(connection, sqlCollection);
                    }
                    
                    // Single commit for all steps. An exception in any step leaves the using block
                    // without committing, and disposing the uncommitted transaction rolls it back.
                    transaction.Commit();
                }

                connection.Close();
            }
        }
        
        /// <summary>
        /// Callback handed to DatabaseUpgrade.Upgrade; it writes a fixed header entry and then the
        /// message with its exception.
        /// </summary>
        private static void ErrorAction(String msg, Exception ex)
        {
            NuLogger.Error("Error in CatalogUpgradeService");
            NuLogger.Error(msg, ex);
        }

        /// <summary>
        /// SQLite copy: empties every table in the target file, then inserts the source rows into
        /// it. The target must already hold the tables to fill, since the table list comes from the
        /// target and the source is only read through the attached alias. Errors are logged and
        /// rethrown.
        /// </summary>
        public void CopyEntireTablesSqLite(String dbPathFrom, String dbPathTo)
        {
            try
            {
                using (var connTo = _dbService.NewConnection(string.Format("Data Source={0};", dbPathTo)))
                {
                    connTo.Open();

                    ClearAllTables(connTo);

                    CopyAcrossSqLite(dbPathFrom, connTo);

                    connTo.Close();
                }
            }
            catch (Exception ex)
            {

                NuLogger.Error("Copy tables between databases failed", ex);
                throw ex;
            }

        }

        /// <summary>
        /// Replaces the target's rows with the source's. On the non-SQLite path it clears the
        /// target tables, drops the foreign keys found on the target, copies table by table, and in
        /// the finally block reopens the target to re-add constraints.
        /// </summary>
        public void CopyEntireTables(String dbPathFrom, String dbPathTo)
        {
            if (_dbService.IsSqLiteDatabase)
            {
                CopyEntireTablesSqLite(dbPathFrom, dbPathTo);
                return;
            }

            // Filled with the target's referential constraints, grouped by referencing table. The
            // finally block walks it to re-add constraints, so a failure before it is filled
            // leaves nothing to restore.
            Dictionary<string, List<Constraint>> fkFrom = new Dictionary<string, List<Constraint>>();
            Dictionary<string, List<string >> fkTo = new Dictionary<string, List<string>>();

            var connFrom = _dbService.NewConnection(String.Format("Data Source={0};", dbPathFrom));
            var connTo = _dbService.NewConnection(string.Format("Data Source={0};", dbPathTo));

            try
            {
                connFrom.Open();
                connTo.Open();

                // Rows are deleted while the foreign keys are still in place, and each DELETE runs
                // through ExecuteNonQuery on its own.
                ClearAllTables(connTo);

                var tablesTo = GetAllTables(connTo).ToList();

                // Constraints are read from the target connection, because those are the keys
                // dropped below before the inserts.
                fkFrom = GetDatabaseConstrainta(connTo);

                foreach (var tableToFkKv in fkFrom)
                {
                    // Only constraints whose type text contains foreign key are dropped; their
                    // names are kept in fkTo per table.
                    var fks = GetTableForeignKeys(connTo, tableToFkKv.Key).ToList();
                    fkTo[tableToFkKv.Key] = fks;

                    foreach (var f in fks)
                    {
                        var targetDeleteFkCommand = String.Format("Alter TABLE [{0}] DROP CONSTRAINT {1}", tableToFkKv.Key,
                            f);
                        ExecuteNonQuery(connTo, new String[] { targetDeleteFkCommand });
                    }
                }          

                // For each table where GetPrimaryKeyColumn finds a column, that column is altered
                // with the service's auto-increment clause before rows are copied in.
                foreach (var tableName in tablesTo)
                {
                    var primaryKey = GetPrimaryKeyColumn(connTo, tableName);
                    if (!String.IsNullOrEmpty(primaryKey))
                    {
                        var turnOffIdentyInsertCommand = "ALTER TABLE " + tableName + " ALTER COLUMN " + primaryKey + " " + _dbService.GetAutoIncrement();
                        ExecuteNonQuery(connTo, new string[] {turnOffIdentyInsertCommand});
                    }

                    // Copies rows positionally, so the target table must have the same column
                    // count and order as the source table.
                    CopyAcross(connFrom, connTo, tableName);
                }

                return;
            }
            catch (Exception)
            {              

                throw;
            }
            finally
            {
                // The finally block always reopens the target and adds the constraints back, even
                // when the copy failed. Exceptions from the copy itself are rethrown by the catch
                // above.
                connFrom.Close();
                connTo.Close();

                connTo = _dbService.NewConnection(string.Format("Data Source={0};", dbPathTo));
                connTo.Open();

                // AddConstraints is called once per table that had referential constraints, with
                // that table's constraint list and name.
                foreach (var targetfk in fkFrom)
                {
                    var fks = fkTo[targetfk.Key];
                    AddConstraints(targetfk.Value, targetfk.Key, connTo);
                }

                connTo.Close();
            }
        }

        /// <summary>
        /// Runs a fixed set of three GunSystems foreign key statements against the target
        /// connection. Any exception is written to the console and not rethrown, so a failure here
        /// does not replace an exception already thrown by the copy.
        /// </summary>
        private void AddConstraints(List<Constraint> fks, string tableNAme, IDbConnection connTo)
        {
            List<string> restoreFkCommandsHack = new List<string>
            {         
            #region Hack
                "ALTER TABLE GunSystems ADD CONSTRAINT APIFK FOREIGN KEY (APIId) references API(ID) on delete cascade",
                "ALTER TABLE GunSystems ADD CONSTRAINT CarrierFK FOREIGN KEY (CarrierID) references Carriers(ID) on delete cascade",
                "ALTER TABLE GunSystems ADD CONSTRAINT ChargeFK FOREIGN KEY (ChargeId) references Charges(ID) on delete cascade"  
            #endregion
            };

            try
            {
                ExecuteNonQuery(connTo, restoreFkCommandsHack);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            } 
        }

        /// <summary>
        /// Compares a source and target catalog by version and reports through logEntry instead of
        /// throwing. Returns true only when the source is strictly newer: source 1.12 against
        /// target 1.10 gives true with the message left empty. Equal versions give false with an
        /// Information message, and any exception gives false with Error severity and the exception
        /// text.
        /// </summary>
        public bool IsSpanCatalogUpgradeRequired(string dbPathFrom, String dbPathTo, Velroren.Production.Engineering.Model.Infrastructure.Logger.LogEntryItem logEntry)
        {
            logEntry.Message = string.Empty;
            // Start marks the entry before any check. The upgrade-required path keeps it; every
            // other path overwrites it.
            logEntry.Severity = TraceEventType.Start;

            bool isRequired = false;

            var connFrom = _dbService.NewConnection(string.Format("Data Source={0};", dbPathFrom));
            var connTo = _dbService.NewConnection(string.Format("Data Source={0};", dbPathTo));

            try
            {
                connFrom.Open();
                connTo.Open();

                Version fromVer = GetVersion(connFrom, _dbService);

                Version toVer = GetVersion(connTo, _dbService);

                // Version overloads ==, so this compares component values against the two-part
                // empty version rather than comparing references.
                if (toVer == EmptyVersion || fromVer == EmptyVersion)
                {

                    logEntry.Severity = TraceEventType.Error;
                    logEntry.Message = "Can't define the database version";
                }
                else
                {
                    isRequired = fromVer > toVer;

                    if (!isRequired)
                    {

                        logEntry.Severity = TraceEventType.Information;
                        logEntry.Message = string.Format(CoreResourceStrings.SpanCatalogIsUpToDate, fromVer);
                    }
                }
            }
            catch (Exception ex)
            {

                logEntry.Severity = TraceEventType.Error;
                logEntry.Message = ex.Message;

            }
            finally
            {
                connFrom.Close();
                connTo.Close();
            }

            return isRequired;

        }

        /// <summary>
        /// Opens the file given by path, reads its version and closes it. A failed read still
        /// closes the connection, and the exception reaches the caller.
        /// </summary>
        public Version GetVersion(String dbPath)
        {
            var version = EmptyVersion;

            var conn = _dbService.NewConnection(string.Format("Data Source={0};", dbPath));
            conn.Open();
            try
            {
                version = GetVersion(conn, _dbService);
            }
            finally
            {
                conn.Close();
            }

            return version;
        }

        /// <summary>
        /// Runs a batch of statements on the given connection. When the service's DatabaseUpgrade
        /// supports upgrades, the whole batch goes to it with ErrorAction as the error callback.
        /// Otherwise each statement runs in order on its own command, and the first one that throws
        /// stops the rest.
        /// </summary>
        private void ExecuteNonQuery(IDbConnection connection, IEnumerable<String> sqlCollection)
        {
            var dbUpgrade = _dbService.DatabaseUpgrade;

            if (dbUpgrade.SupportsUpgrade)
            {
                dbUpgrade.Upgrade(connection as DbConnection, sqlCollection, ErrorAction);
            }
            else
            {
                foreach (String sql in sqlCollection)
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh two-component Version on each access, so its Build and Revision are -1
        /// rather than 0.
        /// </summary>
        private static Version EmptyVersion => new Version(0, 0);

        /// <summary>
        /// Reads the newest VersionInfo row, picked by highest VersionID with the row-limit syntax
        /// of the current engine. VersionInfo must hold at least one row, and its four version
        /// columns must unbox as int for the (int) casts to succeed.
        /// </summary>
        private static Version GetVersion(IDbConnection connection, IDatabaseService dbService)
        {
            Version connectionVersion = EmptyVersion;

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = dbService.IsSqLiteDatabase ? "select * from VersionInfo order by VersionID desc LIMIT 1" : "select top 1 * from VersionInfo order by VersionID desc";
                using (IDataReader reader = command.ExecuteReader())
                {
                    reader.Read();

                    connectionVersion = new Version((int)(reader["VersionMajor"]), (int)(reader["VersionMinor"]),
                        (int)(reader["VersionBuild"]), (int)(reader["VersionRevision"]));
                }
            }

            return connectionVersion;
        }

        /// <summary>
        /// Lists the table's index columns from INFORMATION_SCHEMA.INDEXES and returns the column
        /// of the first row whose third field, the UNIQUE flag, reads as true in any letter case.
        /// An empty string means no row matched, and CopyEntireTables then skips altering that
        /// table.
        /// </summary>
        private static string GetPrimaryKeyColumn(IDbConnection connection, string tableName)
        {
            String colName = String.Empty;
            var id = connection.CreateCommand();
            id.CommandText = id.CommandText =
                "SELECT INDEX_NAME, COLUMN_NAME, \"UNIQUE\", PRIMARY_KEY FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME = @tableName";
            var tableNameParameter = id.CreateParameter();
            tableNameParameter.ParameterName = "@tableName";
            // A null table name is sent as DBNull rather than as an unset parameter value.
            tableNameParameter.Value = (object)tableName ?? DBNull.Value;
            id.Parameters.Add(tableNameParameter);
            using (var idReader = id.ExecuteReader())
            {
                while (idReader.Read())
                {
                    var flag = idReader[2];
                    if (flag.ToString().ToLower().Contains("true"))
                    {
                        colName = idReader[1].ToString();
                        break;
                    }
                }
            }

            return colName;
        }

        /// <summary>
        /// Delegates to the service resolved from ServiceDirectory; static callers use this because
        /// they have no _dbService.
        /// </summary>
        private static IEnumerable<string> GetAllTables(IDbConnection connection)
        {
            var dbService = ServiceDirectory.GetService<IDatabaseService>();

            var results = dbService.GetAllTables(connection);

            return results;
        }

        /// <summary>
        /// Issues one DELETE per table, in the order the service lists them, each through
        /// ExecuteNonQuery.
        /// </summary>
        private void ClearAllTables(IDbConnection connection)
        {
            var tablesTo = GetAllTables(connection);

            foreach (var table in tablesTo)
            {
                string sql = string.Format("DELETE FROM [{0}]", table);

                ExecuteNonQuery(connection, new String[] { sql });
            }

        }

        /// <summary>
        /// Returns the names of the table's constraints whose lower-cased type contains foreign
        /// key, leaving out other constraint kinds such as primary keys. The list is built in full
        /// before the reader and command close.
        /// </summary>
        private static IEnumerable<string> GetTableForeignKeys(IDbConnection connection, string tableName)
        {
            var fks = new List<String>();
            using (var fc = connection.CreateCommand())
            {
                fc.CommandText = "SELECT CONSTRAINT_NAME, CONSTRAINT_TYPE FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE TABLE_NAME = @tableName";
                var tableNameParameter = fc.CreateParameter();
                tableNameParameter.ParameterName = "@tableName";
                tableNameParameter.Value = (object)tableName ?? DBNull.Value;
                fc.Parameters.Add(tableNameParameter);

                using (var idReader = fc.ExecuteReader())
                {
                    while (idReader.Read())
                    {
                        var type = idReader[1].ToString().ToLower();
                        var name = idReader[0].ToString();
                        if (type.Contains("foreign key"))
                        {
                            fks.Add(name);
                        }
                    }                    
                }

                return fks;
            }

        }

        /// <summary>
        /// Reads INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS and groups each row by the table that
        /// holds the constraint, so a table with two foreign keys maps to a list of two.
        /// </summary>
        private Dictionary<string, List<Constraint>> GetDatabaseConstrainta(IDbConnection connection)
        {
            var res = new Dictionary<String, List<Constraint>>();

            using (IDbCommand command = _dbService.NewCommand(string.Format("SELECT * FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS"), connection))
            {
                using (IDataReader reader = command.ExecuteReader())
                {
                    var keyValues = new object[reader.FieldCount];

                    while (reader.Read())
                    {
                        reader.GetValues(keyValues);
                        var constraint = new Constraint
                        {
                            ContraintName = reader["CONSTRAINT_NAME"].ToString(),
                            ContraintTableName = reader["CONSTRAINT_TABLE_NAME"].ToString(),
                            UniqueContraintTableName = reader["UNIQUE_CONSTRAINT_TABLE_NAME"].ToString(),
                            UniqueTableId = reader[7].ToString(),
                            DeleteRule = reader["DELETE_RULE"].ToString()
                        };

                        var tableName = reader["CONSTRAINT_TABLE_NAME"].ToString();
                        if (!res.ContainsKey(tableName))
                            res.Add(tableName, new List<Constraint>());

                        res[tableName].Add(constraint);
                    }
                }
            }



            return res;
        }

        /// <summary>
        /// Plain holder for one referential constraint row; its properties are copied from the
        /// reader as text.
        /// </summary>
        class Constraint
        {
            public String ContraintName { get; set; }

            public String ContraintTableName { get; set; }

            public String UniqueContraintTableName { get; set; }

            public String DeleteRule { get; set; }

            public String UniqueTableId { get; set; }
        }

        private static void CopyAcrossSqLite(string fromFile, IDbConnection connTo)
        {
            var tablesTo = GetAllTables(connTo).ToList();          

            ForeignKeysOffSqLite(connTo, true);

            AttachDatabase(fromFile, connTo);

            IDbTransaction transaction = null;

            try
            {
                using (transaction = connTo.BeginTransaction())
                {
                    foreach (var tableName in tablesTo)
                    {
                        using (var insertCommand = connTo.CreateCommand())
                        {
                            // SELECT * requires each source table to have the same columns, in the
                            // same order, as the target table of the same name. A table missing
                            // from the source makes the insert fail and the whole copy roll back.
                            insertCommand.CommandText = "INSERT INTO " + tableName + " SELECT * FROM TOMERGE." + tableName;

                            insertCommand.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {

                // A failure rolls back every table's inserts, is logged and is passed on to the
                // caller.
                NuLogger.Error("An error occurred, your import was not completed.", ex);

                if (transaction != null)
                    transaction.Rollback();

                throw;
            }
            finally
            {
                // Enforcement is switched back on before detaching, on both success and failure.
                ForeignKeysOffSqLite(connTo, false);
                DetachDatabase(connTo);

            }
        }

        /// <summary>
        /// Removes the TOMERGE alias from the connection; failures are logged and rethrown to the
        /// caller.
        /// </summary>
        private static void DetachDatabase(IDbConnection connTo)
        {
            const String detachCmd = "DETACH database " + ToMerge + " ;";
            try
            {
                using (var detachCommand = connTo.CreateCommand())
                {
                    detachCommand.CommandText = detachCmd;

                    detachCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error("An error occurred, your import was not completed.", ex);
                throw ex;
            }
        }

        private static void AttachDatabase(string fromFile, IDbConnection connTo)
        {
            // Single quotes in the path are doubled so the path stays one SQL string literal, and
            // a null path becomes empty text. The file then becomes reachable as schema TOMERGE on
            // this connection.
            String attachCmd = "ATTACH  '" + (fromFile ?? string.Empty).Replace("'", "''") + "'" + "  AS " + ToMerge + ";";
            try
            {
                using (var attachCommand = connTo.CreateCommand())
                {
                    attachCommand.CommandText = attachCmd;

                    attachCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error("An error occurred, your import was not completed.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Passing true disables SQLite foreign key enforcement and false enables it. The setting
        /// lasts for the connection, not for a single statement.
        /// </summary>
        private static void ForeignKeysOffSqLite(IDbConnection connTo, bool off)
        {
            var state = off ? "off" : "on";

            using (var foreignKeyCommand = connTo.CreateCommand())
            {
                foreignKeyCommand.CommandText = "PRAGMA foreign_keys=" + state + "  ;";

                foreignKeyCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies one table row by row, using TableDirect commands and updatable result sets from
        /// the database service. IDENTITY_INSERT is switched on for the target table so the
        /// source's ID values are written unchanged. Values move positionally, so the array sized
        /// by the source's field count must fit the target record.
        /// </summary>
        private static void CopyAcross(IDbConnection connFrom, IDbConnection connTo, string tableName)
        {
            var dbService = ServiceDirectory.GetService<IDatabaseService>();

            try
            {
                using (var fromCommand = connFrom.CreateCommand())
                {
                    fromCommand.CommandText = tableName;
                    dbService.SetCommandType(fromCommand, CommandType.TableDirect);

                    using (var resultSet = dbService.ExecuteResultSet(fromCommand, ResultSetTypes.AllowUpdates | ResultSetTypes.ResultSet2))
                    {
                        using (var turnOnIdentyInsertCommand = connTo.CreateCommand())
                        {
                            turnOnIdentyInsertCommand.CommandText = string.Format("SET IDENTITY_INSERT {0} ON", tableName);
                            dbService.SetCommandType(turnOnIdentyInsertCommand, CommandType.Text);
                            turnOnIdentyInsertCommand.ExecuteNonQuery();

                            turnOnIdentyInsertCommand.CommandText = tableName;
                            dbService.SetCommandType(turnOnIdentyInsertCommand, CommandType.TableDirect);

                            using (var resultSetTo = dbService.ExecuteResultSet(turnOnIdentyInsertCommand, ResultSetTypes.AllowUpdates | ResultSetTypes.ResultSet2))
                            {
                                var objects = new object[resultSet.FieldCount];
                                // One record object is reused for every row; SetValues overwrites
                                // its fields before each Insert.
                                var newRec = resultSetTo.CreateRecord();

                                while (resultSet.Read())
                                {
                                    var fieldCount = resultSet.GetValues(objects);
                                    newRec.SetValues(objects);
                                    resultSetTo.Insert(newRec);
                                }

                                // Reached only after the last row is inserted; an exception
                                // earlier goes to the catch below, which prints the message and
                                // rethrows.
                                turnOnIdentyInsertCommand.CommandText = string.Format("SET IDENTITY_INSERT {0} OFF", tableName);
                                dbService.SetCommandType(turnOnIdentyInsertCommand, CommandType.Text);
                                turnOnIdentyInsertCommand.ExecuteNonQuery();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
                throw;
            }
        }
    }

    /// <summary>
    /// Helpers for catalog entities: copying an entity with a unique name and a fresh GUID, and
    /// reading the UserDefined flag.
    /// </summary>
    public static class CatalogUtility
    {
        /// <summary>
        /// Appended one character at a time while a name is taken and still below the length limit.
        /// </summary>
        public const String CopyNameSuffix = "c";
        public const int UndefinedEntityId = -1;
        /// <summary>
        /// Flag value that marks an entry as user defined.
        /// </summary>
        public const int UserDefined = 1;
        /// <summary>
        /// Clones the entity and returns null when the clone is not an ICatalogEntity. The copy
        /// gets a name unused among existing TCatalogEntity entries and a new GUID, so it is
        /// distinct from the original. For a pump named Pump with Pump already stored, the copy
        /// becomes Pumpc.
        /// </summary>
        public static ICatalogEntity CopyEntity<TCatalogEntity>(TCatalogEntity catalogEntity)
            where TCatalogEntity : class, ICatalogEntity
        {
            ICatalogEntity copy = catalogEntity.Clone() as ICatalogEntity;
            if (copy == null)
            {
                return null;
            }
            copy.Name = GetUniqueCatalogName<TCatalogEntity>(ServiceDirectory.GetService<ICatalogDataService>(), copy.Name, copy.NameMaxLength);
            copy.GUID = Guid.NewGuid().ToString();
            return copy;
        }
        /// <summary>
        /// A missing flag counts as user defined; otherwise only the value 1 does, so the 0 from
        /// the defaulted UserDefined columns reads as not user defined.
        /// </summary>
        public static bool IsUserDefined(int? userDefined)
        {
            if (userDefined == null)
            {
                return true;
            }
            return userDefined == UserDefined;
        }

        #region Helper Methods
        /// <summary>
        /// Collects the names of existing TCatalogEntity entries that start with the preferred
        /// name, which are the only names the suffix loop can collide with while it appends
        /// characters, and passes them on.
        /// </summary>
        internal static String GetUniqueCatalogName<TCatalogEntity>(ICatalogDataService catalogDataService,
            String preferredName, int? maxNameLength)
            where TCatalogEntity : class, ICatalogEntity
        {
            // Preferred name may be shortened to accommodate a random suffix
            // Therefore valid the preferred name to see if a suffix is needed
            HashSet<String> similarNames = new HashSet<String>(
                catalogDataService.Get<TCatalogEntity>(false)
                    .Where(i => i.Name.StartsWith(preferredName))
                    .Select(i => i.Name));
            return GetUniqueCatalogName(similarNames, preferredName, maxNameLength);
        }

        /// <summary>
        /// Extends the preferred name until it is absent from similarNames. With no limit, or below
        /// the limit, it appends c: with Pump and Pumpc taken, Pump becomes Pumpc and then Pumpcc.
        /// At the limit it overwrites the last seven characters with an underscore and six random
        /// digits, so limit 10 with ValveModel taken gives Val followed by a suffix such as
        /// _042137. Each change is checked again, so a colliding random suffix is replaced by
        /// another.
        /// </summary>
        public static String GetUniqueCatalogName(ICollection<string> similarNames, string preferredName, int? maxNameLength)
        {
            StringBuilder uniqueName = new StringBuilder(preferredName);
            while (similarNames.Contains(uniqueName.ToString()))
            {
                if (maxNameLength == null || uniqueName.Length < maxNameLength)
                {
                    uniqueName.Append(CopyNameSuffix);
                }
                else
                {
                    string randomSuffix = "_" + RandomSuffix();
                    uniqueName.Remove(uniqueName.Length - randomSuffix.Length, randomSuffix.Length);
                    uniqueName.Append(randomSuffix);
                }
                
            }
            return uniqueName.ToString();
        }

        /// <summary>
        /// Returns six digits from 000000 to 999999, zero-padded by the D6 format, so 42 becomes
        /// 000042 and the suffix with its underscore is always seven characters long.
        /// </summary>
        private static String RandomSuffix()
        {
            Random rand = new Random();
            return rand.Next(1000000).ToString("D6");
        }
        #endregion
    }
}
