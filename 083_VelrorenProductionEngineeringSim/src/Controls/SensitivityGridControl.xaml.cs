/*
 * Code-behind for the sensitivity grid view, wired to two grid events: on load it clears the
 * grid's selection, and on focus loss it commits pending edits held in the binding group.
 */
namespace Velroren.Production.Engineering.Simulation.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.UI.Grid;
    using System.Windows;
    using System.Windows.Controls;

    [ExcludeFromCodeCoverage] // This is WPF control. No Unit tests required here.
    public partial class SensitivityGridControl : UserControl
    {
        public SensitivityGridControl()
        {
            this.InitializeComponent();
        }

        private void sensitivityGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            // Committing here pushes edited cell values to their sources as soon as focus leaves
            // the grid.
            sensitivityGridBindingGroup.CommitEdit();
        }

        private void OnSensitivityGridLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // A sender that is not a CustomDataGrid becomes null and is ignored by the helper's
            // null check.
            CustomDataGrid grid = sender as CustomDataGrid;
            SelectFirstRow(grid);
        }

        private static void SelectFirstRow(CustomDataGrid grid)
        {
            if (grid == null)
            {
                return;
            }

            grid.SelectedItem = null;
        }
    }
}
