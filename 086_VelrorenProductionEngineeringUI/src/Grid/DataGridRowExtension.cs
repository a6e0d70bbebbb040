/*
 * Recognizes null items and WPF's new-item placeholder by its ToString text, for row headers and
 * selection filtering.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System.Windows.Controls;

    public static class DataGridRowExtension
    {

        public static bool GetIsPlaceHolder(this DataGridRow row)
        {
            return row != null && IsInvalidItem(row.DataContext);
        }

        internal static bool IsInvalidItem(this object item)
        {
            return item == null || item.ToString() == "{NewItemPlaceholder}" || item.ToString() == "{DataGrid.NewItemPlaceholder}";
        }
    }
}
