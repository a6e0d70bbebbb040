/*
 * Exposes a settable two-state selection flag for a view model.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface ISelectionViewModel
    {
        bool IsSelected { get; set; }
    }
}
