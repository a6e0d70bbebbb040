using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>Editing of a grid cell on a single click, and a text box edit that failed validation.</summary>
    public static class DataGridCellExtension
    {
        /// <summary>
        /// Puts an editable cell into edit mode on its first click (selecting it first) and
        /// focuses its editing element of type T.
        /// </summary>
        public static void PerformSingleClickAction<T>(DataGridCell cell) where T : Visual
        {
            if (cell == null || cell.IsEditing || cell.IsReadOnly)
                return;
            if (!cell.IsFocused)
                cell.Focus();
            var grid = Utilities.FindAncestor<DataGrid>(cell);
            if (grid != null && grid.SelectionUnit != DataGridSelectionUnit.FullRow && !cell.IsSelected)
                cell.IsSelected = true;
            grid?.BeginEdit();
            (Utilities.GetVisualChild<T>(cell) as UIElement)?.Focus();
        }

        /// <summary>A click on a radio button cell checks its radio button at once.</summary>
        public static void PerformSingleClickActionOnRadioCell<T>(DataGridCell cell, MouseButtonEventArgs e) where T : Visual
        {
            if (cell == null || cell.IsReadOnly)
                return;
            PerformSingleClickAction<T>(cell);
            var radioButton = Utilities.GetVisualChildren<RadioButton>(cell).FirstOrDefault();
            if (radioButton != null && radioButton.IsEnabled && radioButton.IsChecked != true)
            {
                radioButton.IsChecked = true;
                e.Handled = true;
            }
        }

        /// <summary>A text box whose text failed validation shows its source's value again.</summary>
        public static void FixTextBoxValidationError(DataGridCell cell, TextBox textBox)
        {
            if (textBox == null || !Validation.GetHasError(textBox))
                return;
            textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
        }
    }
}
