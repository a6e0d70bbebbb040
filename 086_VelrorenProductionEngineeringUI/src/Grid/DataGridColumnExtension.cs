using System.Windows;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>Attached properties of grid columns: the text of the column's filter.</summary>
    public static class DataGridColumnExtension
    {
        public static readonly DependencyProperty FilterTextProperty =
            DependencyProperty.RegisterAttached("FilterText", typeof(string), typeof(DataGridColumnExtension), new PropertyMetadata(null));

        public static string GetFilterText(DependencyObject column) => (string)column.GetValue(FilterTextProperty);

        public static void SetFilterText(DependencyObject column, string value) => column.SetValue(FilterTextProperty, value);
    }
}
