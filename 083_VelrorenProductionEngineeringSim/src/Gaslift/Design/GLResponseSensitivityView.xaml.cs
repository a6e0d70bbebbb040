/*
 * Code-behind for the response sensitivity view: it keeps the expander permanently open, selects
 * the first row of a sensitivity grid when the grid loads, and commits the gas-rate and pressure
 * binding groups from their handlers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    [ExcludeFromCodeCoverage]
    public partial class GLResponseSensitivityView : UserControl
    {
        public GLResponseSensitivityView()
        {
            InitializeComponent();

            // Runs on every Loaded event, so the expander is reopened and locked each time the
            // view enters the visual tree again.
            Loaded += (sender, args) =>
            {
                CustomExpander.IsExpanded = true;
                CustomExpander.AllowCollapse = false;
            };
        }

        private void OnSensitivityGridLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var grid = sender as CustomDataGrid;
            SelectFirstRow(grid);
        }

        private static void SelectFirstRow(CustomDataGrid grid)
        {
            if (grid == null)
                return;

            // A sender that is not a CustomDataGrid is ignored; on an empty grid, index 0 leaves
            // SelectedItem null, so nothing is scrolled.
            grid.SelectedIndex = 0;
            if (grid.SelectedItem != null)
                grid.ScrollIntoView(grid.SelectedItem);
        }

        private void ValidateGasRateSensitivityVariables(object sender, RoutedEventArgs e)
        {
            // CommitEdit pushes the group's pending edits through its validation.
            GasRateSensitivityBindingGroup.CommitEdit();
        }

        private void ValidatePressureSensitivityVariables(object sender, RoutedEventArgs e)
        {
            PressureSensitivityBindingGroup.CommitEdit();
        }
    }
}
