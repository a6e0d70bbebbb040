/*
 * Code-behind for a WPF user control whose handlers react to mouse input on the category grid and
 * text edits in a group-name field. Each mouse handler first calls GetCell, which walks up the
 * visual tree from the clicked element to the enclosing DataGridCell. Clicks that land outside any
 * cell are ignored. A right-button release opens the category context menu over the grid, while a
 * button press focuses the cell and selects its row.
 */
using Velroren.Production.Engineering.UI.Grid;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    [ExcludeFromCodeCoverage]
    public partial class OptimizerCategoryAndMemberView : UserControl
    {
        public OptimizerCategoryAndMemberView()
        {
            InitializeComponent();
        }

        // -------- Mouse event handlers --------

        private void CategoryGrid_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Right-clicks on headers or empty grid space produce no cell, so no menu opens.
            var cell = GetCell(e);           
            if (cell == null)
            {
                return;
            }

            // DataGrid to show a context menu with features on rows
            CategoryMenu.PlacementTarget = sender as CustomDataGrid;
            CategoryMenu.IsOpen = true;
            // StaysOpen keeps the menu up after the mouse is released.
            CategoryMenu.StaysOpen = true;
        } 

        private void CategoryGrid_OnMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseDownAction(e, CategoryGrid);
        }

        #region Helpers

        // If the user is editing a cell in a datagrid then let them right click their value
        private void MouseDownAction(MouseButtonEventArgs e, CustomDataGrid grid)
        {
            var cell = GetCell(e);
            if (cell == null)
            {
                return;
            }

            // GetCell only returns a DataGridCell or null, so this cast succeeds here.
            var dataGridCell = cell as DataGridCell;
            (dataGridCell).Focus();

            // Continues up from the cell until the row that holds it is found.
            while (cell != null && !(cell is DataGridRow))
            {
                cell = VisualTreeHelper.GetParent(cell);
            }

            var row = cell as DataGridRow;
            if (row == null)
            {
                return;
            }

            if (grid.SelectionMode == DataGridSelectionMode.Single)
            {
                // Clearing first makes re-selecting the same item still count as a selection
                // change.
                grid.SelectedItem = null;
                grid.SelectedItem = row.DataContext;
                return;
            }


            // Removing and re-adding moves the row to the end; with [A,B] selected, pressing on A
            // gives [B,A].
            if (grid.SelectedItems.Contains(row.DataContext))
            {
                grid.SelectedItems.Remove(row.DataContext);
            }

            grid.SelectedItems.Add(row.DataContext);
        }

        private static DependencyObject GetCell(MouseButtonEventArgs e)
        {
            var cell = (DependencyObject)e.OriginalSource;
            while (cell != null && !(cell is DataGridCell))
            {
                cell = VisualTreeHelper.GetParent(cell);
            }

            return cell;
        }

        private void OnGroupTextChanged(object sender, TextChangedEventArgs e)
        {
            // Commits on every keystroke, so edits reach the bound data without waiting for focus
            // loss.
            GroupNamesBindingGroup.CommitEdit();
        }
        #endregion
    }
}
