/*
 * Tracks a general selected flag and a separate current-selection flag.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
        bool IsCurrentSelected { get; set; }
    }
}
