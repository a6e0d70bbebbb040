/*
 * Makes the cell row generate CustomDataGridCell containers in place of stock cells, and uses an
 * item that already is a CustomDataGridCell as its own container.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    [ExcludeFromCodeCoverage]
    public class CustomDataGridCellsPresenter : DataGridCellsPresenter
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CustomDataGridCell();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is CustomDataGridCell;
        }
    }
}
