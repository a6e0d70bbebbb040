using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class FlowlineCustomDataGridNameColumn : CustomDataGridTextColumn
    {
        /// <summary>
        /// Sorts rows by flowline name through FlowlineGridNameComparer. Returns false without
        /// changing anything when the source is not an IList or its default view is not a
        /// ListCollectionView.
        /// </summary>
        public override bool OnSorting(IEnumerable itemsSource,ItemCollection items,bool reverseCurrentOrder)
        {
            var dataView = CollectionViewSource.GetDefaultView(itemsSource) as ListCollectionView;
            if (!(itemsSource is IList) || dataView == null)
            {
                return false;
            }

            // A column with no sort direction counts as ascending, so reversing it gives
            // descending.
            var direction = SortDirection ?? ListSortDirection.Ascending;
            if (reverseCurrentOrder)
            {
                direction = direction == ListSortDirection.Ascending ?
                                ListSortDirection.Descending :
                                ListSortDirection.Ascending;

            }

            SortDirection = direction;

            dataView.SortDescriptions.Clear();
            dataView.CustomSort = new FlowlineGridNameComparer(SortDirection.Value);

            return true;
        }
    }
}
