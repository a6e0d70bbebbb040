/*
 * Collects the parsed statements that touch one table and replays them on a database connection.
 * AddCommand classifies each token array by its leading keywords and stores one or more
 * QueryCommand entries, each keyed by a sequence number that the caller shares across all tables.
 * ALTER statements listing several constraints, foreign keys or columns are split into one entry
 * per comma-separated part. Upgrade is then called once per entry in sequence order and passes the
 * entry through every Handle method, each of which returns early unless the entry matches its
 * kind. Because all entries exist before the first Upgrade call, a CREATE can fold in this table's
 * later foreign keys and constraints.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade
{
    internal class DatabaseUpgrade
    {
        /// <summary>
        /// Maps the uppercased first token to a command kind. Statements starting with any other
        /// word become CommandType.None and are not stored.
        /// </summary>
        private static readonly Dictionary<string, CommandType> _commandTypeMap = new Dictionary<string, CommandType>
        {
            {"CREATE", CommandType.Create},
            {"UPDATE", CommandType.Update},
            {"INSERT", CommandType.Insert},
            {"ALTER", CommandType.Alter},
            {"DROP", CommandType.Drop},
            {"DELETE", CommandType.Delete}
        };

        /// <summary>
        /// ExecuteCommand reports failures here instead of throwing, so later statements still run.
        /// The same callback is handed to the DatabaseHelper calls.
        /// </summary>
        private readonly Action<string, Exception> _errorAction;

        internal string TableName { get; set; }
        /// <summary>
        /// Keyed by the shared sequence number from AddQueryCommand, so keys from different tables
        /// never collide and can be merged back into statement order.
        /// </summary>
        public Dictionary<int, QueryCommand> QueryCommands { get; } = new Dictionary<int, QueryCommand>();

        public DatabaseUpgrade(string tableName, Action<string, Exception> errorAction)
        {
            TableName = tableName;
            _errorAction = errorAction;
        }

        private void ExecuteCommand(string commandString, DbConnection connection, bool removeSemiColumn = true)
        {
            try
            {
                if (removeSemiColumn)
                {
                    // By default every semicolon in the text is removed, including one left inside
                    // the parentheses by HandleCreateCommand.
                    commandString = commandString.Replace(";", "");
                }
                using (var databaseCommand = connection.CreateCommand())
                {
                    databaseCommand.CommandText = commandString;
                    databaseCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Any exception is reported together with the text actually sent, and is not
                // rethrown.
                _errorAction.Invoke("Failed to execute command " + commandString, e);
            }
        }

        /// <summary>
        /// Becomes true once a CREATE for this table has run, or once the alter path has added its
        /// foreign keys. After that, HandleAddForeignKeysCommand does nothing.
        /// </summary>
        private bool ForeignKeysAddedInCreateCommand { get; set; }

        /// <summary>
        /// Every handler sees the entry, and each one acts only on its own kind. The call order
        /// puts foreign-key drops before CREATE and alter-column last.
        /// </summary>
        internal void UpgradeInternal(DbConnection connection, QueryCommand queryCommand)
        {
            HandleDropForeignKeys(queryCommand, connection);
            HandleCreateCommand(queryCommand, connection);
            HandleAddForeignKeysCommand(queryCommand, connection);
            HandleAddColumnCommand(queryCommand, connection);
            HandleUpdateOrInsertCommand(queryCommand, connection);
            HandleRemoveColumnCommand(queryCommand, connection);
            HandleDropTableCommand(queryCommand, connection);
            HandleDeleteRowCommand(queryCommand, connection);
            HandleAlterTableCommand(queryCommand, connection);
        }

        public void Upgrade(DbConnection connection, QueryCommand queryCommand)
        {
            UpgradeInternal(connection, queryCommand);
        }

        private void AddQueryCommand(ref int counter, QueryCommand queryCommand)
        {
            // The post-increment gives the entry the current number and moves the caller's counter
            // on. For example, 3 is used here and the next entry gets 4.
            QueryCommands.Add(counter++, queryCommand);
        }

        public void AddCommand(string[] tokens, ref int counter)
        {
            // Unknown first words yield None, and the statement is skipped without any report
            // here.
            var commandType = GetCommandType(tokens);
            switch (commandType)
            {
                case CommandType.None:
                    break;
                case CommandType.Create:
                case CommandType.Update:
                case CommandType.Insert:
                case CommandType.Delete:
                case CommandType.Drop:
                    AddQueryCommand(ref counter, new QueryCommand(commandType, tokens));
                    break;
                case CommandType.Alter:
                    var alterType = GetAddDropTypeFromQuery(tokens);
                    if (alterType == AddDropType.AddConstraint ||
                        alterType == AddDropType.DropConstraint)
                    {
                        // Skipping ALTER, TABLE, the name and ADD keeps the CONSTRAINT keyword.
                        // "ALTER TABLE T ADD CONSTRAINT pk PRIMARY KEY (Id)" stores "CONSTRAINT pk
                        // PRIMARY KEY (Id)", and each comma starts a new entry.
                        var t = string.Join(" ", tokens.Skip(4));
                        var constraints = t.Split(new[]{(@",")}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var constraint in constraints)
                        {
                            var q = new QueryCommand(commandType, constraint, alterType);
                            AddQueryCommand(ref counter, q);
                        }
                    }
                    else if (alterType == AddDropType.DropForeignKey)
                    {
                        // For "ALTER TABLE T DROP CONSTRAINT fk1;" the sixth token "fk1;" becomes
                        // "fk1". Only that one name is taken.
                        var q = new QueryCommand(commandType, tokens[5].Trim().Replace(";", ""), alterType);
                        AddQueryCommand(ref counter, q);
                    }
                    else if (alterType == AddDropType.AddForeignKey)
                    {
                        // Same split as for constraints, so several FOREIGN KEY clauses separated
                        // by commas become separate entries.
                        var t = string.Join(" ", tokens.Skip(4));
                        var foreignKeys = t.Split(new[]{(@",")}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var foreignKey in foreignKeys)
                        {
                            var q = new QueryCommand(commandType, foreignKey, alterType);
                            AddQueryCommand(ref counter, q);
                        }
                    }
                    else if (alterType == AddDropType.AddColumn || alterType == AddDropType.DropColumn)
                    {
                        // "ALTER TABLE T ADD A INT, B TEXT" yields the parts "A INT" and " B
                        // TEXT".
                        var t = string.Join(" ", tokens.Skip(4));
                        var columns = t.Split(new[] { (@",") }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var column in columns)
                        {
                            if (alterType == AddDropType.AddColumn)
                            {
                                var q = new QueryCommand(commandType, column, alterType);
                                AddQueryCommand(ref counter, q);
                            }
                            else
                            {
                                // Only the last word of each dropped part is kept as the column
                                // name, so "COLUMN A;" gives "A".
                                var c = column.Replace(";", "").Split(new[] { (@" ") }, StringSplitOptions.RemoveEmptyEntries);
                                var cx = c.Last();
                                var q = new QueryCommand(commandType, cx, alterType);
                                AddQueryCommand(ref counter, q);
                            }
                        }
                    }
                    else if (alterType == AddDropType.AlterColumn)
                    {
                        // Skipping five tokens leaves the column name and its new definition.
                        // "ALTER TABLE T ALTER COLUMN A TEXT" keeps "A" and "TEXT" as tokens.
                        var u = tokens.Skip(5);
                        AddQueryCommand(ref counter, new QueryCommand(commandType, u) { TypeOfAddDrop = alterType });
                    }
                    else
                    {
                        // ALTER statements with no recognised shape, including those under five
                        // tokens, are stored whole.
                        AddQueryCommand(ref counter, new QueryCommand(commandType, tokens));
                    }
                    break;
                default:
                    // Reached only for CommandType values this switch does not list.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static CommandType GetCommandType(string[] tokens)
        {
            // Matching uses the uppercased first token, so "create" and "CREATE" are treated
            // alike.
            if (_commandTypeMap.ContainsKey(tokens[0].ToUpper()))
            {
                return _commandTypeMap[tokens[0].ToUpper()];
            }
            return CommandType.None;
        }

        private static AddDropType GetAddDropTypeFromQuery(string[] tokens)
        {
            // Anything under five tokens returns None, which also guards the tokens[3] and
            // tokens[4] reads below.
            if (tokens.Length < 5)
            {
                return AddDropType.None;
            }

            if (tokens[0].ToUpper() != "ALTER")
            {
                return AddDropType.None;
            }

            if (tokens[1].ToUpper() != "TABLE")
            {
                return AddDropType.None;
            }

            // ALTER COLUMN is tested first, before the CONSTRAINT and ADD/DROP checks.
            if (tokens[3].ToUpper() == "ALTER" && tokens[4].ToUpper() == "COLUMN")
            {
                return AddDropType.AlterColumn;
            }

            if (tokens[4].ToUpper() == "CONSTRAINT")
            {
                if (tokens[3].ToUpper() == "ADD")
                {
                    // A token containing FOREIGN anywhere in the statement, in any case, turns the
                    // constraint into a foreign key.
                    if (!tokens.Any(s => s.ToUpper().Contains("FOREIGN")))
                    {
                        return AddDropType.AddConstraint;
                    }
                    else
                    {
                        return AddDropType.AddForeignKey;
                    }
                }
                // Every dropped constraint is classified as a foreign key drop.
                if (tokens[3].ToUpper() == "DROP")
                {
                    return AddDropType.DropForeignKey;
                }
            }

            // ADD or DROP without CONSTRAINT as the fifth token is taken as a column change.
            if (tokens[3].ToUpper() == "ADD")
            {
                return AddDropType.AddColumn;
            }

            if (tokens[3].ToUpper() == "DROP")
            {
                return AddDropType.DropColumn;
            }

            return AddDropType.None;
        }

        private void HandleCreateCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (queryCommand.TypeOfCommand != CommandType.Create)
            {
                return;
            }
            var commandText = string.Join(" ", queryCommand.CommandTokens);
            // The last ")" closes the column list. Removing it lets constraints and foreign keys
            // be appended inside the list before a new ")" is added.
            var indexRightBrace = commandText.LastIndexOf(")", StringComparison.CurrentCultureIgnoreCase);
            commandText = commandText.Remove(indexRightBrace, 1);
            commandText = AddPrimaryKeyIfRequired(queryCommand, commandText);
            // This includes foreign keys that come after the CREATE in the script, since every
            // entry for this table was added before the first Upgrade call.
            var fks = GetAddDropCommands(AddDropType.AddForeignKey);
            foreach (var foreignKey in fks)
            {
                // With "CREATE TABLE T (Id INT);" and one foreign key this builds "CREATE TABLE T
                // (Id INT;, CONSTRAINT fk ... )". ExecuteCommand then strips the ";".
                commandText = commandText + ", " + foreignKey.Command + " ";
            }

            // Set even when no foreign keys were appended, so later foreign-key ALTER entries for
            // this table add nothing.
            ForeignKeysAddedInCreateCommand = true;
            commandText += ")";
            ExecuteCommand(commandText, connection);
        }

        private void HandleAddForeignKeysCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (queryCommand.TypeOfAddDrop != AddDropType.AddForeignKey)
            {
                return;
            }

            // If a CREATE already ran, the keys were folded into it.
            if (ForeignKeysAddedInCreateCommand) 
            {
                return;
            }

            if (queryCommand.TypeOfCommand != CommandType.Alter)
            {
                return;
            }

            // All of this table's foreign keys go in one helper call on the first such entry. The
            // flag set below makes the remaining entries do nothing.
            var fks = GetAddDropCommands(AddDropType.AddForeignKey).Select(c => c.Command);
            DatabaseHelper.AddForeignKeys(TableName, connection, fks.ToArray(), _errorAction);
            ForeignKeysAddedInCreateCommand = true;
        }

        private string AddPrimaryKeyIfRequired(QueryCommand queryCommand, string commandText)
        {
            var primaryKeys = GetAddDropCommands(AddDropType.AddConstraint);

            // Checked on the uppercased text, so any "primary" in the CREATE, such as an inline
            // PRIMARY KEY, suppresses every AddConstraint entry.
            if (!commandText.ToUpper().Contains("PRIMARY"))
            {
                foreach (var primaryKey in primaryKeys)
                {
                    commandText = commandText + ", " + primaryKey.Command + " ";
                }
            }
            return commandText;
        }

        private void HandleDropTableCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (queryCommand.TypeOfCommand != CommandType.Drop)
            {
                return;
            }

            var commandText = string.Join(" ", queryCommand.CommandTokens);
            // "DROP TABLE T;" becomes "DROP TABLE T".
            commandText = commandText.Replace(TableName + ";", TableName);
            ExecuteCommand(commandText, connection);
        }

        private void HandleDeleteRowCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (queryCommand.TypeOfCommand != CommandType.Delete)
            {
                return;
            }

            var commandText = string.Join(" ", queryCommand.CommandTokens);
            ExecuteCommand(commandText, connection);
        }

        private void HandleAddColumnCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (!queryCommand.IsAddColumnCommand)
            {
                return;
            }

            // Builds one ALTER statement per stored column part, for example "ALTER TABLE T ADD A
            // INT ".
            var commandText = @"ALTER TABLE " + TableName + " ADD " +
                              queryCommand.Command + " ";
            ExecuteCommand(commandText, connection);
        }

        private void HandleUpdateOrInsertCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (!queryCommand.IsUpdateOrInsertCommand)
            {
                return;
            }

            var commandText = string.Join(" ", queryCommand.CommandTokens);
            var removeSemiColumn = true;
            if (queryCommand.TypeOfCommand == CommandType.Insert)
            {
                // Checks only the kind of each entry, across all of this table's entries, and not
                // the statement itself.
                var hasForeignKeys = QueryCommands.Values.Any(q => q.TypeOfAddDrop == AddDropType.AddForeignKey);
                if (hasForeignKeys)
                {
                    commandText = "PRAGMA foreign_keys=off; " + commandText + " PRAGMA foreign_keys=on;";
                    removeSemiColumn = false;
                }
            }
            ExecuteCommand(commandText, connection, removeSemiColumn);
        }

        private void HandleRemoveColumnCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (!queryCommand.IsRemoveColumnCommand)
            {
                return;
            }

            // Passes the column name stored by AddCommand to DatabaseHelper with the DropColumn
            // selector. Failures go to the same callback.
            DatabaseHelper.DropColumnOrForeignKey(TableName, connection, queryCommand.Command,
                DatabaseHelper.DropForeignKeyOrColumnCommand.DropColumn, _errorAction);
        }

        private void HandleDropForeignKeys(QueryCommand queryCommand, DbConnection connection)
        {
            if (!queryCommand.IsRemoveForeignKeyCommand)
            {
                return;
            }

            // Passes the constraint name stored by AddCommand to DatabaseHelper with the
            // DropForeignKey selector.
            DatabaseHelper.DropColumnOrForeignKey(TableName, connection, queryCommand.Command,
                DatabaseHelper.DropForeignKeyOrColumnCommand.DropForeignKey, _errorAction);
        }

        private void HandleAlterTableCommand(QueryCommand queryCommand, DbConnection connection)
        {
            if (!queryCommand.IsAlterColumnCommand)
            {
                return;
            }
            // The column name and definition tokens kept by AddCommand are handed over as an
            // array.
            DatabaseHelper.AlterColumn(TableName, connection, queryCommand.CommandTokens.ToArray(), _errorAction);
        }

        private IEnumerable<QueryCommand> GetAddDropCommands(AddDropType addDropType)
        {
            // Limited to this table's ALTER entries of the given kind, so CREATE and the insert
            // check see only keys declared for this table.
            return QueryCommands.Values.Where(q => q.TypeOfCommand == CommandType.Alter && q.TypeOfAddDrop == addDropType);
        }
    }
}
