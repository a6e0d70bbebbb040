using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.DatabaseManager
{
    /// <summary>
    /// Brings a database file to the format of the database service. Files of the old SQL Server
    /// Compact format are no longer converted: they fail with
    /// <see cref="DatabaseConvertToSqLiteException"/> and its CannotOpenWorkspaceMessage, which the
    /// callers tell apart by <see cref="DatabaseConvertToSqLiteException.IsSqlCeNotSupported"/>.
    /// </summary>
    public class DatabaseConverter : IDatabaseConverter
    {
        private readonly IDatabaseService _databaseService;

        /// <param name="databaseService">The service whose format is the target; null for the one in the ServiceDirectory.</param>
        public DatabaseConverter(IDatabaseService databaseService)
        {
            _databaseService = databaseService;
        }

        private IDatabaseService DatabaseService => _databaseService ?? ServiceDirectory.GetService<IDatabaseService>();

        public string ConvertDatabaseIfNeeded(string file, string password = "", bool inPlace = true)
        {
            ConvertToSqLite(file, password);
            return file;
        }

        /// <summary>
        /// Converts <paramref name="file"/> in place; true when it is a SQLite database afterwards.
        /// </summary>
        public bool ConvertToSqLite(string file, string password)
        {
            if (DatabaseService.IsDatabaseFileSupported(file))
            {
                return true;
            }

            throw new DatabaseConvertToSqLiteException(file, DatabaseConvertToSqLiteException.CannotOpenWorkspaceMessage);
        }
    }
}
