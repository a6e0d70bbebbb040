// Stand-in: common part of the stand-ins for database client libraries whose servers can't be had
// here (Oracle, SAP HANA). No such server runs on this machine, so opening a connection fails as
// it does when the server can't be reached; parameters, commands and connection strings work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace AdoNetStandIn
{
    /// <summary>
    /// A connection to a server that can't be reached from here: it stays closed.
    /// </summary>
    public abstract class StandInConnection : DbConnection
    {
        protected StandInConnection(string connectionString)
        {
            ConnectionString = connectionString ?? string.Empty;
        }

        public override string ConnectionString { get; set; }
        public override string Database => string.Empty;
        public override string DataSource => string.Empty;
        public override string ServerVersion => throw new InvalidOperationException("The connection is closed.");
        public override ConnectionState State => ConnectionState.Closed;

        /// <summary>
        /// The error of the library when its server can't be reached.
        /// </summary>
        protected abstract Exception ServerUnreachable();

        public override void Open() => throw ServerUnreachable();
        public override void Close() { }
        public override void ChangeDatabase(string databaseName) => throw new InvalidOperationException("The connection is closed.");
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new InvalidOperationException("The connection is closed.");
        protected override DbCommand CreateDbCommand() => throw new NotSupportedException();
    }

    /// <summary>
    /// A command; as its connection never opens, running it fails the way a closed connection does.
    /// </summary>
    public abstract class StandInCommand<TParameter, TCollection> : DbCommand
        where TParameter : DbParameter, new()
        where TCollection : DbParameterCollection, new()
    {
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        public new TCollection Parameters { get; } = new TCollection();
        protected override DbParameterCollection DbParameterCollection => Parameters;

        public override void Cancel() { }
        public override void Prepare() => CheckOpen();
        public override int ExecuteNonQuery() { CheckOpen(); return 0; }
        public override object ExecuteScalar() { CheckOpen(); return null; }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { CheckOpen(); return null; }
        protected override DbParameter CreateDbParameter() => new TParameter();

        private void CheckOpen()
        {
            if (DbConnection == null || DbConnection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command needs an open connection.");
            }
        }
    }

    /// <summary>
    /// A parameter holding its name, type, size and value.
    /// </summary>
    public abstract class StandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    /// <summary>
    /// The parameters of a command, in order.
    /// </summary>
    public abstract class StandInParameterCollection<T> : DbParameterCollection where T : DbParameter
    {
        private readonly List<T> items = new List<T>();

        public new T this[int index] => items[index];
        public override int Count => items.Count;
        public override object SyncRoot => items;

        protected T AddParameter(T parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public override int Add(object value) { items.Add((T)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (T value in values) items.Add(value); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as T);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as T);
        public override int IndexOf(string parameterName) => items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => items.Insert(index, (T)value);
        public override void Remove(object value) => items.Remove((T)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (T)value;
        protected override void SetParameter(string parameterName, DbParameter value) => SetParameter(IndexOf(parameterName), value);
    }

    /// <summary>
    /// A connection-string builder whose named properties read missing keys as empty.
    /// </summary>
    public abstract class StandInConnectionStringBuilder : DbConnectionStringBuilder
    {
        protected string Get(string keyword)
        {
            object value;
            return TryGetValue(keyword, out value) ? (string)value : string.Empty;
        }
    }
}
