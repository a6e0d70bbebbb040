/*
 * Marks whether a selection originates from cases or from branches.
 */
namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    internal enum SelectionSource
    {
        Cases,
        Branches,
    }
}
