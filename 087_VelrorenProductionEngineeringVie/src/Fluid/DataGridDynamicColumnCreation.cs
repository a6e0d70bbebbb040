/*
 * Attached property that rebuilds a DataGrid's columns from a bound list of DynamicColumnDefiniton
 * items. Each time the property value changes, the grid's columns are cleared and one
 * CustomDataGridUnitColumn is added per definition, in list order. Each column gets a two-way
 * binding to the definition's PropertyPath and a cell style that binds IsEnabled to
 * IsCellEnabledPropertyPath.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// Add, remove and change order of dynamic columns in DataGrid.
    /// </summary>
    /// <example>
    /// <DataGrid local:DataGridDynamicColumnCreation.ColumnDefinitions="{Binding ColumnDefinitions}" />
    /// </example>
    /// <example>
    /// Path property are empty in DataGridUnitColumn need to set path as well.
    /// eg: Binding="{Binding Path=HeaderName}"
    /// </example>
    public static class DataGridDynamicColumnCreation
    {
        /// <summary>
        /// The change callback runs only when a different collection is assigned. Adding items to
        /// the same collection instance does not rebuild the columns.
        /// </summary>
        public static readonly DependencyProperty ColumnDefinitionsProperty =
            DependencyProperty.RegisterAttached(
                "ColumnDefinitions",
                typeof(IEnumerable<DynamicColumnDefiniton>),
                typeof(DataGridDynamicColumnCreation),
                new PropertyMetadata(
                    default(IEnumerable<DynamicColumnDefiniton>),
                    OnColumnDefinitionsChanged));

        public static IEnumerable<DynamicColumnDefiniton> GetColumnDefinitions(DataGrid element)
        {
            return element.GetValue(ColumnDefinitionsProperty) as IEnumerable<DynamicColumnDefiniton>;
        }

        public static void SetColumnDefinitions(DataGrid element, IEnumerable<DynamicColumnDefiniton> value)
        {
            element.SetValue(ColumnDefinitionsProperty, value);
        }

        private static void OnColumnDefinitionsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Targets that are not a DataGrid are ignored.
            if (sender is DataGrid dataGrid)
            {
                // Clearing first also removes any columns declared in XAML, so the grid shows
                // exactly the definitions. A null new value leaves the grid with no columns.
                dataGrid.Columns.Clear();
                if (args.NewValue != null)
                {
                    foreach (var col in (IEnumerable<DynamicColumnDefiniton>)args.NewValue)
                    {
                        // ValidatesOnDataErrors makes the binding show the row item's
                        // IDataErrorInfo error for this property on the cell.
                        CustomDataGridUnitColumn column = new CustomDataGridUnitColumn
                        {
                            Header = col.Header,
                            Binding = new Binding(col.PropertyPath) { Mode=BindingMode.TwoWay, ValidatesOnDataErrors = true }
                        };

                        // Each column gets its own style based on the grid's CustomDataGridCell
                        // style resource. FindResource throws if no such resource can be found.
                        var cellStyle = new Style(typeof(CustomDataGridCell));
                        cellStyle.BasedOn = (Style)dataGrid.FindResource(typeof(CustomDataGridCell));
                        // The enabled binding has no explicit source, so it resolves against the
                        // cell's DataContext, which is the row item.
                        cellStyle.Setters.Add(
                            new Setter(CustomDataGridCell.IsEnabledProperty,
                                new Binding(col.IsCellEnabledPropertyPath)));
                        column.CellStyle = cellStyle;
                        dataGrid.Columns.Add(column);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plain description of one column. Both paths are resolved relative to each row item.
    /// </summary>
    public class DynamicColumnDefiniton
    {
        public string Header { get; set; }
        public string PropertyPath { get; set; }
        public string IsCellEnabledPropertyPath { get; set; }
    }

}
