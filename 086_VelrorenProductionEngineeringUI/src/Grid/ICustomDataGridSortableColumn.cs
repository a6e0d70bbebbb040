namespace Velroren.Production.Engineering.UI.Grid
{
    using System.Collections;
    using System.Windows.Controls;

    /// <summary>
    /// Implemented by columns that sort grid items themselves; OnSorting's result tells the caller
    /// whether any sorting took place.
    /// </summary>
    public interface ICustomDataGridSortableColumn
    {
        /// <summary>
        /// On custom sorting This method is called to sort the all children's of item.
        /// </summary>
        /// <param name="itemsSource">Source of items.</param>
        /// <param name="items">The items that need to be sorted.</param>
        /// <param name="reverseCurrentOrder">
        /// True to reverse the current sort order.
        /// </param>
        /// <returns>True if sorting is done otherwise False.</returns>
        bool OnSorting(IEnumerable itemsSource, ItemCollection items, bool reverseCurrentOrder);
    }
}
