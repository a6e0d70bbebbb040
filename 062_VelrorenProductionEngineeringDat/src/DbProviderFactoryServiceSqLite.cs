using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.QueryInterfaces;
using Velroren.Production.Engineering.DatabaseProviderSqLite.QueryTools;
using Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using CommandType = System.Data.CommandType;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
	public class DbProviderFactoryServiceSqLite : IDatabaseService
	{
		private const string SelectTableCommand = "SELECT* FROM sqlite_master where type = 'table'";

		public bool IsDatabaseFileSupported(string pathToFile)
		{
			var valid = false;
			int i = 0;
			if (System.IO.File.Exists(pathToFile))
			{
				using (var fs = new System.IO.FileStream(pathToFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					var data = new byte[16];
					for (i = 0; i < 16; ++i)
					{
						data[i] = (byte)fs.ReadByte();
					}

					var str = Encoding.UTF8.GetString(data);
					valid = str.Contains("SQLite");
					fs.Close();
				}
			}

			return valid;
		}

		public DbProviderFactory GetFactory()
		{
			return SQLiteFactory.Instance;
		}

		public bool NeedTableNameAndColumnNameForOperand { get { return false; } }
		public IDbConnection NewConnection(string connectionString)
		{
			var retVal = new SQLiteConnection(connectionString);
			retVal.RollBack += Ret_OnRollBack;
			return retVal;
		}
		private void Ret_OnRollBack(object sender, EventArgs e)
		{
			//Nop on purpose as RTO wasn't handled in the old system.
		}
		public DbConnectionStringBuilder NewConnectionString(string connectionString)
		{
			SQLiteConnectionStringBuilder sqlCeConnectionStringBuilder;
			if (string.IsNullOrEmpty(connectionString))//create new connection string
				sqlCeConnectionStringBuilder = new SQLiteConnectionStringBuilder();
			else
				sqlCeConnectionStringBuilder = new SQLiteConnectionStringBuilder(connectionString);

			sqlCeConnectionStringBuilder.Flags |= SQLiteConnectionFlags.TraceWarning;
			sqlCeConnectionStringBuilder.JournalMode = SQLiteJournalModeEnum.Wal;

			return sqlCeConnectionStringBuilder;
		}

		public DbDataAdapter NewDataAdapter()
		{
			return new SQLiteDataAdapter();
		}
		public DbDataAdapter NewDataAdapter(IDbCommand cmd)
		{
			return new SQLiteDataAdapter(cmd as SQLiteCommand);
		}

		public IDbCommand NewCommand(string commandString)
		{
			return new SQLiteCommand(commandString);
		}
		public IDbCommand NewCommand(string commandString, IDbConnection connection)
		{
			return new SQLiteCommand(commandString, connection as SQLiteConnection);
		}
		public IDbCommand NewCommand(IDbConnection connection)
		{
			return connection.CreateCommand() as SQLiteCommand;
		}
		public Type ConnectionType { get { return typeof(SQLiteConnection); } }
		public Type ParameterType { get { return typeof(SQLiteParameter); } }

		public DbParameter AddParameter(IDbCommand command, string parameter, object value)
		{
			var cmd = command as SQLiteCommand;
			if (cmd == null)
				throw new ArgumentNullException("command", SqLiteResourceStrings.CommandNotSqlCeCommand);

			return cmd.Parameters.AddWithValue(parameter, value);
		}
		/// <summary>
		/// For sqlite as there is no limitation in size, we are going to ignore size
		/// </summary>
		/// <param name="command"></param>
		/// <param name="parameterName"></param>
		/// <param name="parameterSize"></param>
		/// <returns></returns>
		public DbParameter AddBlobParameter(IDbCommand command, string parameterName, int parameterSize)
		{
			var cmd = command as SQLiteCommand;
			if (cmd == null)
				throw new ArgumentNullException("command", SqLiteResourceStrings.CommandNotSqlCeCommand);

			return cmd.Parameters.Add(parameterName, DbType.Binary, (parameterSize));
		}

		public DbParameter AddParameter(IDbCommand command, string parameter, DbType dbType, int size = 0)
		{
			var cmd = command as SQLiteCommand;
			if (cmd == null)
				throw new ArgumentNullException("command", SqLiteResourceStrings.CommandNotSqlCeCommand);

			if (dbType == DbType.Binary)
			{
				return AddBlobParameter(command, parameter, size);
			}

			return cmd.Parameters.Add(parameter, dbType);
		}

		public void CopyParameters(IDbCommand fromCommand, IDbCommand toCommand)
		{
			foreach (var param in fromCommand.Parameters.OfType<SQLiteParameter>())
			{
				AddParameter(toCommand, param.ParameterName, param.Value);
			}
		}

		public string ProviderName { get { return typeof(SQLiteConnection).Assembly.FullName; } }
		public string Provider
		{
			get
			{
				return AssemblyName;
			}
		}

		public string CommandTypeName { get { return typeof(SQLiteCommand).FullName; } }
		public string ParameterCollectionTypeName { get { return typeof(SQLiteParameterCollection).FullName; } }
		public string ParameterTypeName { get { return typeof(SQLiteParameter).FullName; } }
		public string AssemblyName { get { return "System.Data.SQLite"; } }

		public IResultSet ExecuteResultSetForSeek(IDbCommand command, ResultSetTypes options, string tableName)
		{
			var resultSet = new SqLiteResultSetScroll(command, options, ExecuteReaderAction, tableName);
			return resultSet;
		}

		public IResultSet ExecuteResultSetForScroll(IDbCommand command, ResultSetTypes options, string originalCommandText)
		{
			var resultSet = new SqLiteResultSet(command, options, ExecuteReaderAction, originalCommandText);
			return resultSet;
		}
		public IResultSet ExecuteResultSet(IDbCommand command, ResultSetTypes options)
		{
			var resultSet = new SqLiteResultSet(command, options, ExecuteReaderAction, String.Empty);
			return resultSet;
		}

		private void ExecuteReaderAction(string cmdText)
		{
			using (var cmd = new SQLiteCommand(cmdText))
			{
				cmd.ExecuteReader(CommandBehavior.Default);
			}
		}


		public void Commit(DbTransaction txn)
		{
			var t = (SQLiteTransaction)txn;
			t.Commit();
		}

		public void SetIndexName(IDbCommand command, string indexName)
		{
			var cmd = command as SQLiteCommand;

			if (cmd == null)
				throw new ArgumentNullException("command", SqLiteResourceStrings.CommandNotSqlCeCommand);
		}

		public string EmptyDatabaseName
		{
			get { return ""; }
		}

		public void SetCommandType(IDbCommand command, CommandType type)
		{
			if (type == CommandType.TableDirect)
				return;

			command.CommandType = type;
		}

		public bool SupportsSdsCounterUpdate { get { return true; } }
		public bool SupportsDropDefault { get { return false; } }

		public Tuple<int, int> GetNextIdAndCount(IDbConnection connection, int idBlockSize, int nextId)
		{
			var idCounterMaintenance = new SdsCounterManagerSqLite(connection);
			idCounterMaintenance.SetNextIdAndCount(idBlockSize, nextId);
			return new Tuple<int, int>(idCounterMaintenance.Next_Id, idCounterMaintenance.Count);
		}

		public string GetBlobLengthQuery(string tableName, string fieldName)
		{
			return "SELECT length(" + fieldName + ") FROM " + tableName;
		}

		public bool IsSqLiteDatabase { get { return true; } }
		//db in eng8 and above is created using schemaMetadata table so when opening a database
		//check schemaMetadata table for schema count and push the migration for that much amount
		public string GetMetaSchemaCountQuery()
		{
			return "SELECT * FROM [" + ManagedSchemaMetaDataSqLite.SchemaMetadataTableName + "]";
		}

		//in sqlite in case of primary key query is suppose to be syntactically different
		//hence we are adjusting it here..
		public string FixJointQuery(string query)
		{
			if (query.Contains("OBJINST") || !query.Contains("equal(s.UID,i.INTERNAL_UID)"))
			{
				return query;
			}
			if (!query.Contains("]."))
			{
				return query;
			}
			query = query.Replace(".[", ".");
			query = query.Replace("[.", "_");
			query = query.Replace("]", "");
			return query;
		}
		public void CreateDatabase(string fullPath)
		{
			SQLiteConnection.CreateFile(fullPath);
		}
		public string ServerVersion(IDbConnection connection)
		{
			throw new NotImplementedException();
		}
		public List<KeyValuePair<string, string>> GetDatabaseInfo(IDbConnection connection)
		{
			throw new NotImplementedException();
		}
		public IDatabaseUpgrade DatabaseUpgrade { get { return new SqLiteDatabaseUpgrade(); } }


		public IEnumerable<string> GetColumnNames(string tableName, IDbConnection connection)
		{
			List<string> retVal = new List<string>();
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "PRAGMA table_info(" + tableName + ")";
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						retVal.Add(reader.GetString(1));
					}
				}
			}
			return retVal;
		}

		public IEnumerable<string> GetAllTables(IDbConnection connection)
		{
			List<string> tables = new List<string>();
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "SELECT * FROM sqlite_master where type = 'table'";
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						tables.Add(reader.GetString(1));
					}
				}
			}
			return tables;
		}

		public bool TableExists(IDbConnection connection, string tableName)
		{
			bool exists;
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "PRAGMA table_info(" + tableName + ")";
				using (var reader = command.ExecuteReader())
				{
					exists = reader.Read();
				}
			}
			return exists;
		}


		public void DeleteTable(string tableName, IDbConnection connection)
		{
			try
			{
				using (var command = connection.CreateCommand())
				{
					command.CommandText = "DROP TABLE " + tableName;
					command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)//it is possible that table is dead hence this will exception out when performing operation on it..
			{
				NuLogger.Error("Error while Deleting Table: " + tableName, ex);
			}
		}

		public void CreateTablePrimaryId(string tableName, IDbConnection connection, IEnumerable<string> nameAndTypes, string primaryKey = null)
		{
			if (primaryKey != null)
			{
				nameAndTypes = nameAndTypes.Concat(new[] { "CONSTRAINT " + tableName + "_pk PRIMARY KEY (" + primaryKey + ")" });
			}
			var allColumns = string.Join(",", nameAndTypes);
			try
			{
				using (var command = connection.CreateCommand())
				{
					command.CommandText = "CREATE TABLE " + tableName + "(" + allColumns + ")";
					command.ExecuteNonQuery();
				}
			}
			catch (System.Exception ex)//table seems to be existing already ..hence be graceful..
			{
				NuLogger.Error("Error while Creating table: " + tableName, ex);
			}
		}

		public void DeleteAllForeignKeys(string tableName, IDbConnection connection, Action<string, Exception> errorAction)
		{
			DatabaseHelper.DropPrimaryKeyAndForeignKeys(tableName, connection as DbConnection, DatabaseHelper.DropCommand.ForeignKeys, errorAction);
		}

		public string GetAutoIncrement()
		{
			return "autoincrement";//In SqLite this needs to be lower case, do not edit to upper case
		}
		public string GetLatRowId()
		{
			return "LAST_INSERT_ROWID()";
		}

		public void FlushDatabase(IDbConnection connection)
		{
			using (var command = connection.CreateCommand())
			{
				command.CommandText = "VACUUM";
				command.ExecuteNonQuery();
			}
		}


		public ITableInsertQuery NewInsertQuery(IDbConnection connection, string tableName)
		{
			return new TableInsertQuery(connection, tableName);
		}
		public ITableInsertQuery NewInsertQuery(IDbConnection connection, string tableName, string columnName, object value)
		{
			return new TableInsertQuery(connection, tableName, columnName, value);
		}
		public IWhereClause NewWhereClause()
		{
			return new WhereClause();
		}
		public IAndCondition NewAndCondition(IBasicCondition left, IBasicCondition right)
		{
			return new AndCondition(left, right);
		}

		public IOrCondition NewOrCondition(IBasicCondition left, IBasicCondition right)
		{
			return new OrCondition(left, right);
		}

		public IInCondition NewInCondition(string columnName, IEnumerable<object> values)
		{
			return new InCondition(columnName, values);
		}

		public IEqualCondition NewEqualCondition(string columnName, object value)
		{
			return new EqualCondition(columnName, value);
		}

		public INotEqualCondition NewNotEqualCondition(string columnName, object value)
		{
			return new NotEqualCondition(columnName, value);
		}

		public ISelectTableQuery NewSelectQuery(string tableName, IEnumerable<string> columnNames)
		{
			return new SelectTableQuery(tableName, columnNames);
		}
		public ISelectTableQuery NewSelectQuery(string tableName)
		{
			return new SelectTableQuery(tableName);
		}
	}
}
