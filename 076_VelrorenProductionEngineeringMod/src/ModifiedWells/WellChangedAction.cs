/*
 * Lists the ways a well can change: updated, created or deleted.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.ModifiedWells
{
    public enum WellChangedAction
    {
        Updated = 0,
        Created = 1,
        Deleted = 2
    }
}
