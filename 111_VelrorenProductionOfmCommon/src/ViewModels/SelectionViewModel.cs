// Written for this build: the first commit uses this class of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// Selection rules of a list: a single selection selects one item and clears the others, a
    /// multiple selection toggles the given items and leaves the others.
    /// </summary>
    public class SelectionViewModel<T> where T : ISelectionViewModel
    {
        /// <summary>
        /// Selects the item and clears every other item of the list; null clears them all.
        /// </summary>
        public void HandleSingleSelection(T selected, IEnumerable<T> items)
        {
            foreach (var item in items.Where(i => i != null))
            {
                item.IsSelected = selected != null && ReferenceEquals(item, selected);
            }
        }

        /// <summary>
        /// Toggles the selection of each given item (for example a control-click).
        /// </summary>
        public void HandleMultipleSelections(IEnumerable<T> selected, IEnumerable<T> items)
        {
            if (selected == null)
            {
                return;
            }

            foreach (var item in selected.Where(i => i != null).Distinct())
            {
                item.IsSelected = !item.IsSelected;
            }
        }
    }
}
