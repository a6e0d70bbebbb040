namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using TypeSystem;

    /// <summary>
    /// Name and size in bytes of an exported well head file.
    /// </summary>
    public interface IWellHeadExportResponse {
        string FileName { get; }
        double FileSize { get; }
    }
}
