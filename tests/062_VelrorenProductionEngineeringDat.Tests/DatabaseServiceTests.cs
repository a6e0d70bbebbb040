using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.DatabaseProviderSqLite;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Xunit;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.Tests
{
    /// <summary>
    /// The database service as the programs use it: started by DatabaseSelector, reached through
    /// the ServiceDirectory.
    /// </summary>
    public class DatabaseServiceTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "sqlite-tests-" + Guid.NewGuid().ToString("N"));
        private readonly IDatabaseService _service;

        static DatabaseServiceTests()
        {
            DatabaseSelector.StartDatabaseService();
        }

        public DatabaseServiceTests()
        {
            _service = ServiceDirectory.GetService<IDatabaseService>();
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private IDbConnection CreateDatabase()
        {
            var path = Path.Combine(_folder, "model.pips");
            _service.CreateDatabase(path);
            var builder = _service.NewConnectionString(null);
            builder["Data Source"] = path;
            var connection = _service.NewConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>A command on a whole table, as the data accessor opens result sets.</summary>
        private IDbCommand TableCommand(IDbConnection connection, string table)
        {
            var command = _service.NewCommand(connection);
            command.CommandText = table;
            _service.SetCommandType(command, CommandType.TableDirect);
            return command;
        }

        private static void Execute(IDbConnection connection, string sql)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private static List<object[]> Rows(IDbConnection connection, string sql)
        {
            var rows = new List<object[]>();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void StartDatabaseService_RegistersSqLiteProviderAndConverter()
        {
            Assert.IsType<DbProviderFactoryServiceSqLite>(_service);
            Assert.True(_service.IsSqLiteDatabase);
            Assert.IsType<DatabaseConverter>(ServiceDirectory.GetService<IDatabaseConverter>());
        }

        [Fact]
        public void CreateDatabase_TablesAreCreatedAndListed()
        {
            using (var connection = CreateDatabase())
            {
                _service.CreateTablePrimaryId("Results", connection, new[] { "Id TEXT NOT NULL", "TaskId INTEGER", "Data BLOB" }, "Id");

                Assert.True(_service.TableExists(connection, "Results"));
                Assert.False(_service.TableExists(connection, "Missing"));
                Assert.Equal(new[] { "Results" }, _service.GetAllTables(connection).ToArray());

                // A second create of the same table is logged and left alone.
                _service.CreateTablePrimaryId("Results", connection, new[] { "Other TEXT" });
                _service.DeleteTable("Results", connection);
                Assert.False(_service.TableExists(connection, "Results"));
            }
        }

        [Fact]
        public void IsDatabaseFileSupported_TellsSqLiteFromOtherFiles()
        {
            using (var connection = CreateDatabase())
            {
                Execute(connection, "CREATE TABLE Meta(Property TEXT, Value TEXT)");
            }
            var sqlite = Path.Combine(_folder, "model.pips");
            var text = Path.Combine(_folder, "old.sdf");
            File.WriteAllText(text, "Microsoft SQL Server Compact database");

            Assert.True(_service.IsDatabaseFileSupported(sqlite));
            Assert.False(_service.IsDatabaseFileSupported(text));
            Assert.False(_service.IsDatabaseFileSupported(Path.Combine(_folder, "missing.pips")));

            var converter = ServiceDirectory.GetService<IDatabaseConverter>();
            Assert.Equal(sqlite, converter.ConvertDatabaseIfNeeded(sqlite, "", true));
            var error = Assert.Throws<DatabaseConvertToSqLiteException>(() => converter.ConvertDatabaseIfNeeded(text, "", false));
            Assert.True(error.IsSqlCeNotSupported);
            Assert.Equal(text, error.ConvertingFrom);
        }

        [Fact]
        public void QueryWithParameters_InsertsAndSelectsByValue()
        {
            using (var connection = CreateDatabase())
            {
                Execute(connection, "CREATE TABLE Wells(Name TEXT, Depth REAL, Note TEXT)");
                using (var insert = _service.NewInsertQuery(connection, "Wells"))
                {
                    insert.AddValues(new[] { "Name", "Depth", "Note" }, new object[] { "O'Brien-1", 2500.5, DBNull.Value });
                    insert.Execute();
                }
                // Disposing an insert that was not executed runs it.
                using (_service.NewInsertQuery(connection, "Wells", "Name", "W-2"))
                {
                }
                Assert.Throws<ArgumentException>(() => _service.NewInsertQuery(connection, "Wells").AddValues(new[] { "Name" }, new object[0]));

                using (var select = _service.NewCommand("SELECT Depth, Note FROM Wells WHERE Name = @name", connection))
                {
                    _service.AddParameter(select, "@name", "O'Brien-1");
                    using (var reader = select.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal(2500.5, reader.GetDouble(0));
                        Assert.True(reader.IsDBNull(1));
                        Assert.False(reader.Read());
                    }
                }
                using (var update = _service.NewCommand("UPDATE Wells SET Depth = @depth WHERE Name = @name", connection))
                {
                    _service.AddParameter(update, "@depth", DbType.Double).Value = 2600.0;
                    _service.AddParameter(update, "@name", "W-2");
                    Assert.Equal(1, update.ExecuteNonQuery());
                }
                Assert.Equal(new object[] { "W-2", 2600.0 }, Rows(connection, "SELECT Name, Depth FROM Wells WHERE Depth > 2550").Single());
                var wrongCommand = Assert.Throws<ArgumentNullException>(() => _service.AddParameter(new System.Data.OleDb.OleDbCommand(), "@name", "W-2"));
                Assert.Equal("command", wrongCommand.ParamName);
            }
        }

        [Fact]
        public void ResultSet_ReadsTableAndQuery()
        {
            using (var connection = CreateDatabase())
            {
                Execute(connection, "CREATE TABLE Wells(Id INTEGER, Name TEXT); INSERT INTO Wells VALUES (1, 'A'), (2, NULL), (3, 'C')");

                using (var command = TableCommand(connection, "Wells"))
                {
                    using (var resultSet = _service.ExecuteResultSet(command, ResultSetTypes.ReadOnly))
                    {
                        var name = resultSet.GetOrdinal("Name");
                        Assert.Equal(2, resultSet.FieldCount);
                        var read = new List<string>();
                        while (resultSet.Read())
                        {
                            read.Add(resultSet.GetInt32(0) + ":" + (resultSet.IsDBNull(name) ? "-" : resultSet.GetString(name)));
                        }
                        Assert.Equal(new[] { "1:A", "2:-", "3:C" }, read);
                        Assert.True(resultSet.ReadFirst());
                        Assert.Equal("A", resultSet.GetValue(name));
                    }
                }

                // A query is read for seeking on its own text, and for scrolling on the original text.
                using (var command = _service.NewCommand("SELECT Name FROM Wells WHERE Id > 2", connection))
                using (var resultSet = _service.ExecuteResultSetForSeek(command, ResultSetTypes.ReadOnly, "Wells"))
                {
                    Assert.True(resultSet.Read());
                    Assert.Equal("C", resultSet.GetString(0));
                }
                using (var command = TableCommand(connection, "Wells"))
                using (var resultSet = _service.ExecuteResultSetForScroll(command, ResultSetTypes.ReadOnly, "SELECT Id FROM Wells WHERE Name = 'A'"))
                {
                    Assert.True(resultSet.Read());
                    Assert.Equal(1, resultSet.GetInt32(0));
                    Assert.False(resultSet.Read());
                }
            }
        }

        [Fact]
        public void UpdatableResultSet_InsertsRecordsAndDeletesByKey()
        {
            using (var connection = CreateDatabase())
            {
                Execute(connection, "CREATE TABLE Assoc_(Entity_Id INTEGER, Property_Id INTEGER, Value TEXT)");
                using (var command = TableCommand(connection, "Assoc_"))
                {
                    using (var resultSet = _service.ExecuteResultSet(command, ResultSetTypes.ForUpdate))
                    {
                        var record = resultSet.CreateRecord();
                        foreach (var id in new[] { 1, 2, 3 })
                        {
                            record.SetValues(new object[] { id, 10 * id, "v" + id });
                            resultSet.Insert(record);
                        }
                        record.SetValue(resultSet.GetOrdinal("Value"), "changed");
                        resultSet.Insert(record);
                    }
                }
                Assert.Equal(new object[] { 3L, 30L, "changed" }, Rows(connection, "SELECT * FROM Assoc_").Last());

                using (var command = TableCommand(connection, "Assoc_"))
                {
                    _service.SetIndexName(command, "Assoc_PK");
                    using (var resultSet = _service.ExecuteResultSet(command, ResultSetTypes.ForKeyNavigation))
                    {
                        var key = new Dictionary<string, object> { { "Entity_Id", 2 }, { "Property_Id", 20 } };
                        Assert.True(resultSet.Seek(DbSeekTypes.EQ, new List<Dictionary<string, object>> { key }));
                        Assert.True(resultSet.Read());
                        resultSet.Delete();
                        Assert.True(resultSet.DeleteRows(new[] { 3 }, "Entity_Id"));
                    }
                }
                Assert.Equal(new[] { 1L }, Rows(connection, "SELECT Entity_Id FROM Assoc_").Select(r => (long)r[0]).ToArray());

                using (var command = _service.NewCommand("Assoc_", connection))
                using (var resultSet = _service.ExecuteResultSet(command, ResultSetTypes.Updatable))
                {
                    // Key seeks are for result sets opened for key navigation only.
                    Assert.ThrowsAny<DbException>(() => resultSet.Seek(DbSeekTypes.EQ, new List<Dictionary<string, object>>()));
                }
            }
        }

        [Fact]
        public void DatabaseUpgrade_RunsTheUpgradeScriptTableByTable()
        {
            using (var connection = CreateDatabase())
            {
                var errors = new List<string>();
                var upgrade = _service.DatabaseUpgrade;
                Assert.True(upgrade.SupportsUpgrade);
                upgrade.Upgrade((DbConnection)connection, new[]
                {
                    "CREATE TABLE Pump (\r\nId INTEGER NOT NULL\r\n,Name NVARCHAR(100)\r\n,Rate FLOAT\r\n)",
                    "CREATE TABLE Stage (\r\nId INTEGER NOT NULL\r\n,PumpId INTEGER\r\n)",
                    "ALTER TABLE Stage ADD CONSTRAINT Stage_Pump_FK FOREIGN KEY (PumpId) REFERENCES Pump(Id)",
                    "ALTER TABLE Pump ADD CONSTRAINT Pump_PK PRIMARY KEY (Id)",
                    "ALTER TABLE Pump ADD Stages INTEGER",
                    "INSERT INTO Pump (Id, Name, Rate, Stages) VALUES (1, 'P-1', 2.5, 3)",
                    "INSERT INTO Pump (Id, Name, Rate, Stages) VALUES (2, 'P-2', 1.5, 4);",
                    "UPDATE Pump SET Rate = 3.5 WHERE Id = 1",
                    "INSERT INTO Stage (Id, PumpId) VALUES (1, 1);",
                    "ALTER TABLE Pump DROP COLUMN Rate",
                    "DELETE FROM Pump WHERE Id = 2",
                    "INSERT INTO Pump (Id, Name) VALUES (1, 'again')",
                }, (message, exception) => errors.Add(message));

                Assert.Equal(new[] { "Id", "Name", "Stages" }, Columns(connection, "Pump"));
                Assert.Equal(new object[] { 1L, "P-1", 3L }, Rows(connection, "SELECT * FROM Pump").Single());
                var pump = Rows(connection, "SELECT sql FROM sqlite_master WHERE name = 'Pump'").Single()[0].ToString();
                Assert.Contains("PRIMARY KEY (Id)", pump);
                Assert.Contains("FOREIGN KEY (PumpId)", Rows(connection, "SELECT sql FROM sqlite_master WHERE name = 'Stage'").Single()[0].ToString());
                // The primary key refuses the last row.
                Assert.Equal(new[] { "Failed to execute command INSERT INTO Pump (Id, Name) VALUES (1, 'again')" }, errors);

                upgrade.Upgrade((DbConnection)connection, new[] { "DROP TABLE Stage;" }, (message, exception) => errors.Add(message));
                Assert.False(_service.TableExists(connection, "Stage"));
                Assert.Single(errors);

                Execute(connection, "CREATE TABLE motif(Id INTEGER)");
                upgrade.Upgrade((DbConnection)connection, new[] { "drop table if exists motif;" }, (message, exception) => errors.Add(message));
                Assert.False(_service.TableExists(connection, "motif"));
            }
        }

        [Fact]
        public void DropForeignKeys_RebuildsTheTableWithoutThem()
        {
            using (var connection = CreateDatabase())
            {
                var errors = new List<string>();
                _service.DatabaseUpgrade.Upgrade((DbConnection)connection, new[]
                {
                    "CREATE TABLE Pump (\r\nId INTEGER PRIMARY KEY\r\n)",
                    "CREATE TABLE Stage (\r\nId INTEGER NOT NULL\r\n,PumpId INTEGER\r\n)",
                    "ALTER TABLE Stage ADD CONSTRAINT Stage_Pump_FK FOREIGN KEY (PumpId) REFERENCES Pump(Id)",
                    "INSERT INTO Stage (Id, PumpId) VALUES (1, 7);",
                    "CREATE TABLE Valve (\r\nId INTEGER NOT NULL\r\n,PumpId INTEGER\r\n)",
                    "ALTER TABLE Valve ADD CONSTRAINT Valve_Pump_FK FOREIGN KEY (PumpId) REFERENCES Pump(Id)",
                }, (message, exception) => errors.Add(message));
                new DbProviderFactoryServiceSqLite().DeleteAllForeignKeys("Stage", connection, (message, exception) => errors.Add(message));
                // A script drops the one foreign key, the last line of the table.
                _service.DatabaseUpgrade.Upgrade((DbConnection)connection, new[] { "ALTER TABLE Valve DROP CONSTRAINT Valve_Pump_FK" }, (message, exception) => errors.Add(message));

                Assert.Empty(errors);
                Assert.DoesNotContain("FOREIGN KEY", Rows(connection, "SELECT sql FROM sqlite_master WHERE name = 'Stage'").Single()[0].ToString());
                Assert.DoesNotContain("FOREIGN KEY", Rows(connection, "SELECT sql FROM sqlite_master WHERE name = 'Valve'").Single()[0].ToString());
                Assert.Equal(new object[] { 1L, 7L }, Rows(connection, "SELECT * FROM Stage").Single());
            }
        }

        [Fact]
        public void GetNextIdAndCount_ReservesIdBlocksFromTheCounterTable()
        {
            using (var connection = CreateDatabase())
            {
                Assert.Equal(Tuple.Create(10001, 100), _service.GetNextIdAndCount(connection, 100, 0));
                // A new id pool starts at 0 and is given the block after the one already taken.
                Assert.Equal(Tuple.Create(10101, 100), _service.GetNextIdAndCount(connection, 100, 0));
            }
        }

        private IEnumerable<string> Columns(IDbConnection connection, string table)
        {
            return Rows(connection, "PRAGMA table_info(" + table + ")").Select(r => (string)r[1]).ToArray();
        }

        [Fact]
        public void WhereClause_InConditionSelectsRows_AndOrConditionsCombine()
        {
            using (var connection = CreateDatabase())
            {
                Execute(connection, "CREATE TABLE Items(Parent_Id TEXT, Value INTEGER); INSERT INTO Items VALUES ('a', 1), ('b', 2), ('c', 3)");
                var where = _service.NewWhereClause();
                Assert.Equal("", where.Construct);
                where.InCondition = _service.NewInCondition("Parent_Id", new[] { "'a'", "'c'" });
                Assert.Equal("WHERE Parent_Id IN ('a','c')", where.Construct);
                Assert.Equal(new[] { 1L, 3L }, Rows(connection, "SELECT Value FROM Items " + where.Construct).Select(r => (long)r[0]).ToArray());
            }

            var sqlite = new DbProviderFactoryServiceSqLite();
            var clause = new QueryTools.WhereClause { EqualCondition = new QueryTools.EqualCondition("Value", 1) };
            Assert.Equal("WHERE Value = 1", clause.Construct);
            clause.AddAndCondition(sqlite.NewAndCondition(sqlite.NewEqualCondition("Value", 2), sqlite.NewNotEqualCondition("Parent_Id", "'b'")));
            Assert.Equal("WHERE Value = 1 AND Value = 2 AND Parent_Id != 'b'", clause.Construct);
            clause.AddOrCondition(sqlite.NewOrCondition(sqlite.NewEqualCondition("Value", 3), sqlite.NewEqualCondition("Value", 4)));
            Assert.Equal("WHERE Value = 1 AND Value = 2 AND Parent_Id != 'b' AND (Value = 3 OR Value = 4)", clause.Construct);
            // An in condition with only or conditions keeps both.
            var inAndOr = new QueryTools.WhereClause { InCondition = sqlite.NewInCondition("Parent_Id", new[] { "'a'" }) };
            inAndOr.AddOrCondition(sqlite.NewOrCondition(sqlite.NewEqualCondition("Value", 3), sqlite.NewEqualCondition("Value", 4)));
            Assert.Equal("WHERE Parent_Id IN ('a') AND (Value = 3 OR Value = 4)", inAndOr.Construct);
        }

        [Fact]
        public void Conditions_WriteDecimalValuesWithAPoint_UnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var connection = CreateDatabase())
                {
                    Execute(connection, "CREATE TABLE Items(Value REAL); INSERT INTO Items VALUES (1.5), (2.5), (3.5)");
                    var sqlite = new DbProviderFactoryServiceSqLite();
                    var where = new QueryTools.WhereClause { EqualCondition = sqlite.NewEqualCondition("Value", 2.5) };
                    Assert.Equal(new[] { 2.5 }, Rows(connection, "SELECT Value FROM Items " + where.Construct).Select(r => (double)r[0]).ToArray());
                    where = new QueryTools.WhereClause { NotEqualCondition = sqlite.NewNotEqualCondition("Value", 2.5), InCondition = sqlite.NewInCondition("Value", new object[] { 1.5, 2.5 }) };
                    Assert.Equal(new[] { 1.5 }, Rows(connection, "SELECT Value FROM Items " + where.Construct).Select(r => (double)r[0]).ToArray());
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
