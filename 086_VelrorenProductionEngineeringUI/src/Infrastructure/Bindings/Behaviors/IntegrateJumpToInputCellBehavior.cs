using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Velroren.Production.Engineering.UI.Infrastructure.Bindings.Behaviors
{
    /// <summary>
    /// Jumps a grid to its input cell: when the selected row changes (for example when a
    /// validation issue is navigated to), the row is scrolled into view and its first cell made current.
    /// </summary>
    public class IntegrateJumpToInputCellBehavior : Behavior<DataGrid>
    {
        protected override void OnAttached()
        {
            AssociatedObject.SelectionChanged += OnSelectionChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var grid = AssociatedObject;
            var item = grid?.SelectedItem;
            if (item == null || grid.Columns.Count == 0)
                return;
            grid.ScrollIntoView(item);
            grid.CurrentCell = new DataGridCellInfo(item, grid.Columns[0]);
        }
    }
}
