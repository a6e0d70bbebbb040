using System;
using System.Data;
using System.Data.SQLite;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
    public class SdsCounterManagerSqLite
    {
        private SQLiteConnection Connection
        {
            get; set;
        }


        private string _tableName = "SdsCounter";

        private const int InitialCounterValue = 10001;


        public SdsCounterManagerSqLite(IDbConnection connection)
        {
            // Need to cast here since dbCreator needs a base IDbConnection interface, 
            // but SdsCounterManagerSqLite needs a SQlite class 
            Connection = (SQLiteConnection) connection;
            CreateTableIfNeeded();
        }

        public int Next_Id { get; private set; }


        public int Count { get; private set; }

        public void SetNextIdAndCount(int idBlockSize, int nextIdToBeUpdated)
        {
            var values = ReadValues();

            if (idBlockSize < 100)
            {
                // Just in case, set value to safe minimum
                idBlockSize = 100;
            }

            using (var cmd = Connection.CreateCommand())
            {
                string sqlCmd = nextIdToBeUpdated > values.Item1 ?
                    string.Format("UPDATE {0} SET NextId = {1}, Count = {2}", _tableName, nextIdToBeUpdated + idBlockSize, idBlockSize) :
                    string.Format("UPDATE {0} SET NextId = NextId + Count, Count = {1}", _tableName, idBlockSize);

                cmd.CommandText = sqlCmd;
                cmd.ExecuteNonQuery();
            }

            values = ReadValues();

            Next_Id = values.Item1;
            Count = values.Item2;
        }

        private Tuple<int, int> ReadValues()
        {
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT NextId, Count  FROM " + _tableName;

                using (var reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return new Tuple<int, int>(0, 0);
                    }

                    if (reader.IsDBNull(0) || reader.IsDBNull(1))
                    {
                        return new Tuple<int, int>(0, 0);
                    }

                    var nextId = reader.GetInt32(0);
                    var idBlockCount = reader.GetInt32(1);

                    return new Tuple<int, int>(nextId, idBlockCount);
                }
            }
        }



        /// <summary>
        /// Create tale if it does not exist
        /// </summary>
        private void CreateTableIfNeeded()
        {
            var createTable = 0;
            var nextId = -1;

            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT COUNT(*), NULL, NULL FROM SQLITE_MASTER WHERE type = 'table' AND name = '" + _tableName + "'";

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        createTable = reader.GetInt32(0);
                        if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                        {
                            int count = reader.GetInt32(2);
                            nextId = reader.GetInt32(1);
                            nextId += count;
                        }
                    }  
                }

                // Check if it already exists and return if it does
                if (createTable == 1)
                {
                    return;
                }

                ReCreateSdsCounterTable(cmd, nextId);
            }
        }



        /// <summary>
        /// Drop and Create the SdsCounter table
        /// </summary>
        private void ReCreateSdsCounterTable(SQLiteCommand cmd, int nextId)
        {
            // Drop table
            cmd.CommandText = "DROP TABLE IF EXISTS " + _tableName;
            using (var txn = Connection.BeginTransaction())
            {
                cmd.ExecuteNonQuery();
                txn.Commit();
            }

            // Create table
            // The counter table is not a SDS table, so the nextId field is initialized at 10001 
            // and kept it simple without dealing with oid and datetimes. 10000 is a common start value for sds counter
            var nextIdVal = nextId > 0 ? nextId : InitialCounterValue;
            cmd.CommandText = string.Format("CREATE TABLE {0}(NextId INTEGER, Count INTEGER); INSERT INTO {0} VALUES({1}, {2})", _tableName, nextIdVal, 0);
            using (var txn = Connection.BeginTransaction())
            {
                cmd.ExecuteNonQuery();
                txn.Commit();
            }
        }
    }
}
