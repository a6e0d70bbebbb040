/*
 * Keeps a FeatCompatibility table holding one row per version number with a message, and uses it
 * to refuse opening when a row with a higher version exists. InsertRow binds its values through
 * parameters added by the database service. CanOpen looks for any row above a given version and
 * returns that row's message. Delete removes the row for one version, and CreateTableCommand
 * supplies the DDL that creates the table with Version as its primary key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
	public static class FeatureCompatibleTable
	{
		private const string TableName = "FeatCompatibility";
		private const string VersionColumnName = "Version";
		private const string MessageColumnName = "Message";
		private const string DateColumnName = "SaveTime";
		private static string AllColumnNames => $"{VersionColumnName}, {MessageColumnName}, {DateColumnName}";

		public static void InsertRow(IFeatCompatibleCommandProvider provider, int version, string message)
		{
			IDbCommand cmd = provider.Command;
			Dictionary<string, object> rowDict = CreateRowDictionary(cmd, version, message);
			string columnsToAdd = string.Join(",", rowDict.Keys);
			string valuesToAdd = string.Join(",", rowDict.Values);
			// Column names are the parameter names returned by AddParameter, so they must match
			// the table's columns. Each value is "@" plus its parameter name, bound to the
			// parameters already attached to cmd. A second row for an existing version breaks the
			// primary key and, like any failure here, is only logged.
			cmd.CommandText = $"INSERT INTO FeatCompatibility ({columnsToAdd}) VALUES ({valuesToAdd})";
			try {
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex) {
				NuLogger.Error($"Populating Feature compatibility failed", ex);
			}
		}
		
		public static (bool, string) CanOpen(IFeatCompatibleCommandProvider provider, int version)
		{
			(bool, string) okTuple = (true, string.Empty);
			// Any stored version greater than the caller's blocks opening. With rows 3 and 5 and
			// version 4, row 5 is found and its message is returned with false. With version 5
			// nothing matches and (true, "") is returned. Only the first matching row is read.
			string sql = $"SELECT {AllColumnNames} FROM {TableName} WHERE {VersionColumnName} > {version}";
			IDbCommand cmd = provider.Command;
			cmd.CommandText = sql;
			using (IDataReader reader = cmd.ExecuteReader())
			{
				if (reader.Read())
				{
					var storedRow = new object[reader.FieldCount];
					reader.GetValues(storedRow);
					// Index 1 is Message, following the column order in AllColumnNames.
					var incompatibleMessage = Convert.ToString(storedRow[1]);
					return (false, incompatibleMessage);
				}
			}
			return okTuple;
		}

		public static void Delete(IFeatCompatibleCommandProvider provider, int version)
		{
			string cmd = $"DELETE FROM {TableName} WHERE {VersionColumnName} = {version}";
			provider.Command.CommandText = cmd;
			// Unlike InsertRow, failures here propagate to the caller.
			provider.Command.ExecuteNonQuery();
		}

		public static string CreateTableCommand => string.Join(" ", CreateTableCommands);

		private static IEnumerable<string> CreateTableCommands
		{
			get
			{
				yield return "Create TABLE";
				yield return TableName;
				yield return "(";
				yield return "[Version] [INT] NOT NULL";
				yield return ",";
				yield return "[Message] NVARCHAR(2000)";
				yield return ",";
				yield return "[SaveTime] DATETIME";
				yield return ",";
				yield return "PRIMARY KEY (Version)";
				yield return ")";
			}
		}

		private static string GetParameterizedName(IDbDataParameter parameter)
		{
			return "@" + parameter.ParameterName;
		}

		private static Dictionary<string, object> CreateRowDictionary(IDbCommand cmd, int version, string message)
		{
			IDatabaseService ds = ServiceDirectory.GetService<IDatabaseService>();
			DbParameter versionParam = ds.AddParameter(cmd, VersionColumnName, version);
			DbParameter messageParam = ds.AddParameter(cmd, MessageColumnName, message);
			DbParameter saveTimeParam = ds.AddParameter(cmd, DateColumnName, DateTime.UtcNow);
			var rowDict = new Dictionary<string, object>
			{
				{versionParam.ParameterName, GetParameterizedName(versionParam)},
				{messageParam.ParameterName, GetParameterizedName(messageParam)},
				{saveTimeParam.ParameterName, GetParameterizedName(saveTimeParam)}
			};

			return rowDict;
		}
	}
}
