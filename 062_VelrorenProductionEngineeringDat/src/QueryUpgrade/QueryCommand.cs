/*
 * Holds one parsed upgrade command, stored either as command text with an add/drop subtype or as a
 * list of tokens, depending on the constructor used. The Is* properties combine the command kind
 * with the subtype so callers can branch on a single flag.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade
{
    internal class QueryCommand 
    {
        public CommandType TypeOfCommand { get; }

        public string Command { get; set; }

        public AddDropType TypeOfAddDrop { get; set; }

        /// <summary>
        /// Never null; only the token constructor fills it.
        /// </summary>
        public List<string> CommandTokens { get; } = new List<string>();

        private bool IsAlterCommand => TypeOfCommand == CommandType.Alter;

        public bool IsAddColumnCommand => IsAlterCommand && TypeOfAddDrop == AddDropType.AddColumn;

        public bool IsRemoveColumnCommand => IsAlterCommand && TypeOfAddDrop == AddDropType.DropColumn;

        public bool IsAlterColumnCommand => IsAlterCommand && TypeOfAddDrop == AddDropType.AlterColumn;

        public bool IsRemoveForeignKeyCommand => IsAlterCommand && TypeOfAddDrop == AddDropType.DropForeignKey;

        /// <summary>
        /// Does not look at TypeOfAddDrop, unlike the column and foreign-key flags.
        /// </summary>
        public bool IsUpdateOrInsertCommand => TypeOfCommand == CommandType.Update || TypeOfCommand == CommandType.Insert;

        public QueryCommand(CommandType commandType, string command,
            AddDropType addDropType)
        {
            TypeOfCommand = commandType;
            Command = command;
            TypeOfAddDrop = addDropType;
        }

        /// <summary>
        /// Leaves Command null and TypeOfAddDrop at its enum default until it is set through the
        /// property.
        /// </summary>
        public QueryCommand(CommandType commandType, IEnumerable<string> commandTokens)
        {
            TypeOfCommand = commandType;
            CommandTokens.AddRange(commandTokens);
        }
    }
}
