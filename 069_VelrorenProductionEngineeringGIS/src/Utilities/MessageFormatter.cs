using System;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    internal static class MessageFormatter
    {
        /// <summary>
        /// Adds a full stop (period) at the end of the message if it doesn't already end with one.
        /// Also trims trailing whitespace before checking.
        /// </summary>
        /// <param name="originalMessage">The original message string.</param>
        /// <returns>The message with a full stop at the end.</returns>
        public static string AddFullStop(string originalMessage)
        {
            string returnString = originalMessage.TrimEnd(' ');
            if (!returnString.EndsWith("."))
            {
                returnString += ".";
            }
            return returnString;
        }
    }
}
