using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;

namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// The database provider of the application: connections, commands, parameters, result sets,
    /// schema helpers and the schema upgrade of the provider that is registered in the
    /// ServiceDirectory.
    /// </summary>
    public interface IDatabaseService
    {
        bool IsDatabaseFileSupported(string pathToFile);
        DbProviderFactory GetFactory();
        bool NeedTableNameAndColumnNameForOperand { get; }
        IDbConnection NewConnection(string connectionString);
        /// <summary>A new builder, empty when <paramref name="connectionString"/> is null or empty.</summary>
        DbConnectionStringBuilder NewConnectionString(string connectionString = null);
        IDbCommand NewCommand(string commandString);
        IDbCommand NewCommand(string commandString, IDbConnection connection);
        IDbCommand NewCommand(IDbConnection connection);
        Type ConnectionType { get; }
        Type ParameterType { get; }
        DbParameter AddParameter(IDbCommand command, string parameter, object value);
        DbParameter AddParameter(IDbCommand command, string parameter, DbType dbType, int size = 0);
        DbParameter AddBlobParameter(IDbCommand command, string parameterName, int parameterSize);
        void CopyParameters(IDbCommand fromCommand, IDbCommand toCommand);
        string ProviderName { get; }
        string Provider { get; }
        string CommandTypeName { get; }
        string ParameterCollectionTypeName { get; }
        string ParameterTypeName { get; }
        IResultSet ExecuteResultSetForSeek(IDbCommand command, ResultSetTypes options, string tableName);
        IResultSet ExecuteResultSetForScroll(IDbCommand command, ResultSetTypes options, string originalCommandText);
        IResultSet ExecuteResultSet(IDbCommand command, ResultSetTypes options);
        void Commit(DbTransaction txn);
        void SetIndexName(IDbCommand command, string indexName);
        string EmptyDatabaseName { get; }
        void SetCommandType(IDbCommand command, CommandType type);
        bool SupportsSdsCounterUpdate { get; }
        Tuple<int, int> GetNextIdAndCount(IDbConnection connection, int idBlockSize, int nextId);
        string GetBlobLengthQuery(string tableName, string fieldName);
        bool IsSqLiteDatabase { get; }
        string GetMetaSchemaCountQuery();
        string FixJointQuery(string query);
        void CreateDatabase(string fullPath);
        IDatabaseUpgrade DatabaseUpgrade { get; }
        IEnumerable<string> GetAllTables(IDbConnection connection);
        bool TableExists(IDbConnection connection, string tableName);
        void DeleteTable(string tableName, IDbConnection connection);
        void CreateTablePrimaryId(string tableName, IDbConnection connection, IEnumerable<string> nameAndTypes, string primaryKey = null);
        string GetAutoIncrement();
        void FlushDatabase(IDbConnection connection);
        ITableInsertQuery NewInsertQuery(IDbConnection connection, string tableName);
        ITableInsertQuery NewInsertQuery(IDbConnection connection, string tableName, string columnName, object value);
        IWhereClause NewWhereClause();
        IInCondition NewInCondition(string columnName, IEnumerable<object> values);
    }
}
