/*
 * Builds the calibration test-data grid in code. When the data context becomes a
 * WellCalibrationOperationViewModel, the grid is cleared and refilled with a parameter-name
 * column, a unit combo-box column, a fixed 30-wide column and one editable value column per test.
 * Each value column's visibility is bound two-way to a placeholder element in
 * VisibilityItemsContainer, and that element is bound to the matching row view model's IsVisible.
 * Setting the NeedsRefresh attached property rebuilds only the value columns, and cell changes,
 * checkbox clicks and toggle checks commit TestParameterBindingGroup to force validation.
 */
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationTestDataView : UserControl
    {
        #region fields
        /// <summary>
        /// The change callback rebuilds the value columns and then resets the flag to false, so
        /// that a later set to true is again a value change that reaches the callback; targets
        /// other than this view are ignored.
        /// </summary>
        public static readonly DependencyProperty NeedsRefreshProperty = DependencyProperty.RegisterAttached(
            "NeedsRefresh",
            typeof (bool),
            typeof (WellCalibrationTestDataView),
            new PropertyMetadata(false, (o, e) =>
                                            {
                                                var control = o as WellCalibrationTestDataView;
                                                if (control == null) return;
                                                control.ReCreateValueUnitColumns();
                                                // work around for rare case in which 
                                                // for some reason the property stays false
                                                // after calling ReCreateValueUnitColumns()
                                                SetNeedsRefresh(control, false);
                                            }));

        public static bool GetNeedsRefresh(DependencyObject obj)
        {
            return (bool)obj.GetValue(NeedsRefreshProperty);
        }

        public static void SetNeedsRefresh(DependencyObject obj, bool value)
        {
            obj.SetValue(NeedsRefreshProperty, value);
        }

        #endregion fields
        #region constructors

        public WellCalibrationTestDataView()
        {
            InitializeComponent();
            
            // Columns are built per data context rather than in XAML, because their count depends
            // on how many tests the view model holds.
            DataContextChanged += OnDataContextChanged;

            //force validation once the user exits a cell
            //the reason for doing validation in this manner is to avoid loosing focus from the text box
            TestDataGrid.CurrentCellChanged += (sender, args) =>
                                               {
                                                   // Committing the binding group here runs validation
                                                   // without taking focus away from the cell's text
                                                   // box.
                                                   UpdateValidation();
                                                   // Only value columns carry a
                                                   // CustomDataGridColumnHeader whose DataContext is a
                                                   // TestDataViewModel, set in CreateNewUnitColumn; the
                                                   // name, unit and fixed columns fall through without
                                                   // selecting anything.
                                                   if (TestDataGrid.CurrentColumn is CustomDataGridUnitColumn col)
                                                   {
                                                       if (col.Header is CustomDataGridColumnHeader header)
                                                       {
                                                           if (header.DataContext is TestDataViewModel testDataViewModel)
                                                           {
                                                               //this is done automatically when a checkbox is toggled but not when a cell is selected by text...
                                                               testDataViewModel.SelectColumnCommand.Execute(testDataViewModel.TestData);
                                                           }
                                                       }
                                                   }
                                               };
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// BeginEdit followed by CommitEdit pushes pending values and runs the group's validation
        /// rules; when the group is null, nothing happens.
        /// </summary>
        private void UpdateValidation()
        {
            TestParameterBindingGroup?.BeginEdit();
            TestParameterBindingGroup?.CommitEdit();
        }

        /// <summary>
        /// Only grows the container, never shrinks it: needing 5 with 3 present adds 2, while
        /// needing 2 with 3 present gives a negative offset and the loop does not run.
        /// </summary>
        private void CreateVisibilityItemsIfNeeded(int numNeededItems)
        {
            var offest = numNeededItems - VisibilityItemsContainer.Children.Count;
            for (var i = 0; i < offest; i++)
            {
                VisibilityItemsContainer.Children.Add(new FrameworkElement());
            }
        }

        /// <summary>
        /// Keeps the name, unit and fixed columns in place and appends freshly built value columns
        /// after them; nothing happens unless the data context is a
        /// WellCalibrationOperationViewModel.
        /// </summary>
        private void ReCreateValueUnitColumns()
        {
            if (!(DataContext is WellCalibrationOperationViewModel wellCalibrationOperationViewModel))
            {
                return;
            }

            TestDataGrid.Columns.RemoveAll(column => column is CustomDataGridUnitColumn);

            AddValueUnitColumn(wellCalibrationOperationViewModel);
        }

        /// <summary>
        /// A data context of any other type leaves the existing columns untouched.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is WellCalibrationOperationViewModel wellCalibrationOperationViewModel))
            {
                return;
            }

            // The add order sets the left-to-right column order: name, unit, fixed, then one
            // column per test.
            TestDataGrid.Columns.Clear();
            // Clears old visibility bindings so the previous view model's rows no longer drive the
            // placeholder elements.
            UnbindVisibilityHelperElements();
            AddParameterNameColumn();
            AddUnitColumn();
            AddSolidColumn();
            AddValueUnitColumn(wellCalibrationOperationViewModel);
        }

        private void UnbindVisibilityHelperElements()
        {
            var frameworkElements = VisibilityItemsContainer.Children.OfType<FrameworkElement>();
            foreach (var frameworkElement in frameworkElements)
            {
                BindingOperations.ClearBinding(frameworkElement ,VisibilityProperty);
            }
        }

        /// <summary>
        /// Takes the number of tests from the first parameter row's ViewModels count, so
        /// TestDataViewModels must hold at least that many entries; an empty parameter list adds no
        /// value columns.
        /// </summary>
        private void AddValueUnitColumn(WellCalibrationOperationViewModel wellCalibrationOperationViewModel)
        {
            if (!wellCalibrationOperationViewModel.TestParameterViewModels.Any())
            {
                return;
            }

            var parameterRowViewModel = wellCalibrationOperationViewModel.TestParameterViewModels.First();
            var index = 0;

            // One placeholder element is needed per test column, because each column's visibility
            // is relayed through the element at the same index.
            CreateVisibilityItemsIfNeeded(parameterRowViewModel.ViewModels.Count);
            foreach (var viewModel in parameterRowViewModel.ViewModels)
            {
                // Create value grid column
                var bindingPath = GetBindingsNames(index);
                var column = CreateNewUnitColumn(bindingPath, wellCalibrationOperationViewModel.TestDataViewModels[index]);
                TestDataGrid.Columns.Add(column);

                // Links the column's Visibility two-way to the placeholder, which in turn follows
                // the row view model's IsVisible, so hiding a test in the view model hides its
                // column.
                var testGridForColumnBinding = new Binding("Visibility")
                                               {
                                                   Mode = BindingMode.TwoWay,
                                                   Source = GetBoundedElement(viewModel, index)
                                               };
                BindingOperations.SetBinding(column, DataGridColumn.VisibilityProperty, testGridForColumnBinding);

                index++;
            }
        }

        /// <summary>
        /// Binds the placeholder at the given index to the source's IsVisible through
        /// BoolToVisibilityConverter and returns it; it returns null if the child at that index is
        /// not a FrameworkElement.
        /// </summary>
        private FrameworkElement GetBoundedElement(object source, int testDataIndex)
        {
            if (!(VisibilityItemsContainer.Children[testDataIndex] is FrameworkElement element))
            {
                return null;
            }

            var binding = new Binding("IsVisible")
            {
                Mode = BindingMode.TwoWay,
                Converter = new BoolToVisibilityConverter { Hide = true },
                Source = source
            };
            element.SetBinding(VisibilityProperty, binding);
            return element;
        }

        /// <summary>
        /// Read-only name column, 200 wide within a 150 to 225 range.
        /// </summary>
        private void AddParameterNameColumn()
        {
            var parameterNameColumn = new CustomDataGridTextColumn
                                      {
                                          Header = CoreStrings.TestParameters,
                                          Binding = CreateBinding("Name", BindingMode.OneWay),
                                          Width = 200,
                                          MinWidth = 150,
                                          MaxWidth = 225
                                      };
            TestDataGrid.Columns.Add(parameterNameColumn);
        }

        private void AddUnitColumn()
        {
            var binding = CreateBinding("Unit", BindingMode.TwoWay);
            // Overrides the LostFocus trigger set by CreateBinding, so a unit picked in the combo
            // box reaches the row view model at once.
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            var unitColumn = new CustomDataGridComboboxColumn
                             {
                                 Header = CoreStrings.Unit,
                                 SelectedItemBinding = binding,
                                 Width = new DataGridLength(95),
                                 MaxWidth = 105,
                                 MinWidth = 70,
                                 ItemsSourceBinding = CreateBinding("UnitSource", BindingMode.OneWay),
                                 IsEnabledBinding = CreateBinding("IsUnitEnabled", BindingMode.OneWay),
                             };
            TestDataGrid.Columns.Add(unitColumn);
        }

        /// <summary>
        /// Unbound, read-only column fixed at 30 wide; if the header template or cell style
        /// resource is not found, the column keeps the default look.
        /// </summary>
        private void AddSolidColumn()
        {
            var solidColumn = new CustomDataGridTextColumn
                             {
                                 Width = new DataGridLength(30),
                                 IsReadOnly = true,
                                 MaxWidth = 30,
                                 MinWidth = 30,
                             };
            var headerTemplate = (DataTemplate)TryFindResource("SolidHeaderTemplate");
            if (headerTemplate != null) solidColumn.HeaderTemplate = headerTemplate;
            var style = (Style)TryFindResource("NoBoarderCellStyle");
            if (style != null) solidColumn.CellStyle = style;

            TestDataGrid.Columns.Add(solidColumn);
        }

        /// <summary>
        /// Builds a path relative to the row item: index 2 gives "ViewModels[2].DoubleValue.Value".
        /// </summary>
        private string GetBindingsNames(int testDataIndex)
        {
            var value = $"ViewModels[{testDataIndex}].DoubleValue.Value";
            return value;
        }

        /// <summary>
        /// Value column fixed at 95 wide whose header carries the TestDataViewModel as DataContext,
        /// which the cell-change handler reads to run SelectColumnCommand; the header template is
        /// applied only when the resource is found.
        /// </summary>
        private CustomDataGridUnitColumn CreateNewUnitColumn(string bindingName, TestDataViewModel testDataViewModel, string headerAbbreviation = null)
        {
            var col = new CustomDataGridUnitColumn
                      {
                          Width = 95,
                          MaxWidth = 95,
                          MinWidth = 95,
                          Binding = CreateBinding(bindingName, BindingMode.TwoWay)
                      };
            var header = new CustomDataGridColumnHeader
                         {
                             Content = testDataViewModel.TestName,
                             DataContext = testDataViewModel,
                             StringValue = string.Empty,
                         };
            col.Header = header;
            DataGridColumnExtension.SetHeaderAbbreviation(col, headerAbbreviation);
            var headerTemplate = (DataTemplate)TryFindResource("HeaderTemplate");
            if (headerTemplate == null) return col;
            col.HeaderTemplate = headerTemplate;
            return col;
        }
        /// <summary>
        /// LostFocus means edited values are written back only when the cell editor loses focus;
        /// the mode defaults to one-way.
        /// </summary>
        private static Binding CreateBinding(string bindingName, BindingMode mode = BindingMode.OneWay)
        {
            return new Binding(bindingName)
                             {
                                 Mode = mode,
                                 UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
                             };
        }

        #endregion methods

        /// <summary>
        /// Re-runs binding group validation after a checkbox click.
        /// </summary>
        private void CheckBoxActive_OnClick(object sender, RoutedEventArgs e)
        {
            UpdateValidation();
        }

        /// <summary>
        /// Re-runs binding group validation when the toggle becomes checked.
        /// </summary>
        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            UpdateValidation();
        }
    }
}
