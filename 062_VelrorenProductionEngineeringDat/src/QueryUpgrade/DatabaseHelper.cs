/*
 * Rewrites the schema of an existing SQLite table by editing the text of its stored CREATE
 * statement line by line and then rebuilding the table. GetTableQuery fetches that statement, and
 * GetTableQueryLines splits it on CRLF for most callers. Each rewrite method removes or replaces
 * lines, renames the table in the first line to a "tempTable_" copy, and runs one batch that
 * creates the copy, copies the rows, drops the original and renames the copy back. Errors go to
 * the caller's errorAction callback; the final batch does not throw to the caller. The editing
 * assumes one column or constraint per CRLF-separated line of the stored statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade
{
    public static class DatabaseHelper
    {
        /// <summary>
        /// None makes DropPrimaryKeyAndForeignKeys return at once; ForeignKeys and
        /// ForeignAndPrimaryKeys make it strip every line containing FOREIGN KEY.
        /// </summary>
        public enum DropCommand
        {
            None,
            ForeignKeys,
            PrimaryKey,
            ForeignAndPrimaryKeys
        }

        /// <summary>
        /// Selects how DropColumnOrForeignKey matches lines: by column definition or foreign key on
        /// that column, or by plain substring.
        /// </summary>
        public enum DropForeignKeyOrColumnCommand
        {
            DropColumn = 0,
            DropForeignKey = 1
        }

        /// <summary>
        /// Scans the provider's "Tables" schema rows by position, comparing column 2 to tableName
        /// with exact, case-sensitive equality and returning column 6 of the first match. An empty
        /// string means either no row matched or GetSchema threw; only the throwing case calls
        /// errorAction here.
        /// </summary>
        public static string GetTableQuery(string tableName, DbConnection connection, Action<string, Exception> errorAction)
        {
            try
            {
                var schema = connection.GetSchema("Tables");
                foreach (DataRow row in schema.Rows)
                {
                    if (row[2].ToString() == tableName)
                    {
                        return row[6].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                errorAction(@"Error While Getting Schema Of Table.", e);
                return string.Empty;
            }

            return string.Empty;
        }

        public static IEnumerable<string> GetColumnNames(string tableName, IDbConnection connection)
        {
            var result = new List<string>();
            using (IDbCommand cmd = connection.CreateCommand())
            {
                // Single quotes are doubled so the name stays inside the SQL string literal; a
                // null tableName yields table_info('').
                cmd.CommandText = "pragma table_info('" + tableName?.Replace("'", "''") + "')";
                using (IDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Index 1 of each table_info row is the column name, so the list follows
                        // the table's declared column order.
                        result.Add(rdr.GetString(1));
                    }
                }
            }

            return result;
        }

        public static void DropPrimaryKeyAndForeignKeys(string tableName, DbConnection connection, DropCommand dropCommand, Action<string, Exception> errorAction)
        {
            // None returns before the schema is read. An empty statement is reported through
            // errorAction with a SQLiteException and nothing further is done.
            if (dropCommand == DropCommand.None) return;
            var tableQueryOfTable = GetTableQuery(tableName, connection, errorAction);
            if (string.IsNullOrEmpty(tableQueryOfTable))
            {
                var message = @"Unable To Get Table Query Of Table : " + tableName;
                errorAction(message, new System.Data.SQLite.SQLiteException(message));
                return;
            }
            var queryTokens = tableQueryOfTable.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var tableQueryTokenCount = queryTokens.Count;
            if (dropCommand == DropCommand.ForeignAndPrimaryKeys || dropCommand == DropCommand.ForeignKeys)
            {
                var newTokens = new List<string>();
                var lastElement = queryTokens.Last();
                var isLastElementForeignKey = false;
                foreach (var token in queryTokens)
                {
                    // Lines are uppercased before the test, so "foreign key" in any case is
                    // removed, while all other lines are kept in their order.
                    if (token.ToUpper().Contains(ForeignKey))
                    {
                        // The final line of the statement carries the closing parenthesis, so
                        // dropping it means that parenthesis has to be restored below.
                        if (token.Equals(lastElement))
                        {
                            isLastElementForeignKey = true;
                        }
                    }
                    else
                    {
                        newTokens.Add(token);
                    }
                }

                if (isLastElementForeignKey)
                {
                    // Appends ")" on a new line to the last kept line, in place of the one lost
                    // with the removed final line.
                    newTokens[newTokens.Count - 1] = newTokens[newTokens.Count - 1] + "\r\n)";
                }
                queryTokens = newTokens;
            }

            // An unchanged line count means no line was removed, so there is nothing to rebuild.
            // This is also where DropCommand.PrimaryKey ends, because no filtering ran for it.
            if (queryTokens.Count == tableQueryTokenCount)
            {
                //Nothing To Change So : Nothing to upgrade.
                return;
            }

            // The column names are read from the original table before it is dropped. The INSERT
            // below has no column list, which works because only constraint lines were removed,
            // leaving the same columns in the same order.
            var columnsToKeep = GetColumnNames(tableName, connection);
            var newTableName = @"tempTable_" + tableName;
            // Replace swaps every occurrence of the table name in the first line, not only the
            // name token.
            queryTokens[0] = queryTokens[0].Replace(tableName, newTableName);

            var commandSb = new StringBuilder();
            commandSb.AppendLine(@"PRAGMA foreign_keys=off;");
            commandSb.AppendLine(@"BEGIN TRANSACTION;");
            var tableCreationQuery = String.Join("\r\n", queryTokens);
            tableCreationQuery += ";";
            commandSb.AppendLine(tableCreationQuery);
            var columns = String.Join(",", columnsToKeep.ToArray());
            commandSb.AppendLine(@"INSERT INTO " + newTableName + @" SELECT " + columns + @" FROM " + tableName + @";");
            commandSb.AppendLine(@"DROP TABLE " + tableName + @";");
            commandSb.AppendLine(@"ALTER TABLE " + newTableName + @" RENAME TO " + tableName + @";");
            commandSb.AppendLine(@"COMMIT;");
            commandSb.AppendLine(@"PRAGMA foreign_keys=on;");
            commandSb.AppendLine(@"PRAGMA foreign_key_check;");
            try
            {
                using (var queryCommand = connection.CreateCommand())
                {
                    queryCommand.CommandText = commandSb.ToString();
                    queryCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The whole batch text is placed in the message; the format string has no
                // placeholder for the error itself.
                errorAction(string.Format(@"Executing Query {0} . Error Occurred : ", commandSb), ex);
            }
        }

        /// <summary>
        /// Counts only FOREIGN KEY lines, from 1. For example, fkNumber 2 returns the second such
        /// line. Null is returned when there are fewer matches or fkNumber is below 1.
        /// </summary>
        public static string GetForeignKeyLineWithIndex(IEnumerable<string> tableQueryLines, int fkNumber)
        {
            int i = 1;
            foreach (var tokenValue in tableQueryLines)
            {
                if (tokenValue.ToUpper().Contains(ForeignKey))
                {
                    if (fkNumber == i++)
                    {
                        var returnValue = tokenValue;
                        return returnValue;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// After reporting an empty statement the method still returns the split result, which for
        /// an empty string is an empty array because empty entries are removed.
        /// </summary>
        public static IEnumerable<string> GetTableQueryLines(string tableName, DbConnection connection, Action<string, Exception> errorAction)
        {
            var tableQueryOfTable = GetTableQuery(tableName, connection, errorAction);
            if (string.IsNullOrEmpty(tableQueryOfTable))
            {
                var message = @"Unable To Get Table Query Of Table : " + tableName;
                errorAction(message, new System.Data.SQLite.SQLiteException(message));
            }
            return tableQueryOfTable.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static void DropColumnOrForeignKey(string tableName, DbConnection connection, string columnToDrop, DropForeignKeyOrColumnCommand dropCommand, Action<string, Exception> errorAction)
        {
            var queryTokens = GetTableQueryLines(tableName, connection, errorAction).ToList();
            var tableQueryTokenCount = queryTokens.Count;
            var remove = 0;
            // The loop reads the original list while removing from this copy, and remove counts
            // how many lines have been taken out so far.
            var tempArray = queryTokens.ToList();
            var removedLineIndex = 0;
            for (var index = 0; index < queryTokens.Count; index++)
            {
                var tokenValue = queryTokens[index];
                // In DropColumn mode a line goes when WhereDropColumn returns false, comparing
                // both sides uppercased. In DropForeignKey mode any line containing columnToDrop
                // as a case-sensitive substring goes.
                if (dropCommand == DropForeignKeyOrColumnCommand.DropColumn ? !WhereDropColumn(tokenValue.ToUpper(), columnToDrop.ToUpper()) : tokenValue.Contains(columnToDrop))
                {
                    removedLineIndex = index;
                    tempArray.RemoveAt(index - remove++);
                }
            }

            // removedLineIndex holds only the last removed index. If it was the final line, which
            // carries the closing parenthesis, that parenthesis is re-added on its own line below.
            var isLastLine = removedLineIndex == tableQueryTokenCount - 1;
            queryTokens = tempArray;
            // An unchanged count means no line matched, so the error is reported and no SQL is
            // run.
            if (queryTokens.Count == tableQueryTokenCount)
            {
                // error
                errorAction(@"Unable to Drop Column: " + columnToDrop + @" from Table: " + tableName, new System.Data.SQLite.SQLiteException());
                return;
            }
            // The dropped name is excluded case-insensitively so the SELECT lists only the
            // remaining columns, in table order, matching the new table's definition.
            var columnsToKeep = GetColumnNames(tableName, connection).Where(c => c.ToUpper() != columnToDrop.ToUpper());
            var newTableName = @"tempTable_" + tableName;
            queryTokens[0] = queryTokens[0].Replace(tableName, newTableName);

            var commandSb = new StringBuilder();
            commandSb.AppendLine(@"PRAGMA foreign_keys=off;");
            commandSb.AppendLine(@"BEGIN TRANSACTION;");
            // Every semicolon is removed and the text is trimmed, so the statement ends with
            // exactly the one terminator added next.
            var tableCreationQuery = string.Join("\r\n", queryTokens).Replace(";", "").Trim();
            commandSb.AppendLine(isLastLine ? tableCreationQuery + "\r\n);" : tableCreationQuery + @";");
            var columns = String.Join(",", columnsToKeep);
            commandSb.AppendLine(@"INSERT INTO " + newTableName + @" SELECT " + columns + @" FROM " + tableName + @";");
            commandSb.AppendLine(@"DROP TABLE " + tableName + @";");
            commandSb.AppendLine(@"ALTER TABLE " + newTableName + @" RENAME TO " + tableName + @";");
            commandSb.AppendLine(@"COMMIT;");
            commandSb.AppendLine(@"PRAGMA foreign_keys=on;");
            commandSb.AppendLine(@"PRAGMA foreign_key_check;");
            var finalCommand = commandSb.ToString();
            try
            {
                using (var queryCommand = connection.CreateCommand())
                {
                    queryCommand.CommandText = finalCommand;
                    queryCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                errorAction(String.Format(@"Executing Query {0} . Error Occurred : ", commandSb), ex);
            }
        }

        /// <summary>
        /// Returns false, meaning drop this line, in two cases: the trimmed line starts with the
        /// column name plus a space, with or without a leading comma, or it is a FOREIGN KEY line
        /// on that column. For example, "FOREIGN KEY(PID) REFERENCES P(ID)" with PID strips to "PID
        /// REFERENCES PID", which starts with "PID ", so it is false.
        /// </summary>
        private static bool WhereDropColumn(string arg, string columnToDrop)
        {
            var tempString = arg.Trim();
            if (tempString.StartsWith(columnToDrop + @" ") || tempString.StartsWith(@"," + columnToDrop + @" "))
            {
                return false;
            }

            if (tempString.StartsWith(ForeignKey))
            {
                if (tempString.Contains(columnToDrop ?? string.Empty))
                {
                    var columnName = tempString.Replace(ForeignKey, "").Replace(@",", "").Replace(@"(", "").Replace(@")", "").Replace(@";", "").Trim();
                    if (columnName.StartsWith(columnToDrop + @" "))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public static void AlterColumn(string tableName, DbConnection connection, string[] columnAlterCommand, Action<string, Exception> errorAction)
        {
            // Element 0 must be the column name. The first line whose trimmed text starts with it,
            // or with "," plus it, is the one replaced, so this is a prefix match.
            var alterCommand = columnAlterCommand[0].Trim();
            var queryTokens = GetTableQueryLines(tableName, connection, errorAction).ToList();
            bool isCommandValid = false;
            for (var index = 0; index < queryTokens.Count; index++)
            {
                var tokenValue = queryTokens[index].Trim();
                if (tokenValue.StartsWith(alterCommand ?? string.Empty) || tokenValue.StartsWith(@"," + alterCommand))
                {
                    // The line becomes all tokens joined by spaces with semicolons removed. For
                    // example, {"Age", "INTEGER", "NOT NULL,"} replaces "Age TEXT," with "Age
                    // INTEGER NOT NULL,". Any trailing comma must therefore come from the tokens.
                    queryTokens[index] = string.Join(" ", columnAlterCommand).Replace(";", "") ?? "";
                    isCommandValid = true;
                    break;
                }
            }
            if (!isCommandValid)
            {
                errorAction(string.Format(@"Command : {0} Is Invalid For Table {1}", string.Join(" ", columnAlterCommand), tableName), new System.Data.SQLite.SQLiteException());
                return;
            }
            // Only the definition text changes, so the column set and order match and the INSERT
            // needs no column list.
            var columnsToKeep = GetColumnNames(tableName, connection);
            var newTableName = @"tempTable_" + tableName;
            queryTokens[0] = queryTokens[0].Replace(tableName, newTableName);

            var commandSb = new StringBuilder();
            commandSb.AppendLine(@"PRAGMA foreign_keys=off;");
            commandSb.AppendLine(@"BEGIN TRANSACTION;");
            var tableCreationQuery = string.Join("\r\n", queryTokens).Replace(";", "").Trim();
            commandSb.AppendLine(tableCreationQuery + @";");
            var columns = String.Join(",", columnsToKeep);
            commandSb.AppendLine(@"INSERT INTO " + newTableName + @" SELECT " + columns + @" FROM " + tableName + @";");
            commandSb.AppendLine(@"DROP TABLE " + tableName + @";");
            commandSb.AppendLine(@"ALTER TABLE " + newTableName + @" RENAME TO " + tableName + @";");
            commandSb.AppendLine(@"COMMIT;");
            commandSb.AppendLine(@"PRAGMA foreign_keys=on;");
            commandSb.AppendLine(@"PRAGMA foreign_key_check;");
            var finalCommand = commandSb.ToString();
            try
            {
                using (var queryCommand = connection.CreateCommand())
                {
                    queryCommand.CommandText = finalCommand;
                    queryCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                errorAction(String.Format(@"Executing Query {0} . Error Occurred : ", commandSb), ex);
            }
        }

        public static void AddForeignKeys(string tableName, DbConnection connection, string[] foreignKeysCommands, Action<string, Exception> errorAction)
        {
            // These names decide which existing FOREIGN KEY lines are replaced by the new
            // commands.
            var newForeignKeyColumns = foreignKeysCommands.Select(GetColumnNameFromForeignKeyCommand).ToList();
            var queryTokens = GetTableQueryLines(tableName, connection, errorAction).ToList();
            var lastElement = queryTokens.Last();
            var lastIndexOfComma = lastElement.LastIndexOf(@",", StringComparison.Ordinal);
            // Cuts the final line at its last comma, discarding that comma and everything after
            // it.
            queryTokens[queryTokens.Count - 1] = lastElement.Substring(0, lastIndexOfComma);
            var keepColumns = new List<string>();
            foreach (var columnValue in queryTokens)
            {
                var columnName = GetColumnNameFromForeignKeyCommand(columnValue);
                // Lines with no FOREIGN KEY give an empty name and are always kept. A foreign key
                // on a column that a new command also covers is dropped, so the new definition
                // takes its place.
                if (string.IsNullOrEmpty(columnName) || !newForeignKeyColumns.Contains(columnName))
                {
                    keepColumns.Add(columnValue);
                }
            }
            // The new constraint commands are appended after all kept lines, in the order given.
            keepColumns.AddRange(foreignKeysCommands);
            queryTokens = keepColumns;
            var newLastLineIndex = queryTokens.Count - 1;
            queryTokens[newLastLineIndex] = queryTokens[newLastLineIndex] + "/n)";
            var columnsToKeep = GetColumnNames(tableName, connection);
            var newTableName = @"tempTable_" + tableName;
            queryTokens[0] = queryTokens[0].Replace(tableName, newTableName);

            var commandSb = new StringBuilder();
            commandSb.AppendLine(@"PRAGMA foreign_keys=off;");
            commandSb.AppendLine(@"BEGIN TRANSACTION;");
            var tableCreationQuery = string.Join("\r\n", queryTokens).Replace(";", "").Trim();
            commandSb.AppendLine(tableCreationQuery + @";");
            var columns = String.Join(",", columnsToKeep);
            // Here the INSERT names the target columns explicitly, taken from the original table.
            commandSb.AppendLine(@"INSERT INTO " + newTableName + @"(" + columns + @") SELECT " + columns + @" FROM " + tableName + @";");
            commandSb.AppendLine(@"DROP TABLE " + tableName + @";");
            commandSb.AppendLine(@"ALTER TABLE " + newTableName + @" RENAME TO " + tableName + @";");
            commandSb.AppendLine(@"COMMIT;");
            commandSb.AppendLine(@"PRAGMA foreign_keys=on;");
            commandSb.AppendLine(@"PRAGMA foreign_key_check;");
            var finalCommand = commandSb.ToString();
            try
            {
                using (var queryCommand = connection.CreateCommand())
                {
                    queryCommand.CommandText = finalCommand;
                    queryCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                errorAction(String.Format(@"Executing Query {0} . Error Occurred : ", commandSb), ex);
            }
        }

        /// <summary>
        /// The search ignores case and skips 11 characters, the length of "FOREIGN KEY". It returns
        /// the first space-separated word with parentheses, commas and semicolons stripped. For
        /// example, "FOREIGN KEY (PId) REFERENCES P(Id)" gives "PId". Text without FOREIGN KEY
        /// gives an empty string.
        /// </summary>
        private static string GetColumnNameFromForeignKeyCommand(string command)
        {
            var indexOfFk = command.IndexOf(ForeignKey, StringComparison.InvariantCultureIgnoreCase);
            if (indexOfFk >= 0)
            {
                command = command.Substring(indexOfFk + 11).Trim();
                var tokenValues = command.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var columnName = tokenValues[0].Replace(@"(", "").Replace(@")", "").Replace(",", "").Replace(";", "");
                return columnName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Upper-case marker: callers either uppercase the line first or compare ignoring case.
        /// </summary>
        private static string ForeignKey = @"FOREIGN KEY";
    }
}
