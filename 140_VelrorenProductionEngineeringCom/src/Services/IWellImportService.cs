namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The desktop's well import service; the shell removes it when it is disintegrated.
    /// </summary>
    public interface IWellImportService
    {
        /// <summary>Raised when an import of a well has finished, with the import's status.</summary>
        event System.EventHandler<Velroren.Production.Engineering.Model.StandardDomain.Export.WellImporter.Status> WellImportFinished;
    }
}
