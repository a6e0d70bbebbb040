/*
 * Manages one SQL table per task that stores result items: each row has a DurableId key, a
 * Parent_Id pointing at the same task's results table, and a JSON payload in Data. A single shared
 * instance is created on first access, and its constructor builds an index-ordered column map.
 * That map supplies the CREATE TABLE column definitions and the column positions used when rows
 * are read back. Callers create the table for a task, insert rows with serialized JSON, turn row
 * value arrays back into DataItemValues, and drop the table with Delete.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.ResultsDatabase.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Velroren.Production.Engineering.ResultsDatabase.TableDefinitions
{
    internal class ResultItemsTable
    {
        private static ResultItemsTable _instance;

        public static ResultItemsTable Instance
        {
            get { return _instance ?? (_instance = new ResultItemsTable()); }
        }

        protected virtual string TableName
        {
            get { return "ResultItems"; }
        }

        public string GetTableName(int taskId)
        {
            // Appends the task id to the base name, so task 7 maps to "ResultItems_7".
            return string.Format("{0}_{1}", TableName, taskId);
        }

        public void Delete(IDbCommand cmd, int taskId)
        {
            var service = ServiceDirectory.GetService<IDatabaseService>();

            // Dropping a table that does not exist is skipped, so calling Delete twice does
            // nothing the second time.
            if (service.TableExists(cmd.Connection, GetTableName(taskId)) == false)
            {
                return;
            }

            var commandText = "DROP TABLE " + GetTableName(taskId);
            cmd.CommandText = commandText;

            QueryExecuteHelper.ExecuteNonQuery(cmd);
        }

        public void CreateTable(IDatabaseService databaseService, IDbConnection connection, int taskId)
        {
            if (databaseService.TableExists(connection, GetTableName(taskId)))
            {
                return;
            }

            // For task 7, the constraint is named "ResultItems_7_FK01" and ties Parent_Id to
            // DurableId in the task's results table.
            var foreignKeyRestraint = "CONSTRAINT " + GetTableName(taskId) + "_FK01" + " FOREIGN KEY ([" + "Parent_Id" + "]) REFERENCES [" + GetParentTableName(taskId) + "] ([" + "DurableId" + "])";

            // The constraint goes after the column definitions, so the columns keep their map
            // order.
            var columnDefinitionLIst = ColumnDefinitions.Concat(new []{foreignKeyRestraint});
            var primaryKey = "DurableId";

            databaseService.CreateTablePrimaryId(GetTableName(taskId), connection, columnDefinitionLIst, primaryKey);
        }

        public string JoinedColumnNames
        {
            get { return string.Join(",", _columnIndexesMap.Values.Select(v => v.Name)); }
        }

        public void InsertRow(IDatabaseService databaseService, IDbConnection connection, string uniqueId, string parentId, JsonResultItem jsonResultItem, int taskId)
        {
            // All three columns are written; Data receives the item's JSON serialization.
            var columnNames = new[] { "DurableId", "Parent_Id", "Data"};
            var values = new object[] { uniqueId,  parentId, jsonResultItem.Serialize() };
            using (var insertQuery = databaseService.NewInsertQuery(connection, GetTableName(taskId)))
            {
                insertQuery.AddValues(columnNames, values);
                insertQuery.Execute();
            }
        }

        public virtual DataItemValues PopulateValues(object[] values)
        {
            // Positions are looked up by name in the reverse map, so the values array must follow
            // map order: DurableId at 0, Parent_Id at 1, Data at 2. Parent_Id is not read here.
            var durableId = Convert.ToString(values[ColumnIndex("DurableId")]);
            var jsonDataString = Convert.ToString(values[ColumnIndex("Data")]);
            var jsonResultItem = JsonConvert.DeserializeObject<JsonResultItem>(jsonDataString);

            var isTabular = jsonResultItem.IsTabular;
            var resultName = jsonResultItem.Name;
            var resultType = jsonResultItem.ItemType;
            var resultDescription = jsonResultItem.Description;
            var resultDictionaryKey = jsonResultItem.Dictionary;
            var resultMeasurement = jsonResultItem.Measurement;
            var index = jsonResultItem.Index;
            var valueType = jsonResultItem.ItemValueType;

            var dataItemValues = new DataItemValues
            {
                ResultId = durableId,
                ResultType = resultType,
                ResultDescription = resultDescription,
                Data = jsonResultItem.Data,
                Index = index,
                ResultName = resultName,
                ResultDictionaryKey = resultDictionaryKey,
                ResultMeasurement = resultMeasurement,
                ResultValueType = valueType
            };

            if (isTabular)
            {
                // A tabular item is marked Tubular whatever its value type.
                dataItemValues.DataType = DataItemType.Tubular;
            }
            else
            {
                // A non-tabular item with a Byte value type becomes Binary; any other value type
                // becomes Scalar.
                dataItemValues.DataType = valueType == TypeCode.Byte ? DataItemType.Binary : DataItemType.Scalar;
            }

            return dataItemValues;
        }

        #region Private methods and members
        private readonly Dictionary<int, ResultDbType> _columnIndexesMap = new Dictionary<int, ResultDbType>();
        private Dictionary<string, int> _reverseColumnIndexesMap;

        protected ResultItemsTable()
        {
            Initialize();
        }

        /// <summary>
        /// This is virtual, so a subclass can point the foreign key at a different parent table.
        /// </summary>
        protected virtual string GetParentTableName(int taskId)
        {
            return ResultsTable.GetTableName(taskId);
        }

        private void Initialize()
        {
            var index = 0;
            // Keys 0, 1 and 2 fix the column order. ColumnDefinitions reads keys 0 to Count-1, so
            // the keys must stay contiguous from zero.
            _columnIndexesMap[index++] = new DurableIdResultDbType("DurableId");
            _columnIndexesMap[index++] = new ResultDbType("Parent_Id", "NVARCHAR(255) NOT NULL");
            _columnIndexesMap[index] = new ResultDbType("Data", "TEXT NULL");
            // This builds the name-to-index lookup; a duplicate column name would make
            // ToDictionary throw.
            _reverseColumnIndexesMap = _columnIndexesMap.ToDictionary(kvp => kvp.Value.Name, kvp => kvp.Key);
        }

        private IEnumerable<string> ColumnDefinitions
        {
            get
            {
                for (int i = 0; i < _columnIndexesMap.Count; i++)
                {
                    // Yields each column's Combined text in index order; a gap in the keys would
                    // throw KeyNotFoundException.
                    yield return _columnIndexesMap[i].Combined;
                }
            }
        }
        
        private int ColumnIndex(string columnName)
        {
            // An unknown column name throws KeyNotFoundException instead of returning a default.
            return _reverseColumnIndexesMap[columnName];
        }

        #endregion End of private methods and members
    }
}
