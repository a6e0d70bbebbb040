// Stand-in for Oracle's managed data provider, which no registry serves for .NET Framework: only
// the members that 113 calls. No Oracle server can be had here, so a connection never opens.
using System;
using System.Data;
using System.Data.Common;
using AdoNetStandIn;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Char,
        Date,
        Decimal,
        Double,
        Int32,
        Int64,
        LongRaw,
        NVarchar2,
        Raw,
        TimeStamp,
        Varchar2
    }

    public sealed class OracleException : DbException
    {
        internal OracleException(int number, string message) : base(message)
        {
            Number = number;
        }

        /// <summary>
        /// The ORA- error number.
        /// </summary>
        public int Number { get; }
    }

    public sealed class OracleConnection : StandInConnection
    {
        public OracleConnection() : base(null)
        {
        }

        public OracleConnection(string connectionString) : base(connectionString)
        {
        }

        protected override Exception ServerUnreachable() => new OracleException(12541, "No Oracle server can be reached from this machine.");
    }

    public sealed class OracleCommand : StandInCommand<OracleParameter, OracleParameterCollection>
    {
        public OracleCommand()
        {
        }

        public OracleCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OracleCommand(string cmdText, OracleConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        /// <summary>
        /// Rows fetched per round trip.
        /// </summary>
        public long FetchSize { get; set; }

        // Added for 009 (NORVOTOR.Data) bulk inserts.
        /// <summary>
        /// Rows bound at once: each parameter value is then an array of that many values.
        /// </summary>
        public int ArrayBindCount { get; set; }
    }

    // Added for 009 (NORVOTOR.Data), which registers the provider with Entity Framework and
    // creates its objects through the factory.
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        public override DbConnection CreateConnection() => new OracleConnection();
        public override DbCommand CreateCommand() => new OracleCommand();
        public override DbParameter CreateParameter() => new OracleParameter();
        public override DbDataAdapter CreateDataAdapter() => new OracleDataAdapter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new OracleConnectionStringBuilder();
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter()
        {
        }

        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OracleDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OracleConnection(selectConnectionString))
        {
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand(selectCommandText, selectConnection);
        }
    }

    public sealed class OracleParameter : StandInParameter
    {
        public OracleParameter()
        {
        }

        public OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public OracleParameter(string parameterName, OracleDbType type, int size = 0, string srcColumn = null)
        {
            ParameterName = parameterName;
            OracleDbType = type;
            Size = size;
            SourceColumn = srcColumn;
        }

        public OracleParameter(string parameterName, OracleDbType type, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
            : this(parameterName, type, size, srcColumn)
        {
            Direction = direction;
            IsNullable = isNullable;
            Precision = precision;
            Scale = scale;
            SourceVersion = srcVersion;
            Value = value;
        }

        public OracleDbType OracleDbType { get; set; } = OracleDbType.Varchar2;
    }

    public sealed class OracleParameterCollection : StandInParameterCollection<OracleParameter>
    {
        public OracleParameter Add(string name, OracleDbType dbType) => AddParameter(new OracleParameter(name, dbType));
    }

    public sealed class OracleConnectionStringBuilder : StandInConnectionStringBuilder
    {
        public string DataSource
        {
            get { return Get("Data Source"); }
            set { this["Data Source"] = value; }
        }

        public string UserID
        {
            get { return Get("User Id"); }
            set { this["User Id"] = value; }
        }

        public string Password
        {
            get { return Get("Password"); }
            set { this["Password"] = value; }
        }
    }
}
