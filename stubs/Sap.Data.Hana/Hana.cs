// Stand-in for the SAP HANA data provider, which no registry serves: only the members that 113
// calls. No HANA server can be had here, so a connection never opens.
using System;
using System.Data;
using System.Data.Common;
using AdoNetStandIn;

namespace Sap.Data.Hana
{
    public enum HanaDbType
    {
        BigInt,
        Binary,
        Date,
        Decimal,
        Double,
        Integer,
        NVarChar,
        TimeStamp
    }

    /// <summary>
    /// Names of the schema collections that GetSchema is asked for.
    /// </summary>
    public static class HanaMetaDataCollectionNames
    {
        public const string ForeignKeys = "ForeignKeys";
        public const string IndexColumns = "IndexColumns";
        public const string Users = "Users";
    }

    public sealed class HanaConnection : StandInConnection
    {
        public HanaConnection() : base(null)
        {
        }

        public HanaConnection(string connectionString) : base(connectionString)
        {
        }

        protected override Exception ServerUnreachable() => new InvalidOperationException("No SAP HANA server can be reached from this machine.");
    }

    public sealed class HanaCommand : StandInCommand<HanaParameter, HanaParameterCollection>
    {
        public HanaCommand()
        {
        }

        public HanaCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public HanaCommand(string cmdText, HanaConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }
    }

    public sealed class HanaDataAdapter : DbDataAdapter
    {
        public HanaDataAdapter()
        {
        }

        public HanaDataAdapter(HanaCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public HanaDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new HanaConnection(selectConnectionString))
        {
        }

        public HanaDataAdapter(string selectCommandText, HanaConnection selectConnection)
        {
            SelectCommand = new HanaCommand(selectCommandText, selectConnection);
        }
    }

    public sealed class HanaParameter : StandInParameter
    {
        public HanaParameter()
        {
        }

        public HanaParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public HanaParameter(string parameterName, HanaDbType type, int size = 0, string sourceColumn = null)
        {
            ParameterName = parameterName;
            HanaDbType = type;
            Size = size;
            SourceColumn = sourceColumn;
        }

        public HanaParameter(string parameterName, HanaDbType type, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
            : this(parameterName, type, size, sourceColumn)
        {
            Direction = direction;
            IsNullable = isNullable;
            Precision = precision;
            Scale = scale;
            SourceVersion = sourceVersion;
            Value = value;
        }

        public HanaDbType HanaDbType { get; set; } = HanaDbType.NVarChar;
    }

    public sealed class HanaParameterCollection : StandInParameterCollection<HanaParameter>
    {
        public HanaParameter Add(string name, HanaDbType dbType) => AddParameter(new HanaParameter(name, dbType));
    }

    public sealed class HanaConnectionStringBuilder : StandInConnectionStringBuilder
    {
        public string Server
        {
            get { return Get("Server"); }
            set { this["Server"] = value; }
        }

        public string CurrentSchema
        {
            get { return Get("Current Schema"); }
            set { this["Current Schema"] = value; }
        }

        public string UserName
        {
            get { return Get("UserName"); }
            set { this["UserName"] = value; }
        }

        public string Password
        {
            get { return Get("Password"); }
            set { this["Password"] = value; }
        }
    }
}
