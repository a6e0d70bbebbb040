/*
 * Exports wells, all of them when the flag is set, returning IExportedWells.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface IExportModifiedWellsService
    {
        IExportedWells Export(bool exportAllWells);
    }
}
