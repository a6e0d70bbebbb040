/*
 * Builds the normalized results grid's columns in code whenever the view's data context changes.
 * It adds a parameter name column, then a unit selector column, then one value column per cell in
 * the first row. Value columns bind by index into each row's ViewModels list. Their headers,
 * enabled state and cell style come from the first row's cells, so the headers describe that row's
 * layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration.Normalized
{
    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationResultNormalizedView
    {
        public WellCalibrationResultNormalizedView()
        {
            InitializeComponent();
            // Columns depend on the row and cell view models, so they can only be built once a
            // data context is assigned.
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Call order fixes the column order: name, unit, then the value columns.
            AddParameterNameColumn();
            AddUnitColumn();
            // A data context of any other type becomes null here, and in that case only the name
            // and unit columns are added.
            AddValueUnitColumn(e.NewValue as WellCalibrationResultNormalizedViewModel);
        }

        private void AddParameterNameColumn()
        {
            CustomDataGridTextColumn parameterNameColumn = new CustomDataGridTextColumn
            {
                Header = CoreStrings.WellCalibrationParameterLabel,
                Binding = CreateBinding("Title", System.Windows.Data.BindingMode.OneWay),
                Width = 200,
                MaxWidth = 225,
                MinWidth = 150,
            };

            NormalizedGrid.Columns.Add(parameterNameColumn);
        }

        private void AddUnitColumn()
        {
            var unitBinding = CreateBinding("Unit", System.Windows.Data.BindingMode.TwoWay);
            // Replaces the LostFocus trigger set by CreateBinding, so a unit picked in the combo
            // box is written back at once and the row converts its cells immediately.
            unitBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            CustomDataGridComboboxColumn unitColumn = new CustomDataGridComboboxColumn
            {
                Header = CoreStrings.Unit,
                SelectedItemBinding = unitBinding,
                Width = 95,
                MaxWidth = 115,
                MinWidth = 70,
                ItemsSourceBinding = CreateBinding("UnitSource", System.Windows.Data.BindingMode.OneWay),
                IsEnabledBinding = CreateBinding("IsUnitEnabled"),
            };

            NormalizedGrid.Columns.Add(unitColumn);
        }

        private void AddValueUnitColumn(WellCalibrationResultNormalizedViewModel wellCalibrationResultNormalizedViewModel)
        {
            // With no rows there is no first row to take headers from, so no value columns are
            // created.
            if (wellCalibrationResultNormalizedViewModel == null ||
                !wellCalibrationResultNormalizedViewModel.ViewModels.Any())
                return;

            // Only the first row decides how many value columns exist and what their headers say.
            // Other rows are read through the same indexes.
            var firstTest = wellCalibrationResultNormalizedViewModel.ViewModels.First();

            int columIndex = 0;
            foreach (var viewModel in firstTest.ViewModels)
            {
                // Column 0 binds to ViewModels[0].Value, which is the all-tests cell whenever the
                // row inserted one.
                var bindingsNames = GetBindingsNames(columIndex);
                CustomDataGridUnitColumn valuesColumn = CreateNewUnitColumn(bindingsNames, viewModel);
                NormalizedGrid.Columns.Add(valuesColumn);
                ++columIndex;
            }
        }

        private string GetBindingsNames(int columnIndex)
        {
            // For example, index 2 yields the path ViewModels[2].Value.
            var bindingName = $"{"ViewModels"}[{columnIndex}].{"Value"}";
            return bindingName;
        }

        private CustomDataGridUnitColumn CreateNewUnitColumn(string bindingName, WellCalibrationResultNormalizedCellViewModel columnViewModel)
        {
            // Tag keeps the cell view model that supplied the header, and IsCellEnable is bound
            // against each row's data item.
            var column= new CustomDataGridUnitColumn
            {
                Width = 115,
                MaxWidth = 115,
                MinWidth = 105,
                Header = columnViewModel.TestName,
                Tag = columnViewModel,
                Binding = CreateBinding(bindingName, System.Windows.Data.BindingMode.OneWay),
                IsEnabledBinding = CreateBinding("IsCellEnable", System.Windows.Data.BindingMode.OneWay)
            };

            // Only enabled cells, which here means the all-tests cell, receive the alternate
            // style. Every other column keeps the default style.
            if (!columnViewModel.IsCellEnable)
                return column;

            // TryFindResource returns null instead of throwing when the resource is missing, and
            // the column then keeps its default style.
            var alternateStyle = TryFindResource("AlternateCellStyle") as Style;
            if(alternateStyle!=null)
                column.CellStyle = alternateStyle;

            return column;
        }

        private static System.Windows.Data.Binding CreateBinding(string bindingName,
            System.Windows.Data.BindingMode mode = System.Windows.Data.BindingMode.OneWay)
        {
            // Every binding starts with the LostFocus trigger, and callers override it where they
            // need a different one.
            return new System.Windows.Data.Binding(bindingName) { Mode = mode, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.LostFocus, };
        }
  }
}
