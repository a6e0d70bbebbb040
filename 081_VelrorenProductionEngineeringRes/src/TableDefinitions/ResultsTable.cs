/*
 * Keeps one results table per task execution, named Results_<taskId>, whose rows hold a durable
 * id, a parent task-execution id and a JSON blob with the remaining result fields. CreateTable
 * makes the table when it is missing. InsertRow then checks each ResultImpl by durable id and
 * writes only those that have no row yet, through an updatable table-direct result set;
 * ResultTableValues reads a row back by parsing the blob into JsonDbItem. DeleteResults drops the
 * task's table and clears its rows in the item and tabular-data tables inside one transaction,
 * with foreign-key checks suspended, and then compacts the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.ResultsDatabase.Helpers;

namespace Velroren.Production.Engineering.ResultsDatabase.TableDefinitions
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    internal static class ResultsTable
    {
        private const string TableName = "Results";
        private const string DurableIdColumn = "DurableId";

        internal class ResultTableValues
        {
            /// <summary>
            /// 1) Constructor for the ResultTableValues class.
            /// 2) Input of the class is values of lets say a row in the result table.
            /// 3) Output of class is a class having data in each type as per the data. e.g "Name" - string, "ParentId" - int etc
            /// </summary>
            /// <param name="values"></param>
            public ResultTableValues(object[] values)
            {
                // values must be ordered as TableColumnsAndType declares: durable id, parent id,
                // JSON data. A null or JSON-null blob leaves no item, so the next line then fails.
                _jsonDbItem = JsonConvert.DeserializeObject<JsonDbItem>(Convert.ToString(values[2]));
                // UniqueId and ParentId are not part of the JSON and are filled from their own
                // columns.
                _jsonDbItem.UniqueId = Convert.ToString(values[0]);
                _jsonDbItem.ParentId = Convert.ToInt32(values[1]);
            }

            private readonly JsonDbItem _jsonDbItem;
            public bool HasSpotReport => _jsonDbItem.HasSpotReport;
            public string Name => _jsonDbItem.Name;
            public string ResultType => _jsonDbItem.ResultType;
            public string Comments => _jsonDbItem.Comments;
            public string InvolvedEntities => _jsonDbItem.InvolvedEntities;
            public string Description => _jsonDbItem.Description;
            public string UniqueId => _jsonDbItem.UniqueId;
            public int ParentId => _jsonDbItem.ParentId;
        }

        /// <summary>
        /// Only the private fields carry JsonProperty, so the blob holds these six keys and nothing
        /// from the [JsonIgnore] properties; null strings are left out when writing, e.g. a null
        /// Comments gives no "Comments" key.
        /// </summary>
        private sealed class JsonDbItem
        {
            [JsonProperty(PropertyName = "HasSpotReport", NullValueHandling = NullValueHandling.Ignore)]
            private bool _hasSpotReport;

            [JsonProperty(PropertyName = "Name", NullValueHandling = NullValueHandling.Ignore)]
            private string _name;

            [JsonProperty(PropertyName = "ResultType", NullValueHandling = NullValueHandling.Ignore)]
            private string _resultType;

            [JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
            private string _description;

            [JsonProperty(PropertyName = "Comments", NullValueHandling = NullValueHandling.Ignore)]
            private string _comments;

            [JsonProperty(PropertyName = "InvolvedEntities", NullValueHandling = NullValueHandling.Ignore)]
            private string _involvedEntities;

            public string Serialize()
            {
                return JsonConvert.SerializeObject(this);
            }

            [JsonIgnore]
            public bool HasSpotReport
            {
                get => _hasSpotReport;
                set => _hasSpotReport = value;
            }

            [JsonIgnore]
            public string Name
            {
                get => _name;
                set => _name = value;
            }

            [JsonIgnore]
            public string ResultType
            {
                get => _resultType;
                set => _resultType = value;
            }

            [JsonIgnore]
            public string Comments
            {
                get => _comments;
                set => _comments = value;
            }

            [JsonIgnore]
            public string InvolvedEntities
            {
                get => _involvedEntities;
                set => _involvedEntities = value;
            }

            [JsonIgnore]
            public string Description
            {
                get => _description;
                set => _description = value;
            }

            /// <summary>
            /// Kept out of the JSON because the durable id and parent id have their own columns.
            /// </summary>
            [JsonIgnore]
            public string UniqueId { get; set; }
            [JsonIgnore]
            public int ParentId { get; set; }
        }

        public static void CreateTable(IDatabaseService databaseService, IDbConnection connection, int taskId)
        {
            // Check if the table exists already
            if (databaseService.TableExists(connection, GetTableName(taskId)))
            {
                // table already exists
                return;
            }

            // Columns come from TableColumnsAndType, with DurableId passed as the primary-id
            // column.
            databaseService.CreateTablePrimaryId(
                GetTableName(taskId),
                connection,
                TableColumnsAndType,
            DurableIdColumn);
        }

        /// <summary>
        /// 1) Returns the table name to be used in ResultsDatabase. It is a combination of Results and taskId.
        /// </summary>
        /// <param name="taskId">ID of the task against which the results database is created.</param>
        /// <returns></returns>
        public static string GetTableName(int taskId)
        {
            // Example: taskId 42 gives "Results_42"; this name is placed directly into the SQL
            // text of the DROP and SELECT statements below.
            return $"{TableName}_{taskId}";
        }

        /// <summary>
        /// 1) Inserts the ImplResults not yet stored for the task ( task id from TableName i.e Results_<taskId> ) in the ResultsDatabase
        /// </summary>
        /// <param name="databaseService"></param>
        /// <param name="connection"></param>
        /// <param name="resultCollection">Collection of ImplResult which are present in the TaskExecution.ImplResults.</param>
        /// <param name="impResults">List to which every ResultImpl of the collection is added.</param>
        /// <param name="taskId">TaskID against which the ResultsDatabase exist.</param>
        /// <returns></returns>
        public static Dictionary<ResultImpl, bool> InsertRow(
            IDatabaseService databaseService,
            IDbConnection connection,
            IEnumerable<IImplResult> resultCollection,
            List<ResultImpl> impResults,
            int taskId)
        {
            // Maps every ResultImpl in the collection to true when it still needs a row; items
            // that are not ResultImpl are skipped entirely and are not added to impResults either.
            Dictionary<ResultImpl, bool> implResultList = new Dictionary<ResultImpl, bool>();

            foreach (var res in resultCollection)
            {
                var implResult = res as ResultImpl;
                if (implResult != null)
                {
                    impResults.Add(implResult);
                    // Runs one SELECT per result, all of them before the updatable result set is
                    // opened.
                    bool hasResultRow = HasResultRow(connection, implResult, taskId);
                    // The indexer is used, so a result listed twice overwrites its entry instead
                    // of throwing.
                    implResultList[implResult] = !hasResultRow;
                }
            }

            using (IDbCommand cmd = databaseService.NewCommand(connection))
            {
                // With TableDirect the command text is the table name itself, not an SQL
                // statement.
                cmd.CommandText = GetTableName(taskId);
                databaseService.SetCommandType(cmd, CommandType.TableDirect);
                using (IResultSet resultSet = databaseService.ExecuteResultSet(cmd, ResultSetTypes.Updatable))
                {
                    // A single record object is reused for every insert; PopulateRecord overwrites
                    // all three columns each time.
                    IUpdatableRecord newRecord = resultSet.CreateRecord();
                    // Example: three results with one already stored gives two inserts, and the
                    // returned map still holds all three.
                    var insertResults = implResultList.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();
                    foreach (var item in insertResults)
                    {
                        PopulateRecord(newRecord, item);
                        try
                        {
                            resultSet.Insert(newRecord);
                        }
                        catch (Exception ex)
                        {
                            NuLogger.Error("Failed to insert new rows into Results table of the results database", ex);
                            throw;
                        }
                    }
                }
            }
            // The caller can tell from the map which results were new (true) and which already had
            // a row (false).
            return implResultList;
        }

        public static void DeleteResults(IDbConnection connection, IImplTaskExecution task)
        {
            var databaseService = ServiceDirectory.GetService<IDatabaseService>();
            using (SuspendForeignKeys(connection))
            {
                using (IDbTransaction trans = connection.BeginTransaction())
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        if (databaseService.TableExists(connection, GetTableName(task.Id)))
                        {
                            command.CommandText = "DROP TABLE " + GetTableName(task.Id);
                            QueryExecuteHelper.ExecuteNonQuery(command);
                        }

                        // The task's rows in the item and tabular-data tables are removed inside
                        // the same transaction as the drop, so nothing is committed unless all
                        // three steps finish.
                        ResultItemsTable.Instance.Delete(command, task.Id);
                        ResultTabularDataTable.Instance.Delete(command, task.Id);
                    }

                    trans.Commit();
                }
            }

            // VACUUM runs after the commit and after checks are restored, because SQLite refuses
            // VACUUM inside an open transaction; it rebuilds the file to reclaim the space freed
            // by the deletion.
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "VACUUM";
                QueryExecuteHelper.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Pairs turning the checks off with turning them back on, for use in a using block around
        /// the deletion.
        /// </summary>
        private static IDisposable SuspendForeignKeys(IDbConnection connection)
        {
            return new DisposableToken(
                () => TurnForeignKeyChecksOnOrOff(connection, OnOffType.Off),
            () => TurnForeignKeyChecksOnOrOff(connection, OnOffType.On),
            true);
        }

        private enum OnOffType
        {
            On,
            Off
        }

        private static void TurnForeignKeyChecksOnOrOff(IDbConnection connection, OnOffType onOrOff)
        {
            string value = onOrOff == OnOffType.On ? "1" : "0";
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "PRAGMA foreign_keys = " + value;
                QueryExecuteHelper.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// 1) Checks whether a unique row exist in Results_<taskId>  in the ResultsDatabase or not.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="res">ImplResult which is present in the TaskExecution.</param>
        /// <param name="taskId">task id against which the ResultsDatabase exist.</param>
        /// <returns></returns>
        private static bool HasResultRow(IDbConnection connection, IImplResult res, int taskId)
        {
            // Looks up the durable id through a bound parameter and returns true as soon as the
            // reader yields a first row.
            string idCol = DurableIdColumn;
            string queryString = $"SELECT {idCol} FROM {GetTableName(taskId)} WHERE {idCol}=@uniqueId";
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = queryString;
                IDbDataParameter idParam = cmd.CreateParameter();
                idParam.ParameterName = "@uniqueId";
                idParam.Value = res.DurableId.Instance;
                cmd.Parameters.Add(idParam);

                using IDataReader reader = QueryExecuteHelper.ExecuteReader(cmd);
                return reader.Read();
            }
        }

        /// <summary>
        /// 1) Function populates the ImplResult in a record which is to be inserted in the ResultsDatabase table.
        /// </summary>
        /// <param name="newRecord">Record to be inserted.</param>
        /// <param name="implResult">ImplResult which is to be populated.</param>
        private static void PopulateRecord(IUpdatableRecord newRecord, ResultImpl implResult)
        {
            // Column indexes 0 to 2 follow TableColumnsAndType: durable id, task execution id as
            // Parent_Id, then the JSON data.
            newRecord.SetValue(0, implResult.DurableId.Instance);
            newRecord.SetValue(1, implResult.TaskExecution.Id);
            // Involved entities are stored as slash-joined text inside the JSON blob, not as a
            // column of their own.
            var invEntity = InvolveEntityEncoder.Encode(implResult.InvolvedEntities);
            var jsonDbItem = new JsonDbItem
            {
                Name = implResult.Name,
                ResultType = implResult.ResultType,
                Comments = implResult.Comments,
                Description = implResult.Description,
                HasSpotReport = implResult.HasSpotReport,
                InvolvedEntities = invEntity
            };
            var data = jsonDbItem.Serialize();
            newRecord.SetValue(2, data);
        }

        /// <summary>
        /// The order of these columns fixes the indexes used by PopulateRecord and by
        /// ResultTableValues.
        /// </summary>
        private static IEnumerable<string> TableColumnsAndType
        {
            get
            {
                yield return DurableIdColumn + " TEXT";
                yield return "Parent_Id int";
                yield return " Data TEXT";
            }
        }
    }
}
