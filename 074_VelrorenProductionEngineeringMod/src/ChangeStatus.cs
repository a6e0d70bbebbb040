/*
 * Marks an item as untouched, added, deleted or updated.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public enum ChangeStatus
    {
        Untouched,
        Added,
        Deleted,
        Updated,
    }
}
