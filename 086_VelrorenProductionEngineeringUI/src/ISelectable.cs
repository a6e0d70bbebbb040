/*
 * Exposes a read-write selection flag for items that can be selected.
 */
namespace Velroren.Production.Engineering.UI
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
