/*
 * Turns each GridColumnViewModel into a WPF grid column for nodal analysis system results. Most
 * variables get a unit-aware column that carries their unit measurement, while a fixed set of
 * identifier and count keys get plain text columns. Each column binds one-time to the variable's
 * binding path and starts visible or collapsed according to the view model's default.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Grid;
using WindowsBinding = System.Windows.Data.Binding;

namespace Velroren.Production.Engineering.Results.NodalAnalysis
{
    /// <summary>
    /// Supplies the grid data context with the columns to display
    /// </summary>
    public class NodalAnalysisSystemResultsColumnFactory : DataGridColumnFactory
    {
        /// <summary>
        /// Variables whose values are names, numbers or stage counts rather than measured
        /// quantities, so they get no unit column.
        /// </summary>
        private static readonly HashSet<String> NonConvertibleVariableKeys = new HashSet<String>(new[]
        {
            "Name",
            "OV_Flow_Regime_Number_GL",
            "OV_Flow_Regime_Number_OW",
            "OV_Case_Number",
            "ESP_Number_of_Stages",
            "PUMP_ESP_Stages",
            "OV_Stages",
        });

        public override DataGridColumn Generate(object item, DependencyObject container)
        {
            // The item must be a GridColumnViewModel; any other type throws InvalidCastException.
            GridColumnViewModel columnViewModel = (GridColumnViewModel)item;
            ResultVariableInfo variableInfo = columnViewModel.VariableInfo;

            CustomDataGridTextColumn dataGridColumn = !NonConvertibleVariableKeys.Contains(variableInfo.VariableResourceKey)
                ? new CustomDataGridUnitColumn { UnitMeasurement = variableInfo.UnitMeasurement }
                : new CustomDataGridTextColumn();

            dataGridColumn.Header = variableInfo.DisplayName;

            // An abbreviation is set only when ShortName has non-whitespace text.
            if (!String.IsNullOrWhiteSpace(variableInfo.ShortName))
            {
                dataGridColumn.SetHeaderAbbreviation(variableInfo.ShortName);
            }

            string binding = ResourceKeyExtension.GetFullVariableResourceBindingMarkup(variableInfo);

            // OneTime binding reads each cell once, so later changes to a row's values do not
            // refresh the grid.
            dataGridColumn.Binding = new WindowsBinding(binding) { Mode = BindingMode.OneTime };
            dataGridColumn.Visibility = columnViewModel.DefaultVisiblity ? Visibility.Visible : Visibility.Collapsed;

            // The match is against the localized display text, so the Case column is narrowed only
            // when its DisplayName equals CoreStrings.Case in the current language.
            if (variableInfo.DisplayName == CoreStrings.Case)
            {
                dataGridColumn.SetInputSize(SizeDimension.Narrow);
            }

            return dataGridColumn;
        }
    }
}
