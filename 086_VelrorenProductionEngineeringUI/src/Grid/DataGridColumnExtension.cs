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

        /// <summary>The short form of the column's header, shown where the header is narrowed.</summary>
        public static readonly DependencyProperty HeaderAbbreviationProperty =
            DependencyProperty.RegisterAttached("HeaderAbbreviation", typeof(string), typeof(DataGridColumnExtension), new PropertyMetadata(null));

        public static string GetHeaderAbbreviation(DependencyObject column) => (string)column.GetValue(HeaderAbbreviationProperty);

        public static void SetHeaderAbbreviation(this DependencyObject column, string value) => column.SetValue(HeaderAbbreviationProperty, value);

        /// <summary>The width class of the column (as <see cref="DataGridExtension.SetInputSize"/> sets it).</summary>
        public static void SetInputSize(this DependencyObject column, SizeDimension value) => DataGridExtension.SetInputSize(column, value);
    }
}
