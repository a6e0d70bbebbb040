/*
 * Assembles a parameterised INSERT for one table and runs it. The database service and a command
 * created from the given connection are obtained at construction. Each AddValue call adds a
 * parameter to that command and records the column and its placeholder in two parallel lists.
 * Execute writes the statement text from those lists and runs it. Dispose runs Execute if it has
 * not run yet, then disposes the command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Query;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools
{
    public class TableInsertQuery : ITableInsertQuery
    {
        private readonly IDatabaseService _databaseService;
        private readonly string _tableName;
        private readonly IDbCommand _command;

        /// <summary>
        /// Set after Execute's helper call returns, so Dispose inserts the row only if Execute has
        /// not completed.
        /// </summary>
        private bool _executed;
        private readonly List<string> _columnNames = new List<string>();
        /// <summary>
        /// Entry i is the placeholder for column i in _columnNames.
        /// </summary>
        private readonly List<string> _valueNames = new List<string>();

        public TableInsertQuery(IDbConnection connection, string tableName)
        {
            _databaseService = ServiceDirectory.GetService<IDatabaseService>();
            _tableName = tableName;
            _command = connection.CreateCommand();
        }

        public TableInsertQuery(IDbConnection connection, string tableName, string columnName, object value) :
            this(connection, tableName)
        {
            AddValue(columnName, value);
        }

        public void AddValue(string columnName, object value)
        {
            var parameter = _databaseService.AddParameter(_command, columnName, value);
            _columnNames.Add(columnName);
            // The placeholder is built from the name the service gave the parameter.
            _valueNames.Add("@" + parameter.ParameterName);
        }

        public void AddValue(string columnName, object value, DbType dbType, int size = 0)
        {
            // In this typed variant the parameter is created from type and size first, and the
            // value is assigned to it afterwards.
            var parameter = _databaseService.AddParameter(_command, columnName, dbType, size);
            parameter.Value = value;
            _columnNames.Add(columnName);
            _valueNames.Add("@" + parameter.ParameterName);
        }

        public void AddValues(IEnumerable<string> columnNames, IEnumerable<object> values)
        {
            var c = columnNames.ToArray();
            var v = values.ToArray();
            // Both inputs are materialised and their lengths compared before anything is added, so
            // a length mismatch adds no values at all.
            if (c.Length != v.Length)
            {
                throw new ArgumentException("Column names and values must be of same size");
            }

            for (var i = 0; i < c.Length; i++)
            {
                AddValue(c[i], v[i]);
            }
        }

        public void Execute()
        {
            // With columns A and B whose parameters are named pA and pB, this gives "INSERT INTO T
            // (A,B) VALUES (@pA,@pB)".
            _command.CommandText = "INSERT INTO " + _tableName + " (" + string.Join(",", _columnNames) + ") VALUES (" + string.Join(",", _valueNames)+ ")";
            QueryExecuteHelper.ExecuteNonQuery(_command);
            _executed = true;
        }

        public void Dispose()
        {
            // A query used in a using block is inserted on disposal when Execute was not called.
            if (!_executed)
            {
                Execute();
            }
            _command?.Dispose();
        }
    }
}
