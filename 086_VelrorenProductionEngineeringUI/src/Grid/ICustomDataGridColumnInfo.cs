/*
 * Describes one custom grid column to the grid: its value and enabled bindings, the filter
 * conditions it offers, per-item filter matching, whether an item may be edited, and its
 * visibility.
 */
namespace Velroren.Production.Engineering.UI.Grid
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Data;

    public interface ICustomDataGridColumnInfo
    {
        BindingBase ValueBinding { get; }

        Binding IsEnabledBinding { get; }

        IEnumerable<FilterCondition> FilterConditions { get; }

        bool IsFilterMatch(object item, string newvalue, FilterCondition filterCondition);

        bool AllowEdit(object item);

        Visibility Visibility { get; set; }
    }
}
