/*
 * Adds to the ValueContentItem base a single dependency property holding a DataGrid instance, with
 * no default value and no change callback, so whatever grid is assigned is stored as given.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Primitives
{
    public class LabledGridContentItem : ValueContentItem
    {
        public static readonly DependencyProperty CustomDataGridControlProperty = DependencyProperty.Register("CustomDataGridControl", typeof(DataGrid), typeof(LabledGridContentItem));

        public DataGrid CustomDataGridControl
        {
            get { return (DataGrid)GetValue(CustomDataGridControlProperty); }
            set { SetValue(CustomDataGridControlProperty, value); }
        }
    }
}
