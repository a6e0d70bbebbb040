/*
 * Groups an operation's messages into four string sequences by kind: errors, warnings, infos and
 * console output. The parameterless constructor starts each sequence as an empty list, while the
 * other constructor keeps whatever sequences it is given.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationMessages
    {
        public OperationMessages()
        {
            ErrorMessages = new List<string>();
            WarningMessages = new List<string>();
            InfoMessages = new List<string>();
            ConsoleMessages = new List<string>();
        }

        public OperationMessages(
            IEnumerable<string> errors,
            IEnumerable<string> warnings,
            IEnumerable<string> infos,
            IEnumerable<string> consoleMessgaes)
        {
            // The sequences are stored as passed and not copied, so a later change to a caller's
            // list shows up here, and a null argument leaves that property null.
            ErrorMessages = errors;
            WarningMessages = warnings;
            InfoMessages = infos;
            ConsoleMessages = consoleMessgaes;
        }

        public IEnumerable<string> ErrorMessages { get; private set; }

        public IEnumerable<string> WarningMessages { get; private set; }

        public IEnumerable<string> InfoMessages { get; private set; }
        public IEnumerable<string> ConsoleMessages { get; private set; }
    }
}
