/*
 * Wraps one SQLite connection to a results file. The constructor opens it with foreign key
 * enforcement on and creates the version table. Callers create a task's tables with
 * InitializeTables, write rows through the insert methods, which hand the shared connection to the
 * table definition classes, and read them back. ReadResultsForTask loads every row of a task's
 * results table keyed by its first column. ReadScalarsForAllResults fetches item rows for a set of
 * matched results in one IN query, groups them per parent, then ReadTabularData attaches tabular
 * child rows to those same item objects.
 */
namespace Velroren.Production.Engineering.ResultsDatabase
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Linq;

    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
    using Velroren.Production.Engineering.ResultsDatabase.Helpers;
    using Velroren.Production.Engineering.ResultsDatabase.TableDefinitions;
    using Model.Infrastructure.Basics;
    using Model.Infrastructure.Query;

    /// <summary>
    /// DB manager for the Results database. This is a direct connection to the SQLite database
    /// </summary>
    internal sealed class ResultDbManager : IDisposable
    {
        /// <summary>
        /// Supplies the timers that ReadScalarsForAllResults starts and prints around its read and
        /// populate phases.
        /// </summary>
        private readonly DiagnosticsHelper _diagnosticsHelper;

        /// <summary>
        /// Taken from the service directory in the constructor; it builds every connection,
        /// command, connection string and where clause used here.
        /// </summary>
        private readonly IDatabaseService _databaseService;
        
        /// <summary>
        /// Set by OpenConnection and set back to null by CloseConnection; every command and
        /// transaction runs on it, so after Dispose it is null.
        /// </summary>
        private IDbConnection _connection;

        private FileInfo FileInfo { get; }
        
        /// <summary>
        /// Lets Dispose run its close step only on the first call.
        /// </summary>
        private bool IsDisposed
        {
            get;
            set;
        }
        

        /// <summary>
        /// Binds the new command to the current connection, so it must be called only while the
        /// connection is open.
        /// </summary>
        private IDbCommand NewCommand()
        {
            return _databaseService.NewCommand(_connection);
        }

        /// <summary>
        /// The connection is opened before the version table is created because table creation runs
        /// on _connection.
        /// </summary>
        public ResultDbManager(string storageLocation, DiagnosticsHelper diagnosticHelper)
        {
            _diagnosticsHelper = diagnosticHelper;
            _databaseService = ServiceDirectory.GetService<IDatabaseService>();
            FileInfo = new FileInfo(storageLocation);

            OpenConnection();
            VersionTable.CreateTable(_databaseService, _connection);
        }

        /// <summary>
        /// Open a connection to the sqlite database server, if the file didn't exist on disk this will create the database
        /// </summary>
        private void OpenConnection()
        {
            // The database file is created by SQLite on open if it does not exist yet.
            _connection = _databaseService.NewConnection(ConnectionString);
            _connection.Open();

            using (var command = NewCommand())
            {
                // SQLite keeps foreign key enforcement per connection, so it has to be switched on
                // right after each open.
                command.CommandText = "PRAGMA foreign_keys=ON";
                ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Closes existing connection to the database server if connection is open
        /// </summary>
        private void CloseConnection()
        {
            _connection.Close();
            _connection?.Dispose();
            // Cleared so that a later access sees null rather than a disposed connection.
            _connection = null;
        }

        /// <summary>
        /// Gets the SQLite database server connection string.
        /// </summary>
        /// <returns>A SQLite database server connection string for the active database source or null if no database file is set</returns>
        private string ConnectionString
        {
            get
            {
                // FileInfo is set in the constructor; when it is absent no connection string is
                // built.
                if (FileInfo == null)
                {
                    return null;
                }

                DbConnectionStringBuilder connectionString = _databaseService.NewConnectionString(null);
                // FullName gives an absolute path, so a relative storage location resolves against
                // the current directory.
                connectionString["Data Source"] = FileInfo.FullName;

                return connectionString.ConnectionString;
            }
        }

        /// <summary>
        /// Destroy the database object.
        /// </summary>
        public void Dispose()
        {
            // A second call returns here, so the connection is closed only once.
            if (IsDisposed)
            {
                return;
            }

            CloseConnection();
            IsDisposed = true;
        }

        public void Flush()
        {
            _databaseService.FlushDatabase(_connection);
        }

        /// <summary>
        /// The transaction is on the shared connection; the caller owns it and has to commit or
        /// roll back and dispose it.
        /// </summary>
        public IDbTransaction NewTransaction() => _connection.BeginTransaction();

        public void DeleteResults(IImplTaskExecution task)
        {
            ResultsTable.DeleteResults(_connection, task);
        }

        /// <summary>
        /// Table names carry the task id, so each task gets its own results, items and tabular
        /// tables; call this before inserting rows for that task.
        /// </summary>
        public void InitializeTables(int taskId)
        {
            ResultsTable.CreateTable(_databaseService, _connection, taskId);
            ResultItemsTable.Instance.CreateTable(_databaseService, _connection, taskId);
            ResultTabularDataTable.Instance.CreateTable(_databaseService, _connection, taskId);
        }

        /// <summary>
        /// Gets the Result TABLET row from the database result. This does not add the items under the result in the new database.
        /// </summary>
        /// <param name="resultCollection">The import results which needs to be added to DB in database server compatible format</param>
        /// <param name="impResults">List of  results from implementation,these needs to be compared with imported results to determine if new or existingfor the task </param>
        /// <param name="taskId">task Id for which result needs to be fetched</param>
        /// <returns>The results that have been imported, and a value specifying if the result is a new one</returns>
        public Dictionary<ResultImpl, bool> InsertResultTabletRow(IEnumerable<IImplResult> resultCollection, List<ResultImpl> impResults, int taskId)
        {
            return ResultsTable.InsertRow(_databaseService, _connection, resultCollection, impResults, taskId);
        }

        public void InsertResultItemsTableRow(String uniqueId, String parentId, JsonResultItem jsonResultItem, int taskId)
        {
            ResultItemsTable.Instance.InsertRow(_databaseService, _connection, uniqueId, parentId, jsonResultItem, taskId);
        }

        public void InsertTabularTableRow(String uniqueId, String parentId, JsonResultItem jsonResultItem, int taskId)
        {
            ResultTabularDataTable.Instance.InsertRow(_databaseService, _connection, uniqueId, parentId, jsonResultItem, taskId);
        }

        /// <summary>
        /// Without progressData the count query is skipped and totalCount stays at 10, which only
        /// feeds the unused increment. With it, 200 rows give 5.0 / 200 = 0.025 per row, so the
        /// whole read adds 5 to the progress. An empty table makes the increment infinite, but no
        /// row is read, so it is never applied.
        /// </summary>
        public Dictionary<string, ResultsTable.ResultTableValues> ReadResultsForTask(IImplTaskExecution task, IResultsProgressBarData progressData)
        {
            Dictionary<string, ResultsTable.ResultTableValues> result = new Dictionary<string, ResultsTable.ResultTableValues>();
            const int idxResultId = 0;
            int totalCount = 10;
            if(progressData != null)
            {
                totalCount = 0;
                using (var command = NewCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM " + ResultsTable.GetTableName(task.Id) + " ";
                    using IDataReader reader = ExecuteReader(command);
                    while (reader.Read())
                    {
                        // COUNT(*) returns a single row; Convert.ToInt32 handles the 64-bit
                        // integer that SQLite returns.
                        totalCount = Convert.ToInt32(reader.GetValue(0));
                    }
                }
            }
            double progressIncrement = 5.0 / (int)totalCount;

            using (var command = NewCommand())
            {
                // SELECT * keeps the table's column order, which ResultTableValues and the key
                // index rely on.
                string sqlCommand = "SELECT * FROM " + ResultsTable.GetTableName(task.Id) + " ";

                command.CommandText = sqlCommand;
                using IDataReader reader = ExecuteReader(command);

                while (reader.Read())
                {
                    if(progressData != null)
                    {
                        progressData.IncreaseProgress(progressIncrement);
                    }
                    object[] container = new object[reader.FieldCount];
                    reader.GetValues(container);
                    // The first column holds the result id that becomes the dictionary key.
                    var x = Convert.ToString(container[idxResultId]);
                    // Add throws if two rows share the same result id.
                    result.Add(x, new ResultsTable.ResultTableValues(container));
                }
            }
            return result;
        }

        /// <summary>
        /// Returns one entry per requested result id, holding its item values with TabularData
        /// filled in. Ids with no item rows map to an empty list.
        /// </summary>
        public Dictionary<string, IEnumerable<DataItemValues>> ReadScalarsForAllResults(IEnumerable<MatchResult> matchResults, int taskId, IResultsProgressBarData progressData)
        {
            var result = new Dictionary<string, IEnumerable<DataItemValues>>();

            var csResultValues = new Dictionary<string, List<object[]>>();
            // Single quotes inside ids are doubled so each id is a valid SQL string literal; a
            // null id becomes an empty literal.
            var resultIDs = matchResults.Select(m => "'" + m.ResultId?.Replace("'", "''") + "'");
            // Seeding both dictionaries first lets results without items end up with an empty
            // list, and it lets the read loop index by parent id directly.
            foreach(var resultId in matchResults.Select(m => m.ResultId))
            {
                result[resultId] = new List<DataItemValues>();
                csResultValues[resultId]= new List<object[]>();
            }
            var columnNames = ResultItemsTable.Instance.JoinedColumnNames;
            var whereClause = _databaseService.NewWhereClause();
            whereClause.InCondition = _databaseService.NewInCondition("Parent_Id", resultIDs);
            string sqlCommandString = "SELECT " + columnNames + " FROM " + ResultItemsTable.Instance.GetTableName(taskId) + " " + whereClause.Construct;


            DiagnosticsHelper.ResultTimer rT = _diagnosticsHelper.StartTimer(string.Format("ReadScalarsForAllResults:Total time reading DATABASE scalar values for : {0}", matchResults.Count()));

            using (var command = NewCommand())
            {
                command.CommandText = sqlCommandString;
                using IDataReader reader = ExecuteReader(command);

                while (reader.Read())
                {
                    object[] container = new object[reader.FieldCount];
                    reader.GetValues(container);

                    // Column 1 is the parent id. The indexer below throws for a parent id that was
                    // not among the requested ids.
                    var resultId = System.Convert.ToString(container[1]);

                    csResultValues[resultId].Add(container);                   
                }
            }
            rT.Print();

            DiagnosticsHelper.ResultTimer rTinner = _diagnosticsHelper.StartTimer("ReadScalarsForAllResults:Total time POPULATING all scalar values ");


            var dataItemValues = new List<DataItemValues>();

            // Math.Max keeps the divisor at least 1 when no results were requested.
            var totalCount = Math.Max(1,csResultValues.Count());
            var progressIncrement = 15.0 / (int)totalCount;
            // Progress is reported roughly once per tenth of the results; with 50 results inc is 5
            // and the increment is 15.0 / 50 = 0.3.
            int inc=Math.Max(1,totalCount/10);
            int INC = 1;
            foreach (var results in csResultValues)
            {
                List<DataItemValues> items = new List<DataItemValues>();

                var values = results.Value;

                foreach (var value in values)
                {
                    var dataItemValue = ResultItemsTable.Instance.PopulateValues(value);
                    items.Add(dataItemValue);

                    dataItemValues.Add(dataItemValue);
                }

                result[results.Key] = items;

                INC++;
                // Tracing 50 results: INC reaches 5 after the fourth result, adds 5 * 0.3 = 1.5,
                // and is reset to 1.
                if(progressData!=null&&(INC %inc) == 0)
                {
                    progressData?.IncreaseProgress(INC*progressIncrement);
                    INC = 1;
                }
            }
            // Fills TabularData on the same objects already stored in result, so the returned
            // lists see the tabular rows.
            ReadTabularData(dataItemValues, taskId);

            rTinner.Print();
            return result;
        }

        /// <summary>
        /// Queries tabular rows only for Tubular items in one IN query, groups them by parent id,
        /// and assigns every item a TabularData list that is empty when no rows belong to it.
        /// </summary>
        private void ReadTabularData(List<DataItemValues> dataItemValues, int taskId)
        {
            // Only Tubular items are asked for, using the same quote doubling as the scalar query.
            var tubIds = dataItemValues.Where(r => r.DataType == DataItemType.Tubular).Select(r => "'" + r.ResultId?.Replace("'", "''") + "'");
            var whereClause = _databaseService.NewWhereClause();
            whereClause.InCondition = _databaseService.NewInCondition("Parent_Id", tubIds);
            string sqlCommandString = "SELECT " + ResultTabularDataTable.Instance.JoinedColumnNames + " FROM " + ResultTabularDataTable.Instance.GetTableName(taskId) + " " + whereClause.Construct;

            Dictionary<string, List<object[]>> preparedDict = new Dictionary<string, List<object[]>>();


            // Every item id is seeded, so a tabular row whose parent is an item from the list
            // finds its bucket.
            foreach (var x in dataItemValues)
            {
                preparedDict[x.ResultId] = new List<object[]>();
            }


            using (var command = NewCommand())
            {

                command.CommandText = sqlCommandString;
                
                using IDataReader reader = ExecuteReader(command);

                while (reader.Read())
                {
                    object[] container = new object[reader.FieldCount];
                    reader.GetValues(container);


                    // Column 1 is the parent id; a parent id outside dataItemValues makes the
                    // indexer below throw.
                    var resultId = System.Convert.ToString(container[1]);

                    preparedDict[resultId].Add(container);
                }
            }

            // Every item, tubular or not, is given a fresh list, so TabularData is never left
            // unset.
            foreach (var x in dataItemValues)
            {
                List<DataItemValues> collectedDataItemValues = new List<DataItemValues>();

                x.TabularData = collectedDataItemValues;
                if(preparedDict.ContainsKey(x.ResultId))
                {
                    var p = preparedDict[x.ResultId];

                    collectedDataItemValues.AddRange(p.Select(ResultTabularDataTable.Instance.PopulateValues));

                    x.TabularData = collectedDataItemValues;
                }
            }
        }


        private void ExecuteNonQuery(IDbCommand cmd)
        {
            QueryExecuteHelper.ExecuteNonQuery(cmd);
        }

        private IDataReader ExecuteReader(IDbCommand cmd)
        {
            return QueryExecuteHelper.ExecuteReader(cmd);
        }
    }
}
