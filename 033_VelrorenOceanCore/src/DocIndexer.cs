/*
 * Runs DocIndexer.exe from the application folder to add, delete or update an index for a
 * directory. The constructor checks that the executable exists, so a missing tool fails when the
 * object is built rather than on each call. Execute builds a switch plus a quoted directory
 * argument and starts the tool hidden through ExternalProcess, waiting up to twenty seconds. Any
 * exception from the launch is rethrown wrapped, with the arguments used in its message.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Velroren.Ocean.Core
{
    internal class DocIndexer
    {
        private string docIndexer;
        private readonly static TimeSpan WAIT_INTERVAL = TimeSpan.FromMilliseconds(20000);

        internal DocIndexer(string applicationFolder)
        {
            docIndexer = Path.Combine(applicationFolder, "DocIndexer.exe");
            if (!File.Exists(docIndexer))
            {
                throw new FileNotFoundException("DocIndexer tool is not found", docIndexer);
            }
        }

        internal void Execute(DocIndexerOperation operation, string directory)
        {
            var docIndexerStartArguments = new ProcessStartInfo(docIndexer);

            var arguments = string.Empty;
            // An operation not listed here leaves arguments empty, so the tool starts with no
            // arguments.
            switch (operation)
            {
                case DocIndexerOperation.Add:
                    arguments = "/add " + QuoteArgument(directory);
                    break;
                case DocIndexerOperation.Delete:
                    arguments = "/del " + QuoteArgument(directory);
                    break;
                case DocIndexerOperation.Update:
                    arguments = "/up " + QuoteArgument(directory);
                    break;
            }

            docIndexerStartArguments.Arguments = arguments;
            docIndexerStartArguments.WindowStyle = ProcessWindowStyle.Hidden;

            try
            {
                ExternalProcess.Invoke(docIndexerStartArguments, WAIT_INTERVAL);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Exception occured during running command " +
                    "DocIndexer.exe with arguments " + arguments, e);
            }
        }

        /// <summary>
        /// Strips embedded double quotes, then doubles any trailing backslashes so they cannot
        /// escape the closing quote. For example, C:\Docs\ becomes "C:\Docs\\", and null becomes
        /// "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var argument = (value ?? string.Empty).Replace("\"", string.Empty);
            var trailingBackslashes = argument.Length - argument.TrimEnd('\\').Length;
            argument += new string('\\', trailingBackslashes);
            return "\"" + argument + "\"";
        }
    }
}
