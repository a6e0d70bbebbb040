using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Results.SingleBranchResults;

/// <summary>
/// Factory class for creating data grid columns for the Single Branch profile
/// </summary>
public class SingleBranchProfileColumnFactory : DataGridColumnFactory
{
    public class NanToEmptyConverter : IValueConverter
    {
        private static NanToEmptyConverter? _instance;

        /// <summary>
        /// Lazily created without locking; on the UI thread this yields one shared instance, and a
        /// race would only create a spare stateless converter.
        /// </summary>
        public static NanToEmptyConverter Instance => _instance ?? (_instance = new NanToEmptyConverter());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and NaN both render as a blank cell rather than "NaN".
            if( value == null )
            {
                return "";
            }

            if( value is double doubleValue )
            {
                if( double.IsNaN( doubleValue ) )
                {
                    return ""; // Return empty string if value is NaN
                }
            }

            // Non-double values and finite doubles use their default ToString, so formatting
            // follows the current culture.
            return value.ToString()!;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Columns are read-only and bindings one-time, so the reverse direction is not used.
            return false; // No conversion back needed
        }
    }

    // Variables whose values are shown as they are, without unit conversion
    private static readonly HashSet<string> NonConvertibleVariableKeys = new()
    {
        "Name", 
        "OV_Flow_Regime_Number_GL", 
        "OV_Flow_Regime_Number_OW",
        "OV_Case_Number",
        "ESP_Number_of_Stages",
        "PUMP_ESP_Stages",
        "OV_Stages"
    };

    /// <summary>
    /// Generates a DataGridColumn based on the type of the column view model item provided.
    /// </summary>
    /// <param name="item">The item for which the DataGridColumn is generated.</param>
    /// <param name="container">The container for the DataGridColumn.</param>
    /// <returns>The generated DataGridColumn.</returns>
    public override DataGridColumn Generate(object item, DependencyObject container)
    {
        var viewModel = (GridColumnViewModel)item;
        var resultVariableInfo = viewModel.VariableInfo;

        // Listed keys, blank units and "Dimensionless" get a plain text column; everything else
        // gets a unit column that converts to the display unit.
        bool ignoreConversion = NonConvertibleVariableKeys.Contains(resultVariableInfo.VariableResourceKey) ||
                                string.IsNullOrWhiteSpace(resultVariableInfo.UnitMeasurement) || 
                                resultVariableInfo.UnitMeasurement == "Dimensionless";

        var column = ignoreConversion? new CustomDataGridTextColumn(): new CustomDataGridUnitColumn
        {
            UnitMeasurement = resultVariableInfo.UnitMeasurement
        };

        column.Header = resultVariableInfo.DisplayName;

        if (!string.IsNullOrWhiteSpace(resultVariableInfo.ShortName))
        {
            column.SetHeaderAbbreviation(resultVariableInfo.ShortName!);
        }

        // Rows are indexed by resource key; when that key is blank the binding falls back to a
        // property path named by Name.
        var binding = new Binding($"[{resultVariableInfo.VariableResourceKey}]") { Mode = BindingMode.OneTime };
        if (string.IsNullOrWhiteSpace(resultVariableInfo.VariableResourceKey))
        {
            binding = new Binding(resultVariableInfo.Name) { Mode = BindingMode.OneTime };
        }
        column.Binding = binding;

        if (ignoreConversion)
        {
            // Only text columns get the NaN converter, so a NaN in a unit column is left to that
            // column's own handling.
            binding.Converter = NanToEmptyConverter.Instance; // Use a converter to handle NaN values
        }

        column.Visibility = viewModel.DefaultVisiblity ? Visibility.Visible : Visibility.Collapsed;
        // Case and branch name columns get a larger size to fit their longer text.
        if (resultVariableInfo.DisplayName == CoreStrings.Case || resultVariableInfo.DisplayName == CoreStrings.Branch)
        {
            column.SetInputSize(UI.SizeDimension.Large);
        }

        return column;
    }
}
