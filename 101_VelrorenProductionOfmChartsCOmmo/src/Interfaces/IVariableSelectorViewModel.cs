/*
 * Holds the available and chosen variables as observable collections, commands to add or remove
 * them, and a method that clears the chosen set. AddVariableToSelectedItems can be replaced, but
 * the add-or-remove command cannot.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IVariableSelectorViewModel
    {
        ObservableCollection<ISelectableItem> Variables { get; set; }
        ObservableCollection<ISelectableItem> SelectedVariables { get; set; }
        ICommand AddOrRemoveFromSelectedItemsCommand { get; }
        ICommand AddVariableToSelectedItems { get; set; }
        void ClearSelectedVariables();
    }
}
