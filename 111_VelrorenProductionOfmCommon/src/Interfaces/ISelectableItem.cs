/*
 * A change-notifying item with a display name, a nullable IsSelected for a third state, a picked
 * flag and its model.
 */
using System.ComponentModel;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface ISelectableItem : INotifyPropertyChanged
    {
        string DisplayName { get; }
        bool? IsSelected { get; set; }
        object GetModel();
        bool IsPicked { get; set; }
    }
}
