namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using Velroren.Production.Engineering.UI.Grid;
    using System.Diagnostics.CodeAnalysis;
    /// <summary>
    /// Interaction logic for OptimizerCategoryAndMemberReadonlyView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class OptimizerCategoryAndMemberReadonlyView
    {
        /// <summary>
        /// Initializes a new instance of the OptimizerCategoryAndMemberReadonlyView class.
        /// </summary>
        public OptimizerCategoryAndMemberReadonlyView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wired to right-button down on each category cell, so a right click also selects the
        /// category row and changes the member list below.
        /// </summary>
        private void CategoryGrid_OnMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.MouseDownAction(e, this.CategoryGrid);
        }

        /// <summary>
        /// Selects the row under the original source of the mouse event.
        /// </summary>
        /// <param name="e">MouseButtonEventArgs instance containing the event data.</param>
        /// <param name="grid"> Passing Custom grid paramater</param>
        private void MouseDownAction(MouseButtonEventArgs e, CustomDataGrid grid)
        {
            // walk up the visual tree to find object under mouse pointer
            DependencyObject parent = (DependencyObject)e.OriginalSource;

            // try to get the cell but it may possibly be the
            // column header etc so we have to check
            while (parent != null && !(parent is DataGridCell))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            if (parent == null)
            {
                return;
            }

            DataGridCell cell = parent as DataGridCell;

            cell.Focus();

            // try to get the row too
            while (parent != null && !(parent is DataGridRow))
            {
                // Continues from the cell, not the original source, because the row is an ancestor
                // of the cell.
                parent = VisualTreeHelper.GetParent(parent);
            }

            DataGridRow row = parent as DataGridRow;

            // it may sometimes be null, for example if the header was clicked
            if (row == null)
            {
                return;
            }

            if (grid.SelectionMode == DataGridSelectionMode.Single)
            {
                // reset the selected item to force the row to remain colored
                grid.SelectedItem = null;
                // Assigning the item that is already selected would not count as a change, so
                // clearing first makes it one.
                grid.SelectedItem = row.DataContext;
            }
            else
            {
                // Remove then add keeps an already selected row selected, so it never toggles off,
                // and moves it to the end of SelectedItems.
                if (grid.SelectedItems.Contains(row.DataContext))
                {
                    grid.SelectedItems.Remove(row.DataContext);
                }

                grid.SelectedItems.Add(row.DataContext);
            }            
        }
    }
}
