/*
 * Carries a cancelable request to select one wellbore item, plus the items selected alongside it
 * and the whole current selection; setting Cancel vetoes the request.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class WellBoreItemSelectingEventArgs : CancelEventArgs
    {
        public WellBoreItemSelectingEventArgs(BaseWellboreItem itemToBeSelected)
        {
            this.ItemToBeSelected = itemToBeSelected;
        }

        public BaseWellboreItem ItemToBeSelected { get; private set; }

        public IEnumerable<BaseWellboreItem> RelatedMultiSelectionItems { get; set; }

        public bool HasSibblingSelectionItems
        {
            get
            {
                // Compares by reference, so only a different object counts as a sibling; a null
                // collection makes the result null, which == true turns into false.
                return this.RelatedMultiSelectionItems?.Any(item => !object.ReferenceEquals(item, this.ItemToBeSelected)) == true;
            }
        }

        public ReadOnlyCollection<BaseWellboreItem> AllSelectedItems { get; set; }
    }
}
