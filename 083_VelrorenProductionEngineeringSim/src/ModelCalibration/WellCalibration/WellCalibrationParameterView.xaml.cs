/*
 * Builds the parameter grid's columns in code whenever the DataContext becomes a
 * WellCalibrationOperationViewModel. The name, unit and calibrate columns come first, followed by
 * the value columns of each factor. The value columns are laid out from the first parameter row.
 * Column visibility follows each factor's IsVisible through a hidden FrameworkElement in
 * VisibilityItemsContainer: the column binds to that element's Visibility, because a grid column
 * does not take part in normal element binding. Setting NeedsRefresh to true rebuilds only the
 * value columns.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Grid;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{

    [ExcludeFromCodeCoverage]
    public partial class WellCalibrationParameterView
    {
        #region - Attached Properties -

        /// <summary>
        /// The callback runs on every value change and ignores targets that are not this view. It
        /// resets the property to false so that a later true counts as a change again and triggers
        /// another rebuild.
        /// </summary>
        public static readonly DependencyProperty NeedsRefreshProperty =
            DependencyProperty.RegisterAttached("NeedsRefresh", typeof(bool), typeof(WellCalibrationParameterView), new PropertyMetadata(false, (o, e) =>
            {
                if (!(o is WellCalibrationParameterView targetObject)) return;

                targetObject.ReCreateValueUnitColumns();
                SetNeedsRefresh(targetObject, false);
            }));

        public static bool GetNeedsRefresh(DependencyObject obj)
        {
            return (bool)(obj.GetValue(NeedsRefreshProperty));
        }

        public static void SetNeedsRefresh(DependencyObject obj, bool value)
        {
            obj.SetValue(NeedsRefreshProperty, value);
        }

        #endregion - Attached Properties -

        public WellCalibrationParameterView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Only adds proxy elements and never removes them, so the container can hold more elements
        /// than there are factors. If enough elements already exist, the count is zero or negative
        /// and the loop does nothing.
        /// </summary>
        private void CreateVisibilityItemsIfNeeded(int numNeededItems)
        {
            int numItemsToAdd = numNeededItems - VisibilityItemsContainer.Children.Count;
            
            for (int counter = 0; counter < numItemsToAdd; counter++)
                VisibilityItemsContainer.Children.Add(new FrameworkElement());
        }

        /// <summary>
        /// Only CustomDataGridUnitColumn columns are removed, so the name, unit and calibrate
        /// columns keep their place. For example, 2 factors with 3 map keys each means 6 columns
        /// are removed and then rebuilt.
        /// </summary>
        private void ReCreateValueUnitColumns()
        {
            if (!(this.DataContext is WellCalibrationOperationViewModel ops)) return;
           
            ParametersGrid.Columns.RemoveAll(column => column is CustomDataGridUnitColumn);

            AddValueUnitColumn(ops);
        }

        /// <summary>
        /// A context of any other type leaves the existing columns untouched. The order of the
        /// calls below sets the left-to-right column order.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is WellCalibrationOperationViewModel ops)) return;

            ParametersGrid.Columns.Clear();

            AddParameterNameColumn();
            AddUnitColumn();
            AddCalibrateColumn();
            AddValueUnitColumn(ops);

        }

        /// <summary>
        /// The first row stands in for all rows: its factor count sets both the column count and
        /// the headers, and later rows are reached by index in the binding paths. If there are no
        /// rows, no value columns are added.
        /// </summary>
        private void AddValueUnitColumn(WellCalibrationOperationViewModel wellCalibrationOperationViewModel)
        {
            if (!wellCalibrationOperationViewModel.CalibrationParameterViewModels.Any()) return;

            var calibrationParameterRowViewModel = wellCalibrationOperationViewModel.CalibrationParameterViewModels.First();
            var itemCounter = 0;

            // The proxy elements must exist before GetBoundedElement indexes into the container.
            CreateVisibilityItemsIfNeeded(calibrationParameterRowViewModel.ViewModels.Count);

            foreach (var factorViewModel in calibrationParameterRowViewModel.ViewModels)
            {
                var nameAndValueBinding = GetBindingsNames(itemCounter);
                var headers = factorViewModel.FactorHeaderViewModels;
                // A single visibility binding is shared by every column of this factor, so all of
                // them show and hide together.
                var visibilityBinding = new Binding("Visibility")
                {
                    Mode = BindingMode.TwoWay,
                    Source = GetBoundedElement(factorViewModel, itemCounter)
                };

                foreach (var headerAndBinding in nameAndValueBinding)
                {
                    // The header is matched by comparing FactorName with the map's display name.
                    // SingleOrDefault throws if two headers share that name.
                    var newColumn = CreateNewUnitColumn(headerAndBinding.Item2, 
                        headers.SingleOrDefault(f => f.FactorName == headerAndBinding.Item1));

                    ParametersGrid.Columns.Add(newColumn);
                    BindingOperations.SetBinding(newColumn, DataGridColumn.VisibilityProperty, visibilityBinding);
                }

                itemCounter++;
            }
        }

        /// <summary>
        /// Returns null when the child at that index is not a FrameworkElement. Each call replaces
        /// the element's earlier Visibility binding, so the element follows the factor passed in
        /// most recently.
        /// </summary>
        private FrameworkElement GetBoundedElement(object source, int index)
        {
            if (!(VisibilityItemsContainer.Children[index] is FrameworkElement visibilityElement)) return null;

            var visibilityBinding = new Binding("IsVisible")
            {
                Mode = BindingMode.TwoWay,
                Converter = new BoolToVisibilityConverter()
                {
                    Hide = true
                },
                Source = source

            };

            visibilityElement.SetBinding(UIElement.VisibilityProperty, visibilityBinding);

            return visibilityElement;
        }
       
        private void AddParameterNameColumn()
        {
            var newParameterNameTextColumn = new CustomDataGridTextColumn
            {
                Header = CoreStrings.RegressionParameters,
                Binding = CreateBinding("Name"),
                Width = 200,
                MinWidth = 150,
                MaxWidth = 225
            };

            ParametersGrid.Columns.Add(newParameterNameTextColumn);
        }
        
        private void AddUnitColumn()
        {
            // PropertyChanged overrides the LostFocus trigger set by CreateBinding, so the chosen
            // unit is written back as soon as it is selected.
            var unitSelectedItemBinding = CreateBinding("Unit", BindingMode.TwoWay);
            unitSelectedItemBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged; // So that the user sees it.

            var newUnitTextColumn = new CustomDataGridComboboxColumn
            {
                Header = CoreStrings.Unit,
                Width = 95,
                MaxWidth = 105,
                MinWidth = 70,
                SelectedItemBinding = unitSelectedItemBinding,
                ItemsSourceBinding = CreateBinding("UnitSource"),
                IsEnabledBinding = CreateBinding("IsUnitEnabled")
            };

            ParametersGrid.Columns.Add(newUnitTextColumn);
        }

        private void AddCalibrateColumn()
        {
            var calibrateBinding = CreateBinding("Calibrate", BindingMode.TwoWay);
            calibrateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged; // So that the user sees it.

            var newCalibrateCheckBoxColumn = new CustomDataGridCheckBoxColumn
            {
                Header = CoreStrings.WellCalibrationParameter_Calibrate,
                Width = 55,
                MaxWidth = 55,
                MinWidth = 55,
                Binding = calibrateBinding
            };

            // TryFindResource returns null when the key is absent, so in that case the column
            // keeps its default check box style.
            var newStyle = (Style)TryFindResource("CustomCheckBox");

            if (!(newStyle is null))
            {
                newCalibrateCheckBoxColumn.ElementStyle = newStyle;
                newCalibrateCheckBoxColumn.EditingElementStyle = newStyle;
            }
            ParametersGrid.Columns.Add(newCalibrateCheckBoxColumn);
        }

        /// <summary>
        /// Yields one pair per map key, in the order of the keys. Item1 is the mapped display name
        /// and Item2 is the path. For example, counter 1 and key K give "ViewModels[1].K.Value".
        /// The sequence is built lazily, while the caller loops over it.
        /// </summary>
        private IEnumerable<(string Item1, string Item2)> GetBindingsNames(int counter)
        {
            foreach (var item in WellCalibrationParameterFactorViewModel.FactorPropertyNamesMaps.Keys)
            {
                var newBinding = $"{nameof(WellCalibrationParameterRowViewModel.ViewModels)}[{counter}].{item}.Value";

                yield return new ValueTuple<string, string>(WellCalibrationParameterFactorViewModel.FactorPropertyNamesMaps[item], newBinding);
            }
        }

        private CustomDataGridUnitColumn CreateNewUnitColumn(string bindingName,
            FactorHeaderViewModel factorHeaderViewModel, string headerAbbreviation = null)
        {
            // The initial-value column is read-only and has no enabled binding. Every other value
            // column is editable only while the row's Calibrate flag is true.
            var isItInitialValue = factorHeaderViewModel.FactorName == CoreStrings.WellCalibrationParameter_InitialValue;

            var newValueUnitTextColumn = new CustomDataGridUnitColumn
            {
                Header =
                    $"{factorHeaderViewModel.TestName} {Environment.NewLine}{factorHeaderViewModel.FactorName}",
                Binding = CreateBinding(bindingName, BindingMode.TwoWay),
                IsReadOnly = isItInitialValue,
                Width = 95,
                MaxWidth = 95,
                MinWidth = 95
            };

            if (!isItInitialValue)
                newValueUnitTextColumn.IsEnabledBinding = CreateBinding("Calibrate");

            // The only caller never passes an abbreviation, so this sets null.
            DataGridColumnExtension.SetHeaderAbbreviation(newValueUnitTextColumn, headerAbbreviation);

            return newValueUnitTextColumn;
        }

        /// <summary>
        /// The defaults are OneWay with a LostFocus trigger. Callers that write back pass TwoWay,
        /// and where needed they change the trigger afterwards.
        /// </summary>
        private static Binding CreateBinding(string bindingName, BindingMode mode = BindingMode.OneWay)
        {
            return new Binding(bindingName) { Mode = mode, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus};
        }

        /// <summary>
        /// Opening and then immediately committing the binding group makes its bindings validate
        /// and write to their sources right when the box is checked, instead of waiting for focus
        /// to leave.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CalibrationParameterBindingGroup.BeginEdit();
            CalibrationParameterBindingGroup.CommitEdit();
        }
    }
}
