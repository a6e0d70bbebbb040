namespace Velroren.Production.Engineering.CommonInterfaces
{
    /// <summary>
    /// Converts a database file of an older format to the format of the registered
    /// <see cref="IDatabaseService"/>.
    /// </summary>
    public interface IDatabaseConverter
    {
        /// <summary>
        /// Returns <paramref name="file"/> when the database service opens it as it is; else
        /// converts it, in place when <paramref name="inPlace"/>, or into a new file, and returns
        /// the converted file.
        /// </summary>
        string ConvertDatabaseIfNeeded(string file, string password = "", bool inPlace = true);
    }
}
