namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Provides the response of the Save API.
    /// </summary>
    public interface ISaveResponse {
        /// <summary>
        /// Gets the name of the study file.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets the study file size in bytes.
        /// </summary>
        double FileSize { get; }
    }
}
