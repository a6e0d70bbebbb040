/*
 * Signals a failed conversion to SQLite, carrying the name of the source database and one of two
 * preset user messages.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class DatabaseConvertToSqLiteException : Exception
    {
        public static string CannotOpenWorkspaceMessage =
            "The file is either corrupted or saved in an old version which is not supported. Try opening the file and re-saving it in a version between 2022.1 and 2026.1.\r\nIf the problem persists, contact VELROREN for support.";
        public static string CannotOpenCatalogMessage =
            "This catalog is saved in an old version which is not supported.\r\nTry importing it in a version between 2022.1 and 2026.1.";

        public DatabaseConvertToSqLiteException(string sqlCeDatabaseName, string msg) : base(msg)
        {
            ConvertingFrom = sqlCeDatabaseName;
        }

        public string ConvertingFrom { get; private set; }

        /// <summary>
        /// True only when the message contains the workspace text, so an exception built with the
        /// catalog text reports false.
        /// </summary>
        public bool IsSqlCeNotSupported => Message?.Contains(CannotOpenWorkspaceMessage) ?? false;
    }
}
