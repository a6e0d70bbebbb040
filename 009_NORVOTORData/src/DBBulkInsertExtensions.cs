/*
 * Writes IBulkInsertable objects to database tables, one at a time or as a batch. Each object
 * supplies its table name and its parameter names and DbTypes, and fills a value array through
 * CollectDbParamValues. The batch methods take this layout from the first object and assume the
 * rest share it. InsertAll chooses a path by provider: SQL Server uses SqlBulkCopy over a
 * DataTable built by ToBulkInsertTableFor, Oracle uses one array-bound command, and other
 * providers insert row by row through DbBulkInsert.
 */
namespace NORVOTOR.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Oracle.ManagedDataAccess.Client;

    using NORVOTOR.Data.Display;

    public static class DbBulkInsertExtensions
    {
        /// <summary>
        /// Creates a DbBulkInsert for this call, disposes it afterwards and hands the work to the
        /// overload below. An empty sequence returns before the DbBulkInsert is created.
        /// </summary>
        public static void InsertAll<T>(this IEnumerable<T> objects, GenericDbConnection dbCxn)
            where T : IBulkInsertable
        {
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }

            if (dbCxn == null)
            {
                throw new ArgumentNullException("dbCxn");
            }

            // Count() enumerates the sequence and later steps enumerate it again, so it must yield
            // the same items each time.
            if (objects.Count() == 0)
            {
                return;
            }

            using (var bulkInsert = new DbBulkInsert(dbCxn))
            {
                objects.InsertAll(bulkInsert);
            }
        }

        /// <summary>
        /// Allows inserting multiple rows into a single table in a batch, using the specified, targetted bulk insert object.
        /// </summary>
        /// <typeparam name="T">The type of objects being inserted, which must support being written to a database.</typeparam>
        /// <param name="objects">The objects to be inserted into the specified database table.</param>
        /// <param name="bulkInsert">The bulk insert object into which the objects will be inserted.</param>
        public static void InsertAll<T>(this IEnumerable<T> objects, DbBulkInsert bulkInsert)
            where T : IBulkInsertable
        {
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }

            if (bulkInsert == null)
            {
                throw new ArgumentNullException("bulkInsert");
            }

            if (objects.Count() == 0)
            {
                return;
            }

            if (bulkInsert.Connection.Provider == DbProvider.SqlServer)
            {
                // Commit is called on the shared bulk insert before rows are written through a
                // separate connection opened from its provider connection string.
                bulkInsert.Commit();
                // The values in this table have already been converted with the connection's unit
                // set and passed through ValidateDatum.
                DataTable bulkTable = objects.ToBulkInsertTableFor(bulkInsert.Connection);

                using (var conn = new SqlConnection(bulkInsert.Connection.ConnectionInfo.ProviderConnectionString))
                using (var bulkCopy = new SqlBulkCopy(conn))
                {
                    conn.Open();
                    bulkCopy.DestinationTableName = bulkTable.TableName;
                    // A timeout of 0 lets the copy run without a time limit.
                    bulkCopy.BulkCopyTimeout = 0;
                    // Each column is mapped by name to the same name, so the DataTable's column
                    // order need not match the table's.
                    foreach (DataColumn col in bulkTable.Columns)
                    {
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col.ColumnName, col.ColumnName));
                    }

                    bulkCopy.WriteToServer(bulkTable);
                }

                return; 
            }
            
            if (DbProvider.Oracle == bulkInsert.Connection.Provider)
            {
                bulkInsert.Commit();
                DataTable bulkTable = objects.ToBulkInsertTableFor(bulkInsert.Connection);
                EnumerableRowCollection<DataRow> rows = bulkTable.AsEnumerable();
                T representative = objects.First();
                string tableName = representative.DbTableName;
                string[] paramNames = representative.DbParamNames;
                DbType[] paramTypes = representative.DbParamTypes;
                
                bulkInsert.ChangeTable(tableName);
                using (var conn = new OracleConnection(bulkInsert.Connection.ConnectionInfo.ProviderConnectionString))
                using (var cmd = new OracleCommand())
                {
                    conn.Open();
                    cmd.Connection = conn;
                    // With ArrayBindCount set to the row count, each parameter carries an array of
                    // that column's values, and one ExecuteNonQuery inserts every row. For
                    // example, 3 objects with parameters A and B give two parameters that each
                    // hold 3 values.
                    cmd.ArrayBindCount = bulkTable.Rows.Count;
                    int paramCount = paramNames.Length;
                    for (int i = 0; i < paramCount; i++)
                    {
                        string paramName = paramNames[i];
                        // Parameters are created through the bulk insert, and its CommandText is
                        // read only after all of them have been added.
                        var param = bulkInsert.AddParameter(paramName, paramTypes[i]) as OracleParameter;
                        // ToArray runs inside this iteration, so the captured i is still the
                        // current column index when the lambda reads it.
                        param.Value = rows.Select(r => r[i]).ToArray();
                        cmd.Parameters.Add(param);
                    }

                    cmd.CommandText = bulkInsert.CommandText;
                    cmd.ExecuteNonQuery();
                }

                return;
           }

            // For other providers, parameters are declared once from the first object, then each
            // object is inserted as its own row.
            T sample = objects.First();
            string tableName_ = sample.DbTableName;
            string[] paramNames_ = sample.DbParamNames;
            DbType[] paramTypes_ = sample.DbParamTypes;
                
            bulkInsert.ChangeTable(tableName_);
            int size = paramNames_.Length;
            for (int i = 0; i < size; i++)
            {
                bulkInsert.AddParameter(paramNames_[i], paramTypes_[i]);
            }

            // One buffer is reused for every row; CollectDbParamValues overwrites it before each
            // Insert.
            object[] rowArray = new object[size];

            foreach (T t in objects)
            {
                t.CollectDbParamValues(rowArray, bulkInsert.UnitSet);
                bulkInsert.Insert(rowArray);
            }
        }

        /// <summary>
        /// Builds an in-memory table named after the first object's DbTableName, with one column
        /// per parameter, typed through DbBulkInsert.GetType. Returns null rather than an empty
        /// table when there are no objects.
        /// </summary>
        public static DataTable ToBulkInsertTableFor<T>(this IEnumerable<T> objects, GenericDbConnection targetCxn)
            where T : IBulkInsertable
        {
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }

            if (targetCxn == null)
            {
                throw new ArgumentNullException("targetCxn");
            }
            
            DataTable toReturn = null;
            if (objects.Count() == 0)
            {
                return toReturn;
            }

            T sample = objects.First();

            toReturn = new DataTable(sample.DbTableName);
            toReturn.BeginLoadData();

            string[] paramNames = sample.DbParamNames;
            DbType[] paramTypes = sample.DbParamTypes;
            int count = paramNames.Length;
            for (int i = 0; i < count; i++)
            {
                string paramName = paramNames[i];
                Type type = DbBulkInsert.GetType(paramTypes[i]);
                toReturn.Columns.Add(paramName, type);
            }
            
            // Rows.Add copies the buffer's values into a new row, so one array can be reused
            // across objects.
            object[] rowArray = new object[count];
            // This is null unless the target is a PSDbConnection.
            UnitSet unitSet = targetCxn.GetUnitSet();
            foreach (T t in objects)
            {
                t.CollectDbParamValues(rowArray, unitSet);
                for (int i = 0; i < count; i++)
                {
                    // Each value goes through the connection's ValidateDatum before it is stored.
                    rowArray[i] = targetCxn.ValidateDatum(rowArray[i], null);
                }

                toReturn.Rows.Add(rowArray);
            }

            // Marks the loaded rows as unchanged.
            toReturn.AcceptChanges();
            return toReturn;
        }

        /// <summary>
        /// Inserts a single object through a DbBulkInsert created for its table and disposed when
        /// the call ends.
        /// </summary>
        public static void Insert<T>(this T obj, GenericDbConnection dbCxn)
            where T : IBulkInsertable
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            if (dbCxn == null)
            {
                throw new ArgumentNullException("dbCxn");
            }

            string tableName = obj.DbTableName;
            string[] paramNames = obj.DbParamNames;
            DbType[] paramTypes = obj.DbParamTypes;
            using (var bulkInsert = new DbBulkInsert(dbCxn, tableName))
            {
                int count = paramNames.Length;
                for (int i = 0; i < count; i++)
                {
                    bulkInsert.AddParameter(paramNames[i], paramTypes[i]);
                }

                object[] paramArray = new object[count];

                obj.CollectDbParamValues(paramArray, bulkInsert.UnitSet);
                bulkInsert.Insert(paramArray);
            }
        }

        /// <summary>
        /// Reuses the caller's DbBulkInsert: it is switched to the object's table and given the
        /// object's parameters, then the single row is inserted.
        /// </summary>
        public static void Insert<T>(this T obj, DbBulkInsert bulkInsert)
            where T : IBulkInsertable
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            if (bulkInsert == null)
            {
                throw new ArgumentNullException("bulkInsert");
            }

            string tableName = obj.DbTableName;
            string[] paramNames = obj.DbParamNames;
            DbType[] paramTypes = obj.DbParamTypes;
            
            bulkInsert.ChangeTable(tableName);
            int count = paramNames.Length;
            for (int i = 0; i < count; i++)
            {
                bulkInsert.AddParameter(paramNames[i], paramTypes[i]);
            }

            object[] paramArray = new object[count];

            obj.CollectDbParamValues(paramArray, bulkInsert.UnitSet);
            bulkInsert.Insert(paramArray);
        }

        /// <summary>
        /// Only a PSDbConnection provides a UnitSet; any other connection yields null, which is
        /// then passed on to CollectDbParamValues.
        /// </summary>
        internal static UnitSet GetUnitSet(this GenericDbConnection dbCxn)
        {
            if (dbCxn is PSDbConnection)
            {
                return ((PSDbConnection)dbCxn).UnitSet;
            }

            return null;
        }
    }
}
