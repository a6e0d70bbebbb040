/*
 * Every cell this template column generates gets a style based on its current one plus a
 * PreviewMouseLeftButtonDown setter, and the content is then built as usual. Subclasses change
 * what a click does by overriding the handler.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    public class CustomDataGridTemplateColumn : DataGridTemplateColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var handler = new MouseButtonEventHandler(DataGridCell_PreviewMouseLeftButtonDown);
            // Delegates are equal when target and method match, so a fresh delegate finds the
            // setter this column added earlier and regeneration does not nest styles again.
            if (cell.Style == null || !cell.Style.Setters.OfType<EventSetter>().Any(s => Equals(s.Handler, handler)))
            {
                var dataGridCellStyle = new Style(typeof(CustomDataGridCell), cell.Style);
                dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewMouseLeftButtonDownEvent, handler));
                cell.Style = dataGridCellStyle;
            }
            return base.GenerateElement(cell, dataItem);
        }

        protected virtual void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridCell = sender as DataGridCell;
            DataGridCellExtension.PerformSingleClickAction<DataGrid>(dataGridCell);
        }
    }
}
