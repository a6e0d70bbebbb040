using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data
{
    /// <summary>
    /// Inserts many rows into one table through a single parameterized INSERT command, inside one
    /// transaction that Commit (or Dispose) completes. ChangeTable starts the command for another
    /// table; AddParameter adds its columns in order.
    /// </summary>
    public class DbBulkInsert : IDisposable
    {
        private readonly List<DbParameter> _parameters = new List<DbParameter>();
        private DbTransaction _transaction;
        private DbCommand _command;
        private string _tableName;

        public DbBulkInsert(GenericDbConnection connection) : this(connection, null)
        {
        }

        public DbBulkInsert(GenericDbConnection connection, string tableName)
        {
            Connection = connection;
            _tableName = tableName;
        }

        public GenericDbConnection Connection { get; private set; }

        /// <summary>
        /// The units values are stored in within this database.
        /// </summary>
        public UnitSet UnitSet
        {
            get { return Connection.GetUnitSet(); }
        }

        /// <summary>
        /// INSERT INTO table (columns) VALUES (parameters).
        /// </summary>
        public string CommandText
        {
            get
            {
                return "INSERT INTO " + _tableName + " (" + string.Join(", ", _parameters.Select(p => p.ParameterName)) + ") VALUES (" +
                    string.Join(", ", _parameters.Select(Connection.GetParameterValueId)) + ")";
            }
        }

        public void ChangeTable(string tableName)
        {
            _tableName = tableName;
            _parameters.Clear();
            _command?.Dispose();
            _command = null;
        }

        public DbParameter AddParameter(string name, DbType type)
        {
            var parameter = Connection.NewDbParameter(name, type, null);
            _parameters.Add(parameter);
            _command?.Dispose();
            _command = null;
            return parameter;
        }

        /// <summary>
        /// Inserts one row; values are in the order of the parameters.
        /// </summary>
        public void Insert(object[] values)
        {
            if (_command == null)
            {
                if (_transaction == null)
                    _transaction = Connection.BeginTransaction();
                _command = Connection.NewDbCommand(_transaction);
                _command.CommandText = CommandText;
                _command.Parameters.AddRange(_parameters.ToArray());
            }
            for (int i = 0; i < _parameters.Count; i++)
                _parameters[i].Value = values[i] ?? DBNull.Value;
            _command.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts every row of table, whose columns name the parameters.
        /// </summary>
        public void Insert(DataTable table)
        {
            if (_parameters.Count == 0)
                foreach (DataColumn column in table.Columns)
                    AddParameter(column.ColumnName, GetDbType(column.DataType));
            foreach (DataRow row in table.Rows)
                Insert(_parameters.Select(p => row[p.ParameterName]).ToArray());
        }

        public void Commit()
        {
            _command?.Dispose();
            _command = null;
            if (_transaction != null)
            {
                _transaction.Commit();
                _transaction.Dispose();
                _transaction = null;
            }
        }

        public void Dispose()
        {
            Commit();
        }

        private static readonly Dictionary<DbType, Type> Types = new Dictionary<DbType, Type>
        {
            { DbType.Int16, typeof(short) }, { DbType.Int32, typeof(int) }, { DbType.Int64, typeof(long) },
            { DbType.Double, typeof(double) }, { DbType.Single, typeof(float) }, { DbType.Decimal, typeof(decimal) },
            { DbType.Boolean, typeof(bool) }, { DbType.Byte, typeof(byte) }, { DbType.Binary, typeof(byte[]) },
            { DbType.DateTime, typeof(DateTime) }, { DbType.Date, typeof(DateTime) }, { DbType.Guid, typeof(Guid) },
        };

        /// <summary>
        /// The .NET type of a column of that database type; text for all others.
        /// </summary>
        public static Type GetType(DbType type)
        {
            Type result;
            return Types.TryGetValue(type, out result) ? result : typeof(string);
        }

        private static DbType GetDbType(Type type)
        {
            var match = Types.FirstOrDefault(t => t.Value == type);
            return match.Value == null ? DbType.String : match.Key;
        }
    }
}
