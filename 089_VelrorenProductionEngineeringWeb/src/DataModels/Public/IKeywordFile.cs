namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Represents a pair containing the file name and string containing the keyword data.
    /// </summary>
    public interface IKeywordFile {
        /// <summary>
        /// Gets the file name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the body string.
        /// </summary>
        string Body { get; }

        /// <summary>
        /// Gets the type of body string (Default is application/octet-stream)
        /// </summary>
        string ContentType { get; }
    }
}
