using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// The desktop's data grid, with its own cells, headers and columns (unit, name, sensitivity
    /// and filter columns), column choosing, and copy, paste and export of its cells.
    /// </summary>
    public class CustomDataGrid : DataGrid
    {
        public static readonly DependencyProperty CanUserChooseColumnsProperty =
            DependencyProperty.Register("CanUserChooseColumns", typeof(bool), typeof(CustomDataGrid), new PropertyMetadata(false));

        /// <summary>True when the user may show and hide columns through the column chooser.</summary>
        public bool CanUserChooseColumns
        {
            get { return (bool)GetValue(CanUserChooseColumnsProperty); }
            set { SetValue(CanUserChooseColumnsProperty, value); }
        }
    }
}
