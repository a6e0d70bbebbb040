/*
 * A WPF DataGrid combo-box column that builds its own ComboBox for both display and edit modes. It
 * binds per-row tooltip, read-only, enabled and item-source values, and wraps item sources and
 * selected values in enum-collection converters. It also answers the ICustomDataGridColumnInfo
 * questions about copying, filtering and editing. GenerateElement reuses GenerateEditingElement,
 * so both modes share the same bindings and SelectionChanged/DataContextChanged handlers.
 * ProcessBinding runs when an element is built and again when a row's data context moves from one
 * item to another. With IsNotEnum set, a selection change either commits the row at once or, if
 * ConfirmOperation cannot execute, puts back the previous selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    public class CustomDataGridComboboxColumn : DataGridComboBoxColumn, ICustomDataGridColumnInfo
    {
        /// <summary>
        /// Defaults to false, and while false ComboBox_SelectionChanged returns at once, so a
        /// selection is neither committed nor reverted by this column.
        /// </summary>
        public static readonly DependencyProperty IsNotEnumProperty = DependencyProperty.Register("IsNotEnum", typeof(bool), typeof(CustomDataGridComboboxColumn), new PropertyMetadata(false));
        /// <summary>
        /// Only CanExecute(null) is consulted, as a yes/no gate in ComboBox_SelectionChanged;
        /// Execute is never called in this class.
        /// </summary>
        public static readonly DependencyProperty ConfirmOperationProperty = DependencyProperty.Register("ConfirmOperation", typeof(ICommand), typeof(CustomDataGridComboboxColumn));
        /// <summary>
        /// Read each time a converter is created, both when a selected binding is assigned and in
        /// ProcessBinding, so a change affects only bindings set up afterwards.
        /// </summary>
        public static readonly DependencyProperty UseShortDisplayNameProperty = DependencyProperty.Register("UseShortDisplayName", typeof(bool), typeof(CustomDataGridComboboxColumn));

        public ICommand ConfirmOperation
        {
            get { return (ICommand)GetValue(ConfirmOperationProperty); }
            set { SetValue(ConfirmOperationProperty, value); }
        }

        public bool UseShortDisplayName
        {
            get { return (bool)GetValue(UseShortDisplayNameProperty); }
            set { SetValue(UseShortDisplayNameProperty, value); }
        }

        public bool IsNotEnum
        {
            get { return (bool)GetValue(IsNotEnumProperty); }
            set { SetValue(IsNotEnumProperty, value); }
        }

        /// <summary>
        /// Runs on first use of the type, so Application.Current must exist and hold a resource
        /// keyed by the ComboBox type by then; FindResource throws when the key is missing. The
        /// style built here becomes the default ElementStyle and EditingElementStyle for every
        /// instance of this column.
        /// </summary>
        static CustomDataGridComboboxColumn()
        {
            var style = (Style)Application.Current.FindResource(typeof(ComboBox));
            var combo = new Style(typeof(ComboBox), style);
            // With synchronization off, each row's combo keeps its own selection instead of
            // following the current item of a collection view shared by every row.
            combo.Setters.Add(new Setter(Selector.IsSynchronizedWithCurrentItemProperty, false));
            combo.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(4, 0, 4, 0)));
            combo.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(0)));
            combo.Setters.Add(new Setter(Control.BorderBrushProperty, null));
            combo.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(0)));
            combo.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.White));

            // Watches IsSelected on the nearest DataGridCell ancestor; a selected cell makes the
            // otherwise white combo transparent so the selection highlight shows through.
            var selectedTrigger = new DataTrigger { Binding = new Binding { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridCell), 1), Path = new PropertyPath("IsSelected") } };
            selectedTrigger.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Transparent));
            selectedTrigger.Value = true;
            combo.Triggers.Add(selectedTrigger);

            // Sealed before it is shared as one metadata default across all instances.
            combo.Seal();
            ElementStyleProperty.OverrideMetadata(typeof(CustomDataGridComboboxColumn), new FrameworkPropertyMetadata(combo));
            EditingElementStyleProperty.OverrideMetadata(typeof(CustomDataGridComboboxColumn), new FrameworkPropertyMetadata(combo));
        }

        /// <summary>
        /// These bindings act as templates: ProcessBinding copies each one for the row item and
        /// ignores any whose Path is null.
        /// </summary>
        public Binding IsReadOnlyBinding { get; set; }
        public Binding TooltipBinding { get; set; }
        public Binding IsEnabledBinding { get; set; }
        public Binding ItemsSourceBinding { get; set; }
        /// <summary>
        /// Switches both the conditions offered by FilterConditions and the numeric comparisons in
        /// IsFilterMatch.
        /// </summary>
        public bool AllowNumericFiltering { get; set; }

        #region Copy Paste

        /// <summary>
        /// Returns null for a disabled cell. Otherwise it evaluates ValueBinding against the row
        /// item and, when DisplayMemberPath is set, that path on the result, so the clipboard gets
        /// display text rather than the bound object. Example: a selected object with
        /// DisplayMemberPath "Name" copies its Name. Other cases fall back to the base column.
        /// </summary>
        public override object OnCopyingCellClipboardContent(object item)
        {
            var element = this.GetCellContent(item);
            if (element != null)
            {
                var cell = element.Parent as DataGridCell;
                if (cell != null && cell.IsEnabled == false)
                {
                    return null;
                }

                // The interface cast is required because ValueBinding is implemented explicitly.
                var value = Utilities.GetValueFromBinding(item, ((ICustomDataGridColumnInfo) this).ValueBinding);
                if (value != null && DisplayMemberPath != null)
                {
                    return Utilities.Eval(value, DisplayMemberPath);
                }
            }

            return base.OnCopyingCellClipboardContent(item);
        }

        #endregion

        /// <summary>
        /// Display mode is a live ComboBox built by GenerateEditingElement rather than a text
        /// block; it then swaps to ElementStyle and adds handlers that edit mode does not get.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var combo = (ComboBox)GenerateEditingElement(cell, dataItem);
            combo.Style = ElementStyle;
            combo.PreviewKeyDown += ComboBox_PreviewKeyDown;
            combo.PreviewMouseRightButtonUp += comboBox_PreviewMouseRightButtonUp;
            return combo;
        }

        /// <summary>
        /// Right-clicking a combo selects its row, but only when fewer than two rows are selected,
        /// so a multi-row selection survives a right-click.
        /// </summary>
        private void comboBox_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var combobox = (ComboBox)sender;
            var datagridRow = combobox.TryFindParent<DataGridRow>();
            if (datagridRow != null)
            {
                var index = datagridRow.GetIndex();
                var dataGrid = datagridRow.TryFindParent<CustomDataGrid>();
                if (dataGrid != null && dataGrid.SelectedItems.Count < 2)
                {
                    dataGrid.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// SelectionChanged is hooked before the bindings are applied, so it can fire during setup;
        /// ComboBox_SelectionChanged ignores that because the combo is not loaded yet. ApplyBinding
        /// clears a property whose column binding is null, and SyncColumnProperty copies column
        /// values. ProcessBinding runs last and may replace the ItemsSource copied here with a
        /// converted one.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var combo = new ComboBox { Style = EditingElementStyle };
            combo.SelectionChanged += ComboBox_SelectionChanged;
            combo.DataContextChanged += ComboBox_DataContextChanged;
            ApplyBinding(SelectedItemBinding, combo, Selector.SelectedItemProperty);
            ApplyBinding(SelectedValueBinding, combo, Selector.SelectedValueProperty);
            ApplyBinding(TextBinding, combo, ComboBox.TextProperty);
            SyncColumnProperty(this, combo, Selector.SelectedValuePathProperty, SelectedValuePathProperty);
            SyncColumnProperty(this, combo, ItemsControl.DisplayMemberPathProperty, DisplayMemberPathProperty);
            SyncColumnProperty(this, combo, ItemsControl.ItemsSourceProperty, ItemsSourceProperty);
            SyncColumnProperty(this, combo, ComboBox.IsReadOnlyProperty, IsReadOnlyProperty);
            ProcessBinding(cell, dataItem, combo);
            return combo;
        }

        #region Overridable methods

        /// <summary>
        /// Both overrides put a new enum-collection converter on the incoming Binding before the
        /// base stores it, replacing any converter it already had. Other BindingBase kinds pass
        /// through unchanged.
        /// </summary>
        protected override void OnSelectedValueBindingChanged(BindingBase oldBinding, BindingBase newBinding)
        {
            var binding = newBinding as Binding;
            if (binding != null)
            {
                binding.Converter = GetEnumCollectionSelectedValueConverter();
            }

            base.OnSelectedValueBindingChanged(oldBinding, newBinding);
        }

        protected override void OnSelectedItemBindingChanged(BindingBase oldBinding, BindingBase newBinding)
        {
            var binding = newBinding as Binding;
            if (binding != null)
            {
                binding.Converter = GetEnumCollectionSelectedValueConverter();
            }

            base.OnSelectedItemBindingChanged(oldBinding, newBinding);
        }

        #endregion

        /// <summary>
        /// Applies the optional per-row bindings to the cell, the column and the combo. It is
        /// called when the editing element is generated and again from ComboBox_DataContextChanged
        /// with the new item.
        /// </summary>
        private void ProcessBinding(DataGridCell cell, object dataItem, FrameworkElement editElement)
        {
            // The tooltip binding is set on the cell first and then read back from the cell, so
            // the cell and the combo end up with the same tooltip binding.
            if (TooltipBinding != null && TooltipBinding.Path != null)
            {
                var newBinding = TooltipBinding.Clone(dataItem);
                newBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                ApplyBinding(newBinding, cell, FrameworkElement.ToolTipProperty);

                var cellBinding = BindingOperations.GetBinding(cell, FrameworkElement.ToolTipProperty);
                ApplyBinding(cellBinding, editElement, FrameworkElement.ToolTipProperty);
            }

            // The read-only value flows in a chain: the copy is bound onto the column's
            // IsReadOnly, then onto the combo, then onto the cell's DataGridExtension.IsReadOnly
            // flag, which ComboBox_PreviewKeyDown reads.
            if (IsReadOnlyBinding != null && IsReadOnlyBinding.Path != null)
            {
                var newBinding = IsReadOnlyBinding.Clone(dataItem);
                newBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                ApplyBinding(newBinding, this, IsReadOnlyProperty);

                var columnBinding = BindingOperations.GetBinding(this, IsReadOnlyProperty);
                ApplyBinding(columnBinding, editElement, ComboBox.IsReadOnlyProperty);

                var editElementBinding = BindingOperations.GetBinding(editElement, ComboBox.IsReadOnlyProperty);
                ApplyBinding(editElementBinding, cell, DataGridExtension.IsReadOnlyProperty);
            }

            // Applied only to the cell; a disabled cell also makes OnCopyingCellClipboardContent
            // return null.
            if (IsEnabledBinding != null && IsEnabledBinding.Path != null)
            {
                var newBinding = IsEnabledBinding.Clone(dataItem);
                ApplyBinding(newBinding, cell, UIElement.IsEnabledProperty);
            }

            // The items come from the first source found, in this order: ItemsSourceBinding with a
            // path, then a binding on the column, then the column's plain ItemsSource. Each one
            // passes through the enum-collection converter.
            if (ItemsSourceBinding != null && ItemsSourceBinding.Path != null)
            {
                var newBinding = ItemsSourceBinding.Clone(dataItem);
                newBinding.Converter = GetEnumCollectionItemsSourceConverter();
                ApplyBinding(newBinding, editElement, ItemsControl.ItemsSourceProperty);
            }
            else
            {
                var itemsSourceBinding = BindingOperations.GetBinding(this, ItemsControl.ItemsSourceProperty);
                if (itemsSourceBinding != null)
                {
                    var newBinding = itemsSourceBinding.Clone(dataItem);
                    newBinding.Converter = GetEnumCollectionItemsSourceConverter();
                    ApplyBinding(newBinding, editElement, ItemsControl.ItemsSourceProperty);
                }
                else
                {
                    if (ItemsSource != null)
                    {
                        // A plain ItemsSource is converted once, here, with null target type,
                        // parameter and culture, so later changes to the column's ItemsSource
                        // value do not reach this combo.
                        var converter = GetEnumCollectionItemsSourceConverter();
                        ((ComboBox) editElement).ItemsSource = (IEnumerable) converter.Convert(ItemsSource, null, null, null);
                    }
                }
            }
        }

        private EnumCollectionItemsSourceConverter GetEnumCollectionItemsSourceConverter()
        {
            return new EnumCollectionItemsSourceConverter(UseShortDisplayName);
        }

        private EnumCollectionSelectedValueConverter GetEnumCollectionSelectedValueConverter()
        {
            return new EnumCollectionSelectedValueConverter(UseShortDisplayName);
        }

        /// <summary>
        /// True only when nothing has set the property: no local value, style, binding or
        /// inheritance.
        /// </summary>
        private static bool IsDefaultValue(DependencyObject d, DependencyProperty dp)
        {
            return DependencyPropertyHelper.GetValueSource(d, dp).BaseValueSource == BaseValueSource.Default;
        }

        /// <summary>
        /// Copies the column's current value, not a binding, so later column changes are not seen
        /// by the combo. A property the column never set is cleared instead, leaving the combo's
        /// own default or style value.
        /// </summary>
        internal static void SyncColumnProperty(DependencyObject column, DependencyObject content, DependencyProperty contentProperty, DependencyProperty columnProperty)
        {
            if (IsDefaultValue(column, columnProperty))
            {
                content.ClearValue(contentProperty);
                return;
            }

            content.SetValue(contentProperty, column.GetValue(columnProperty));
        }

        /// <summary>
        /// A null binding clears any existing binding on the target, so a stale binding does not
        /// survive regeneration.
        /// </summary>
        private static void ApplyBinding(BindingBase binding, DependencyObject target, DependencyProperty property)
        {
            if (binding != null)
            {
                BindingOperations.SetBinding(target, property, binding);
            }
            else
            {
                BindingOperations.ClearBinding(target, property);
            }
        }

        /// <summary>
        /// Swallows every key press while the cell's read-only flag is true, so the keyboard cannot
        /// change a read-only selection.
        /// </summary>
        private void ComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var cb = (ComboBox)sender;
            if (cb != null)
            {
                if (cb.Parent is DataGridCell)
                {
                    var cell = cb.Parent as DataGridCell;
                    if ((bool)cell.GetValue(DataGridExtension.IsReadOnlyProperty) == true)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsNotEnum) return;

            var combo = (ComboBox)sender;
            // Skips changes raised while the element is still being built and bound.
            if (!combo.IsLoaded) return;

            var proceed = true;
            if (ConfirmOperation != null)
            {
                proceed = ConfirmOperation.CanExecute(null);
            }

            if (proceed)
            {
                // Commits the combo's binding group at once, so the new value is written without
                // leaving the cell.
                combo.BindingGroup.CommitEdit();
            }
            else
            {
                // Detached while the selection is restored so the revert does not re-enter this
                // handler and ask for confirmation again.
                combo.SelectionChanged -= ComboBox_SelectionChanged;
                // Takes the first removed item, or null when nothing was selected before.
                var previous = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
                combo.SetValue(Selector.SelectedValueProperty, previous);
                combo.SetValue(Selector.SelectedItemProperty, previous);
                combo.SelectionChanged += ComboBox_SelectionChanged;
            }
        }

        /// <summary>
        /// Rebinds only when the context moves between two non-null items, as when a row is reused
        /// for another item. Once the placeholder row for a new item receives a real item, the
        /// handler detaches, so later context changes on that combo are ignored.
        /// </summary>
        private void ComboBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var editElement = (ComboBox)sender;
            if (e.OldValue != null && e.NewValue != null)
            {
                ProcessBinding(editElement.Parent as DataGridCell, e.NewValue, editElement);

                if (e.OldValue.ToString() == "{DataGrid.NewItemPlaceholder}" && e.NewValue != null)
                {
                    editElement.DataContextChanged -= ComboBox_DataContextChanged;
                }
            }
        }

        // ICustomDataGridColumnInfo INTERFACE MEMBERS

        #region ICustomDataGridColumnInfo interface implementation

        BindingBase ICustomDataGridColumnInfo.ValueBinding
        {
            // Prefers SelectedValueBinding; IsFilterMatch reads the two bindings in the reverse
            // order.
            get { return SelectedValueBinding ?? SelectedItemBinding; }
        }

        /// <summary>
        /// Returns a new array on each call; numeric filtering swaps StartWith and Contains for
        /// LessThan and GreaterThan.
        /// </summary>
        public IEnumerable<FilterCondition> FilterConditions
        {
            get
            {
                if (AllowNumericFiltering)
                {
                    return new[] {FilterCondition.Equals, FilterCondition.LessThan, FilterCondition.GreaterThan, FilterCondition.None};
                }
                return new[] {FilterCondition.Equals, FilterCondition.StartWith, FilterCondition.Contains, FilterCondition.None};
            }
        }

        /// <summary>
        /// Check to see if item matches the filter condition
        /// </summary>
        /// <param name="item">item is fetched from the grid</param>
        /// <param name="text">text from the filter header cell </param>
        /// <param name="condition">filter option for comparison</param>
        /// <returns>true indicates the "item" matches the filter conditions in the grid header cell</returns>
        bool ICustomDataGridColumnInfo.IsFilterMatch(object item, string text, FilterCondition condition)
        {
            // None matches every row, and so does blank filter text.
            if (condition == FilterCondition.None)
            {
                return true;
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                // grid cell value
                var propertyValue = Utilities.GetValueFromBinding(item, SelectedItemBinding ?? SelectedValueBinding);
                // A null cell value is compared as an empty string.
                var value = propertyValue == null ? string.Empty : propertyValue.ToString();

                double itemPropertyValue = 0;
                double filterSetting = 0;
                // Numeric only when filtering allows it and both strings parse with
                // NumberStyles.Any in the invariant culture. Example: cell "12.50" and text "12.5"
                // both parse, so Equals goes through AlmostEqual. Cell "abc" does not parse, so it
                // falls back to the string comparisons.
                var valuesAreNumeric = AllowNumericFiltering && double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out itemPropertyValue) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out filterSetting);

                switch (condition)
                {
                    case FilterCondition.Equals:
                        return valuesAreNumeric ? DataHelper.AlmostEqual(itemPropertyValue, filterSetting) : (string.Compare(value, text, StringComparison.OrdinalIgnoreCase) == 0);

                    case FilterCondition.GreaterThan:
                        if (valuesAreNumeric)
                        {
                            return DataHelper.AlmostGreaterThan(itemPropertyValue, filterSetting, 7);
                        }
                        // GreaterThan and LessThan match nothing when either value is non-numeric.
                        break;

                    case FilterCondition.LessThan:
                        if (valuesAreNumeric)
                        {
                            return DataHelper.AlmostLessThan(itemPropertyValue, filterSetting, 7);
                        }
                        break;

                    case FilterCondition.Contains:
                        // Case-sensitive, unlike Equals and StartWith: for "Pump" and "pu",
                        // Contains is false but StartWith is true.
                        return value.Contains(text);

                    case FilterCondition.StartWith:
                        return value.StartsWith(text, StringComparison.OrdinalIgnoreCase);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Check to see if an item is editable
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool ICustomDataGridColumnInfo.AllowEdit(object item)
        {
            // A non-null value from the row's read-only binding decides on its own and must be a
            // bool to cast. Otherwise the column's IsReadOnly decides.
            if (IsReadOnlyBinding != null)
            {
                var val = Utilities.GetValueFromBinding(item, IsReadOnlyBinding);
                if (val != null)
                {
                    return !(bool) val;
                }
            }

            if (IsReadOnly)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set and Get visibility for a column
        /// </summary>
        Visibility ICustomDataGridColumnInfo.Visibility
        {
            // Maps straight to DataGridColumn.Visibility.
            get { return Visibility; }
            set { Visibility = value; }
        }

        #endregion //ICustomDataGridColumnInfo interface implementation
    }
}
