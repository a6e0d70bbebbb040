/*
 * Applies a list of upgrade SQL statements to a connection in their given order, while letting
 * each table see all of its own statements in advance. Each string is split on spaces and its
 * table name is found from the leading keywords. It is then handed to one DatabaseUpgrade per
 * table, with a single counter that numbers entries across all tables. The entries are merged back
 * by that number and run one by one through their table's object. Failures outside the
 * per-statement catch are reported and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SQLite;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade
{
    public class SqLiteDatabaseUpgrade : IDatabaseUpgrade
    {
        public void Upgrade(DbConnection connection, IEnumerable<string> upgradeQueries, Action<string, Exception> errorAction)
        {
            try
            {
                var commandMap = GroupByTable((upgradeQueries).ToArray(), errorAction);
                var sortedQueryCommands = GetSortedQueryCommands(commandMap);

                foreach (var cmd in sortedQueryCommands)
                {
                    cmd.Item1.Upgrade(connection, cmd.Item2);
                }
            }
            catch (Exception exception)
            {
                errorAction.Invoke("Failed to upgrade due to ", exception);
                // The failure is reported first, then rethrown so the caller still sees it.
                throw exception;
            }
        }

        public bool SupportsUpgrade => true;

        private IEnumerable<Tuple<DatabaseUpgrade, QueryCommand>> GetSortedQueryCommands(Dictionary<string, DatabaseUpgrade> commandMap)
        {
            // Keys are the shared sequence numbers, so sorting restores script order across
            // tables. Entries 0 and 2 from one table and 1 from another run as 0, 1, 2.
            var result = new SortedDictionary<int, Tuple<DatabaseUpgrade, QueryCommand>>();
            foreach (var tab in commandMap.Values)
            {
                foreach (var cmd in tab.QueryCommands)
                {
                    result.Add(cmd.Key, new Tuple<DatabaseUpgrade, QueryCommand>(tab, cmd.Value));
                }
            }
            return result.Values;
        }

        private Dictionary<string, DatabaseUpgrade> GroupByTable(
            string[] commandStrings, Action<string, Exception> errorAction)
        {
            var commandTokens = QueryStringsToTokens(commandStrings);
            var commandMap = new Dictionary<string, DatabaseUpgrade>();
            // One counter serves all tables. AddCommand advances it by ref, once per stored entry.
            var counter = 0;

            foreach (var tokens in commandTokens)
            {
                var databaseUpgrade = TableNameFromTokens(tokens, errorAction);
                // Keys use the default case-sensitive comparison, so the exact spelling of the
                // name decides the group.
                if (!commandMap.ContainsKey(databaseUpgrade))
                {
                    commandMap[databaseUpgrade] = new DatabaseUpgrade(databaseUpgrade, errorAction);
                }
                commandMap[databaseUpgrade].AddCommand(tokens, ref counter);
            }
            return commandMap;
        }

        private static List<string[]> QueryStringsToTokens(string[] commandStrings)
        {
            var commandTokens = new List<string[]>();
            foreach (var commandString in commandStrings)
            {
                commandTokens.Add(SplitCommandString(commandString));
            }
            return commandTokens;
        }

        private static string[] SplitCommandString(string commandString)
        {
            // Only spaces separate tokens, and repeated spaces produce no empty tokens.
            return commandString.Split(new[] { (" ") }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static List<string> _possibleFirstTokens = new List<string>
        {
            "UPDATE", "INSERT", "ALTER", "CREATE", "DELETE", "DROP"
        };

        private static List<string> _possibleSecondTokens = new List<string>
        {
            "TABLE", "INTO", "IF", "FROM"
        };

        private static string TableNameFromTokens(string[] tokens, Action<string, Exception> errorAction)
        {
            if (!_possibleFirstTokens.Contains(tokens[0].ToUpper()))
            {
                // An unrecognised first word is reported, but the statement is still grouped.
                // AddCommand later ignores it as CommandType.None.
                errorAction("Unable to determine command from tokens: " + string.Join(" ", tokens), new SQLiteException());
            }

            // A statement of a single token fails here with an index error, which Upgrade reports
            // and rethrows.
            var secondToken = tokens[1].ToUpper();
            if (_possibleSecondTokens.Contains(secondToken))
            {
                if (secondToken == "IF")
                {
                    var ifExists = tokens[2];
                    var index = ifExists.IndexOf(";");
                    // The name is the text before the first semicolon, so "Parts;" gives "Parts".
                    // Without a semicolon, Substring throws.
                    return ifExists.Substring(0, index).Trim();
                }
                // "INSERT INTO Parts ..." and "DELETE FROM Parts" both give "Parts".
                return tokens[2];
            }
            // "UPDATE Parts SET ..." gives "Parts".
            return tokens[1];
        }
    }
}
