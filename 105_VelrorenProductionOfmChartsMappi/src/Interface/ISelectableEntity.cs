/*
 * Declares a selectable entity with a settable selection flag and read-only names.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Interface
{
    public interface ISelectableEntity
    {
        bool IsSelected { get; set; }
        string EntityName { get; }
        string CategoryValueName { get; }
    }
}
