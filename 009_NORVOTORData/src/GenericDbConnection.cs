using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data
{
    /// <summary>
    /// An open ADO.NET connection to the database that a DbConnectionInfo describes, with the
    /// query helpers the data layer runs its SQL through. Embedded queries are read from the
    /// assembly's resources (Queries); values are passed as parameters or as SQL literals
    /// that Queries builds.
    /// </summary>
    public class GenericDbConnection : INotifyPropertyChanged, IDisposable
    {
        private DbConnection _connection;
        private int? _commandTimeout;

        /// <summary>
        /// When true, failed background queries end quietly instead of throwing.
        /// </summary>
        public static bool SuppressExceptions { get; set; }

        public GenericDbConnection(DbConnectionInfo cxnInfo) : this(cxnInfo, true)
        {
        }

        /// <summary>
        /// Opens the connection at once when connect is true; a failure is kept in
        /// ConnectionErrorString.
        /// </summary>
        public GenericDbConnection(DbConnectionInfo cxnInfo, bool connect)
        {
            ConnectionInfo = cxnInfo ?? DbConnectionInfo.Empty;
            ParallelQueryMaxDOP = Environment.ProcessorCount;
            if (connect && !DbConnectionInfo.IsNullOrUnknown(ConnectionInfo))
                OpenConnection();
        }

        #region Properties

        public DbConnectionInfo ConnectionInfo { get; private set; }
        public DbProvider Provider { get { return ConnectionInfo.Provider; } }
        public string ConnectionErrorString { get; protected set; }
        public bool Connected { get { return _connection != null && _connection.State == ConnectionState.Open; } }
        public bool IsOffline { get { return !Connected; } }

        /// <summary>
        /// Whether this program may change the database; never more than the connection allows.
        /// </summary>
        public bool Writable
        {
            get { return _writable ?? ConnectionInfo.Writable; }
            set { _writable = value && ConnectionInfo.Writable; NotifyPropertyChanged("Writable"); }
        }
        private bool? _writable;

        public virtual string Nickname
        {
            get { return ConnectionInfo.Nickname; }
            set { ConnectionInfo.Nickname = value; NotifyPropertyChanged("Nickname"); }
        }

        public string DisplayName { get { return ConnectionInfo.DisplayName; } }
        public string FullName { get { return ConnectionInfo.FullName; } }

        /// <summary>
        /// The timeout set on this connection, if any.
        /// </summary>
        protected int? RawCommandTimeout { get { return _commandTimeout; } }

        public virtual int CommandTimeout
        {
            get { return _commandTimeout ?? 30; }
            set { _commandTimeout = value; NotifyPropertyChanged("CommandTimeout"); }
        }

        public int ParallelQueryMaxDOP { get; set; }
        /// <summary>
        /// File databases take one query at a time.
        /// </summary>
        public bool SupportsParallelQueries { get { return !ConnectionInfo.WritesToFile; } }
        /// <summary>
        /// Asks SQL Server for the plans of the queries that reports run.
        /// </summary>
        public bool TryGenerateQueryPlans { get; set; }

        public bool FireInfoMessageEventOnUserErrors
        {
            get { return (_connection as SqlConnection)?.FireInfoMessageEventOnUserErrors ?? false; }
            set { if (_connection is SqlConnection sql) sql.FireInfoMessageEventOnUserErrors = value; }
        }

        /// <summary>
        /// Messages the server sends while a query runs (SQL Server PRINT and warnings).
        /// </summary>
        public event DiagnosticsEventHandler InfoMessage;

        #endregion

        #region Connection

        /// <summary>
        /// The data provider's factory, which makes the connection, its parameters and adapters.
        /// </summary>
        protected virtual DbProviderFactory Factory
        {
            get
            {
                if (ConnectionInfo.IsOdbc)
                    return OdbcFactory.Instance;
                switch (Provider)
                {
                    case DbProvider.SQLite: return SQLiteFactory.Instance;
                    case DbProvider.SqlServer: return SqlClientFactory.Instance;
                    case DbProvider.Oracle: return Oracle.ManagedDataAccess.Client.OracleClientFactory.Instance;
                    case DbProvider.Jet: return OleDbFactory.Instance;
                    default: throw new NotSupportedException("No data provider for " + Provider + " connections.");
                }
            }
        }

        protected virtual bool OpenConnection()
        {
            try
            {
                _connection = Factory.CreateConnection();
                _connection.ConnectionString = ConnectionInfo.IsOdbc ? ConnectionInfo.ConnectionString : ConnectionInfo.ProviderConnectionString;
                if (_connection is SqlConnection sql)
                    sql.InfoMessage += (s, e) => InfoMessage?.Invoke(this, new DiagnosticsEventArgs(e.Message, DiagnosticLevel.Info));
                _connection.Open();
                ConnectionErrorString = null;
            }
            catch (Exception ex)
            {
                ConnectionErrorString = ex.Message;
                _connection?.Dispose();
                _connection = null;
            }
            NotifyConnectionChanged();
            return Connected;
        }

        public virtual void Disconnect()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
                NotifyConnectionChanged();
            }
        }

        public virtual void Refresh()
        {
            if (!Connected)
                OpenConnection();
        }

        protected virtual void NotifyConnectionChanged()
        {
            NotifyPropertiesChanged("Connected", "IsOffline");
        }

        /// <summary>
        /// Opens the connection again if it was lost; true when it is open.
        /// </summary>
        public bool Validate()
        {
            if (!Connected)
                OpenConnection();
            return Connected;
        }

        /// <summary>
        /// True when the connection was open and is no longer.
        /// </summary>
        public bool WentOffline()
        {
            return _connection != null && _connection.State != ConnectionState.Open;
        }

        public Version GetVersion()
        {
            Version version;
            return _connection != null && Version.TryParse(_connection.ServerVersion, out version) ? version : new Version();
        }

        public bool IsEquivalentTo(GenericDbConnection other)
        {
            return other != null && ConnectionInfo.IsEquivalentTo(other.ConnectionInfo);
        }

        public void Dispose()
        {
            Disconnect();
        }

        #endregion

        #region Commands

        private DbConnection OpenedConnection
        {
            get
            {
                if (!Validate())
                    throw new InvalidOperationException(ConnectionErrorString ?? "The database is not connected.");
                return _connection;
            }
        }

        public DbCommand NewDbCommand(string query)
        {
            var command = OpenedConnection.CreateCommand();
            command.CommandText = query;
            // PSDbConnection's timeout is -1 when none is set: the provider's own then stays (ODBC
            // refuses a timeout below zero).
            int timeout = CommandTimeout;
            if (timeout >= 0)
                command.CommandTimeout = timeout;
            return command;
        }

        public DbCommand NewDbCommand(DbTransaction transaction)
        {
            var command = NewDbCommand(string.Empty);
            command.Transaction = transaction;
            return command;
        }

        public DbParameter NewDbParameter(string name, DbType type, object value)
        {
            var parameter = Factory.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// How SQL text names the parameter: ? over ODBC, whose drivers take no names and bind by
        /// position, :name for Oracle, @name elsewhere.
        /// </summary>
        public string GetParameterValueId(DbParameter parameter)
        {
            if (ConnectionInfo.IsOdbc)
                return "?";
            return (DbProvider.Oracle == Provider ? ":" : "@") + parameter.ParameterName;
        }

        /// <summary>
        /// A command for the query, where {0}, {1}, ... stand for the values. Each place gets a
        /// parameter of its own, in the order of the text and marked as GetParameterValueId marks
        /// it, so that providers that bind by position (ODBC, Jet, Oracle unless told to bind by
        /// name) get a value for each. Without values the text stays as it is.
        /// </summary>
        public DbCommand NewDbCommand(string query, params object[] values)
        {
            var command = NewDbCommand(query);
            if (values.Length > 0)
                command.CommandText = Regex.Replace(query, @"\{(\d+)\}", m =>
                {
                    var parameter = Factory.CreateParameter();
                    parameter.ParameterName = "p" + command.Parameters.Count;
                    parameter.Value = values[int.Parse(m.Groups[1].Value)] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                    return GetParameterValueId(parameter);
                });
            return command;
        }

        public DbDataAdapter NewDbDataAdapter(DbCommand command)
        {
            var adapter = Factory.CreateDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        /// <summary>
        /// Stops a running command of this connection.
        /// </summary>
        public void Cancel(DbCommand command)
        {
            if (command != null)
                command.Cancel();
        }

        public DbTransaction BeginTransaction()
        {
            return OpenedConnection.BeginTransaction();
        }

        /// <summary>
        /// The query's data; {0}, {1}, ... in its text stand for the values (see NewDbCommand).
        /// </summary>
        public DataSet Execute(string query, params object[] values)
        {
            using (var command = NewDbCommand(query, values))
            using (var adapter = NewDbDataAdapter(command))
            {
                var data = new DataSet();
                adapter.Fill(data);
                return data;
            }
        }

        /// <summary>
        /// The query's data, or null when it fails.
        /// </summary>
        public DataSet TryExecute(string query)
        {
            try
            {
                return Execute(query);
            }
            catch (Exception ex)
            {
                IAppInfo.EmitException(ex, null);
                return null;
            }
        }

        /// <summary>
        /// Runs the query on a connection of its own, so several threads may query at once.
        /// </summary>
        public DataSet ThreadSafeExecute(string query)
        {
            using (var cxn = new GenericDbConnection(ConnectionInfo) { CommandTimeout = CommandTimeout })
                return cxn.Execute(query);
        }

        public DbDataReader ExecuteReader(string query)
        {
            return NewDbCommand(query).ExecuteReader(CommandBehavior.Default);
        }

        public int ExecuteNonQuery(string query, params object[] values)
        {
            using (var command = NewDbCommand(query, values))
                return command.ExecuteNonQuery();
        }

        public bool TryExecuteNonQuery(string query, params object[] values)
        {
            try
            {
                ExecuteNonQuery(query, values);
                return true;
            }
            catch (Exception ex)
            {
                IAppInfo.EmitException(ex, null);
                return false;
            }
        }

        public T ExecuteScalar<T>(string query)
        {
            using (var command = NewDbCommand(query))
                return ConvertValue<T>(command.ExecuteScalar());
        }

        public bool TryExecuteScalar<T>(string query, out T value)
        {
            value = default(T);
            try
            {
                using (var command = NewDbCommand(query))
                {
                    object result = command.ExecuteScalar();
                    if (result == null || result == DBNull.Value)
                        return false;
                    value = ConvertValue<T>(result);
                    return true;
                }
            }
            catch (Exception ex)
            {
                IAppInfo.EmitException(ex, null);
                return false;
            }
        }

        /// <summary>
        /// The first column of every row.
        /// </summary>
        public T[] ExecuteArray<T>(string query)
        {
            var values = new List<T>();
            using (var command = NewDbCommand(query))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    values.Add(ConvertValue<T>(reader.GetValue(0)));
            return values.ToArray();
        }

        public bool TryExecuteArray<T>(string query, out T[] values)
        {
            try
            {
                values = ExecuteArray<T>(query);
                return true;
            }
            catch (Exception ex)
            {
                IAppInfo.EmitException(ex, null);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// The first two columns of the first row; false when there is no row.
        /// </summary>
        public bool TryExecuteTuple<T1, T2>(string query, out Tuple<T1, T2> tuple)
        {
            tuple = null;
            try
            {
                using (var command = NewDbCommand(query))
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return false;
                    tuple = Tuple.Create(ConvertValue<T1>(reader.GetValue(0)), ConvertValue<T2>(reader.GetValue(1)));
                    return true;
                }
            }
            catch (Exception ex)
            {
                IAppInfo.EmitException(ex, null);
                return false;
            }
        }

        private static T ConvertValue<T>(object value)
        {
            if (value == null || value == DBNull.Value)
                return default(T);
            if (value is T)
                return (T)value;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Embedded queries and stored procedures

        public bool TryGetEmbeddedQuery(string queryName, DbProvider provider, out string query, params object[] args)
        {
            return Queries.TryGetEmbeddedQuery(GetType().Assembly, queryName, provider, out query, args);
        }

        public bool TryGetEmbeddedQuery(string queryName, out string query, params object[] args)
        {
            return TryGetEmbeddedQuery(queryName, Provider, out query, args);
        }

        /// <summary>
        /// The query of that name for this provider; KeyNotFoundException when the assembly has none.
        /// </summary>
        public string GetEmbeddedQuery(string queryName, params object[] args)
        {
            string query;
            if (!TryGetEmbeddedQuery(queryName, out query, args))
                throw new KeyNotFoundException("No embedded query '" + queryName + "' for " + Provider + ".");
            return query;
        }

        /// <summary>
        /// The first table of the query's data.
        /// </summary>
        public DataTable ExecuteEmbeddedQuery(string queryName, params object[] args)
        {
            return Execute(GetEmbeddedQuery(queryName, args)).GetDataTable();
        }

        public T ExecuteEmbeddedScalar<T>(string queryName, params object[] args)
        {
            return ExecuteScalar<T>(GetEmbeddedQuery(queryName, args));
        }

        public bool TryExecuteEmbeddedScalar<T>(string queryName, out T value, params object[] args)
        {
            string query;
            value = default(T);
            return TryGetEmbeddedQuery(queryName, out query, args) && TryExecuteScalar(query, out value);
        }

        public T[] ExecuteEmbeddedArray<T>(string queryName, params object[] args)
        {
            return ExecuteArray<T>(GetEmbeddedQuery(queryName, args));
        }

        public bool TryExecuteEmbeddedTuple<T1, T2>(string queryName, out Tuple<T1, T2> tuple, params object[] args)
        {
            string query;
            tuple = null;
            return TryGetEmbeddedQuery(queryName, out query, args) && TryExecuteTuple(query, out tuple);
        }

        /// <summary>
        /// Runs a stored procedure with positional arguments; the result is its first value.
        /// </summary>
        public T ExecuteStoredProcedure<T>(string procedureName, params object[] args)
        {
            using (var command = NewDbCommand(procedureName))
            {
                command.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < args.Length; i++)
                {
                    var parameter = Factory.CreateParameter();
                    parameter.ParameterName = "p" + (i + 1);
                    parameter.Value = args[i] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                return ConvertValue<T>(command.ExecuteScalar());
            }
        }

        public void ExecuteStoredProcedure(string procedureName, params object[] args)
        {
            ExecuteStoredProcedure<object>(procedureName, args);
        }

        #endregion

        #region Schema

        /// <summary>
        /// SQL Server permissions of the current user on a securable; other providers have no
        /// such permissions and allow everything.
        /// </summary>
        public bool HasSecurablePermissions(string securable, string securableClass, string permission)
        {
            if (DbProvider.SqlServer != Provider)
                return true;
            using (var command = NewDbCommand("SELECT HAS_PERMS_BY_NAME({0}, {1}, {2})", securable, securableClass, permission))
                return ConvertValue<int>(command.ExecuteScalar()) == 1;
        }

        public bool HasDatabasePermissions(string permission)
        {
            return HasSecurablePermissions(null, "DATABASE", permission);
        }

        private bool SchemaHas(string collection, string name)
        {
            try
            {
                using (var schema = OpenedConnection.GetSchema(collection))
                {
                    // Oracle's provider names the column of the views VIEW_NAME, the others TABLE_NAME.
                    var column = schema.Columns.Contains("VIEW_NAME") ? "VIEW_NAME" : "TABLE_NAME";
                    return schema.Rows.Cast<DataRow>().Any(r => string.Equals(r[column] as string, name, StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                IAppInfo.EmitException(ex, null);
                return false;
            }
        }

        public bool TableInstalled(string tableName)
        {
            return SchemaHas("Tables", tableName);
        }

        public bool ViewsInstalled(params string[] viewNames)
        {
            return viewNames.All(v => SchemaHas("Views", v));
        }

        /// <summary>
        /// The SQL that creates the view, or null.
        /// </summary>
        public string GetViewDefinition(string viewName)
        {
            string query = DbProvider.SQLite == Provider
                ? "SELECT sql FROM sqlite_master WHERE type = 'view' AND name = {0}"
                : "SELECT VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = {0}";
            using (var command = NewDbCommand(query, viewName))
                return command.ExecuteScalar() as string;
        }

        public virtual List<string> GetColumnNames(string tableName)
        {
            using (var command = NewDbCommand("SELECT * FROM " + tableName + " WHERE 1 = 0"))
            using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                return Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
        }

        /// <summary>
        /// SELECT of the columns of a table, with an optional WHERE clause.
        /// </summary>
        public string GetTableCopyQuery(string tableName, IEnumerable<string> columns, string filter)
        {
            return "SELECT " + string.Join(", ", columns) + " FROM " + tableName + (string.IsNullOrEmpty(filter) ? string.Empty : " " + filter);
        }

        /// <summary>
        /// Inserts the rows of a table of source, as filter selects them, into the same table here.
        /// </summary>
        public void CopyTableFrom(GenericDbConnection source, string tableName, string filter)
        {
            var columns = GetColumnNames(tableName);
            using (var data = source.Execute(GetTableCopyQuery(tableName, columns, filter)))
            using (var transaction = BeginTransaction())
            {
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    using (var command = NewDbCommand(transaction))
                    {
                        for (int i = 0; i < columns.Count; i++)
                        {
                            var parameter = Factory.CreateParameter();
                            parameter.ParameterName = "p" + i;
                            parameter.Value = row[columns[i]];
                            command.Parameters.Add(parameter);
                        }
                        command.CommandText = "INSERT INTO " + tableName + " (" + string.Join(", ", columns) + ") VALUES (" +
                            string.Join(", ", command.Parameters.Cast<DbParameter>().Select(GetParameterValueId)) + ")";
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// A value as this database can store it: NaN and infinities, which SQL has no literal
        /// for, become nullValue.
        /// </summary>
        public object ValidateDatum(object value, object nullValue)
        {
            if (value is double d && (double.IsNaN(d) || double.IsInfinity(d)))
                return nullValue ?? DBNull.Value;
            return value;
        }

        /// <summary>
        /// The SQL literal of a number (NULL for NaN and infinities).
        /// </summary>
        public string ValidateDatum(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? "NULL" : value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertiesChanged(params string[] propertyNames)
        {
            foreach (var name in propertyNames)
                NotifyPropertyChanged(name);
        }

        #endregion
    }
}
