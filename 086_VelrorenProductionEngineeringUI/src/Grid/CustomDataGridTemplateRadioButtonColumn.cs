/*
 * Sends the template column's click to the radio-cell single-click helper, which also gets the
 * mouse event arguments, instead of the general helper.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    public class CustomDataGridTemplateRadioButtonColumn : CustomDataGridTemplateColumn
    {
        protected override void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridCell = sender as DataGridCell;
            DataGridCellExtension.PerformSingleClickActionOnRadioCell<DataGrid>(dataGridCell, e);
        }
    }
}
