/*
 * Rewrites a database connection string when the registered database service reports SQLite,
 * converting the referenced database file first if the service cannot open it as is. The
 * constructor does all the work. It splits the string on semicolons and finds the first data
 * source part. It converts that file when needed and puts back a data source clause with foreign
 * keys turned on. Dispose deletes the converted file only when a conversion happened in this
 * instance.
 */
using System;
using System.IO;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class ConnectionStringModifier : IDisposable
    {
        private readonly string _password;
        public string ConnectionString { get; private set; }
        public string ConvertedDatabaseFile { get; set; }
        private bool FileConverted { get; set; }

        public ConnectionStringModifier(string connectionString, string password)
        {
            _password = password;
            var dbService = ServiceDirectory.GetService<IDatabaseService>();
            if (dbService.IsSqLiteDatabase)
                ConnectionString = FixConnectionString(connectionString);
            else
                ConnectionString = connectionString;
        }

        private string FixConnectionString(string connectionFormatString)
        {
            // Only the first part whose upper-cased text contains DATA SOURCE is rewritten; a
            // string without such a part is rejoined unchanged.
            var parts = connectionFormatString.Split(';');
            var isSqlCe = false;
            for (var i = 0; i < parts.Length; i++)
            {
                if (!parts[i].ToUpper().Contains("DATA SOURCE"))
                    continue;

                var pos = parts[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase);
                // The file name is everything after the first equals sign, trimmed; e.g. "Data
                // Source= C:\m.db " yields "C:\m.db".
                var origFile = parts[i].Substring(pos + 1).Trim();

                isSqlCe = NeedToConvertToSqLite(origFile);

                ConvertedDatabaseFile = ConvertDatabaseIfNeeded(origFile);
                // add options
                parts[i] = $"data source = {ConvertedDatabaseFile} ; foreign keys=true";
                break;
            }

            connectionFormatString = string.Join(";", parts);

            return connectionFormatString;
        }

        private bool NeedToConvertToSqLite(string origFile)
        {
            var dbService = ServiceDirectory.GetService<IDatabaseService>();
            return !dbService.IsDatabaseFileSupported(origFile);
        }

        private string ConvertDatabaseIfNeeded(string origFile)
        {
            if (!NeedToConvertToSqLite(origFile))
                return origFile;

            var dbConverter = ServiceDirectory.GetService<IDatabaseConverter>();
            origFile = dbConverter.ConvertDatabaseIfNeeded(origFile, _password, false);
            // Marks the converted file as belonging to this instance, which is the first condition
            // Dispose checks before deleting it.
            FileConverted = true;
            return origFile;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (!FileConverted)
                return;

            if (string.IsNullOrEmpty(ConvertedDatabaseFile))
                return;

            if (File.Exists(ConvertedDatabaseFile))
                File.Delete(ConvertedDatabaseFile);
        }

        #endregion
    }
}
