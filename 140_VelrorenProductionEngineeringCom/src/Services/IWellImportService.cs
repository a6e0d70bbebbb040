namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The desktop's well import service; the shell removes it when it is disintegrated.
    /// </summary>
    public interface IWellImportService
    {
        /// <summary>Raised when an import of a well has finished, with the import's status.</summary>
        event System.EventHandler<Velroren.Production.Engineering.Model.StandardDomain.Export.WellImporter.Status> WellImportFinished;

        /// <summary>
        /// Opens the well file and checks its well against the open model, asking the user how to
        /// import fluids whose names are taken; the well given is the one the import replaces.
        /// </summary>
        IWellImportInitialValues Initialize(string importWellPath, Velroren.Production.Engineering.Model.StandardDomain.WellHead wellHeadToBeReplaced = null);

        /// <summary>
        /// Imports the checked well into the open model and returns the new well's id, or null when
        /// the import failed (the user is told why).
        /// </summary>
        Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId ImportWellSync(bool hasWellHeadViewOpen, IWellImportInitialValues values);
    }
}
