/*
 * Makes the "All" entry of a XamComboEditor drive its other entries: when a selection change adds
 * or removes the CategoryFilterViewModel whose CategoryFilterValue is "All", every other item
 * follows its IsChecked state, staying subscribed from attach until detach.
 */
using System.Collections;
using System.Linq;
using System.Windows.Interactivity;
using Infragistics.Controls.Editors;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
    public class ComboBoxSelectAllBehavior : Behavior<XamComboEditor>
    {
        protected override void OnAttached()
        {
            this.AssociatedObject.SelectionChanged += this.OnSelectionChangedComboBox;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.SelectionChanged -= this.OnSelectionChangedComboBox;
        }

        private void OnSelectionChangedComboBox(object sender, SelectionChangedEventArgs args)
        {
            this.SetSelectedItems(args.AddedItems);
            // Removed items are checked too, so deselecting "All" also reaches the other entries.
            this.SetSelectedItems(args.RemovedItems);
        }

        private void SetSelectedItems(IList comboBoxItems)
        {
            // Only the first "All" match in the changed list counts.
            CategoryFilterViewModel selectAll = comboBoxItems.OfType<CategoryFilterViewModel>().FirstOrDefault(p => p.CategoryFilterValue.Equals("All"));

            if (selectAll == null)
            {
                return; // default case, when no checkbox for "Select All" is available.
            }

            foreach (var item in from item in this.AssociatedObject.Items
                                 select new { item, foundItem = item.Data as CategoryFilterViewModel }
                                    into a where !a.foundItem.CategoryFilterValue.Equals("All") select a.item)
            {
                // A checked "All" selects each other item and locks it; unchecked, it clears and
                // unlocks them.
                item.IsSelected = selectAll.IsChecked;
                item.IsEnabled = !selectAll.IsChecked;
            }
        }
    }
}
