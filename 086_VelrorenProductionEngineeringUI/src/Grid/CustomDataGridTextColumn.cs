/*
 * A text column that builds its display TextBlock and editing TextBox styles on the application's
 * implicit styles, and gives each generated cell preview handlers for single-click editing,
 * read-only enforcement and numeric key filtering. Per-row enabled and read-only state from
 * IsEnabledBinding and IsReadOnlyBinding is put on the cell by ProcessBinding when an element is
 * generated and again when a reused element gets a new data context. Sorting goes to a supplied
 * action or sorts by the enabled flag first, and cells matching DefaultValue are painted blue.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.UI.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    [DebuggerDisplay("{Header.ToString()}")]
    public class CustomDataGridTextColumn : DataGridTextColumn, ICustomDataGridColumnInfo, ICustomDataGridSortableColumn
    {
        /// <summary>
        /// Optional per-row enabled flag: ProcessBinding puts a per-item Clone of it on the cell's
        /// IsEnabled, and OnSorting uses its path as the primary sort key when no
        /// TextSortDescriptionAction is set.
        /// </summary>
        public Binding IsEnabledBinding { get; set; } = null;

        /// <summary>
        /// Optional per-row read-only flag: a per-item Clone goes on the cell's
        /// DataGridExtension.IsReadOnlyProperty, which the text-input handler checks, and AllowEdit
        /// evaluates it; when set, the editing TextBox's read-only state comes from ProcessBinding
        /// rather than the column's IsReadOnly.
        /// </summary>
        public Binding IsReadOnlyBinding { get; set; } = null;

        /// <summary>
        /// Read only by CheckForDefault: null skips the numeric default check, a blank value
        /// compares raw numbers, and any other value enables conversion to SI.
        /// </summary>
        protected virtual string Measurement { get; set; }
        /// <summary>
        /// A blank symbol makes CheckForDefault use the active UI system's symbol for Measurement.
        /// </summary>
        protected virtual string DisplaySymbol
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// When null, CheckForDefault never converts; otherwise its symbol list decides whether the
        /// display symbol is converted.
        /// </summary>
        protected virtual ICustomUnitConverter Converter { get; } = null;

        /// <summary>
        /// OnBindingChanged copies this onto each Binding at the moment it is assigned, so it must
        /// be set before Binding; changing it later leaves an existing binding's trigger as it was.
        /// </summary>
        public static readonly DependencyProperty DefaultUpdateSourceTriggerProperty =
            DependencyProperty.Register("DefaultUpdateSourceTrigger", typeof(UpdateSourceTrigger), typeof(CustomDataGridTextColumn), new PropertyMetadata(UpdateSourceTrigger.PropertyChanged));
        public UpdateSourceTrigger DefaultUpdateSourceTrigger
        {
            get
            {
                return (UpdateSourceTrigger)GetValue(DefaultUpdateSourceTriggerProperty);
            }
            set
            {
                SetValue(DefaultUpdateSourceTriggerProperty, value);
            }
        }

        /// <summary>
        /// When set, OnSorting hands the items, SortMemberPath and the chosen direction to this
        /// action and reports the sort as handled.
        /// </summary>
        public static readonly DependencyProperty TextSortDescriptionActionProperty =
            DependencyProperty.Register("TextSortDescriptionAction", typeof(Action<ItemCollection, string, System.ComponentModel.ListSortDirection>), typeof(CustomDataGridTextColumn), new PropertyMetadata(null));
        public Action<ItemCollection, string, ListSortDirection> TextSortDescriptionAction
        {
            get
            {
                return (Action<ItemCollection, string, ListSortDirection>)GetValue(TextSortDescriptionActionProperty);
            }
            set
            {
                SetValue(TextSortDescriptionActionProperty, value);
            }
        }

        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register("DefaultValue", typeof(object), typeof(CustomDataGridTextColumn), new PropertyMetadata(null));

        public object DefaultValue
        {
            get { return GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        #region Constructor
        public CustomDataGridTextColumn()
        {
            DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Style textStyle = null;
            Style textboxStyle = null;
            // Without a running Application both new styles have no base style, so only the
            // setters below apply.
            if (Application.Current != null)
            {
                textStyle = (Style)Application.Current.FindResource(typeof(TextBlock));
                textboxStyle = (Style)Application.Current.FindResource(typeof(TextBox));
            }

            var elementStyle = new Style(typeof(TextBlock), textStyle);
            // NaN height means automatic sizing, overriding any fixed height from the base style.
            elementStyle.Setters.Add(new Setter(FrameworkElement.HeightProperty, double.NaN));
            elementStyle.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(0)));
            elementStyle.Setters.Add(new Setter(TextBlock.PaddingProperty, new Thickness(3d, 0, 0, 0)));
            ElementStyle = elementStyle;

            var editingElementStyle = new Style(typeof(TextBox), textboxStyle);
            editingElementStyle.Setters.Add(new Setter(FrameworkElement.HeightProperty, double.NaN));
            editingElementStyle.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(0)));
            editingElementStyle.Setters.Add(new Setter(TextBox.PaddingProperty, new Thickness(0)));
            editingElementStyle.Setters.Add(new Setter(TextBox.BorderThicknessProperty, new Thickness(0)));
            // MaxLength limits typed and pasted input to 255 characters; values set through the
            // binding are not cut.
            editingElementStyle.Setters.Add(new Setter(TextBox.MaxLengthProperty, 255));
            EditingElementStyle = editingElementStyle;
            // While the owning cell is selected the editing TextBox turns transparent, so the
            // cell's selection background shows through.
            var dataTrigger = new DataTrigger();
            dataTrigger.Binding = new Binding { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridCell), 1), Path = new PropertyPath("IsSelected") };
            dataTrigger.Setters.Add(new Setter(TextBox.BackgroundProperty, Brushes.Transparent));
            dataTrigger.Value = true;
            editingElementStyle.Triggers.Add(dataTrigger);

            FilterConditions = new[] { FilterCondition.Contains, FilterCondition.Equals, FilterCondition.StartWith, FilterCondition.None };
        }
        #endregion Constructor

        #region Clipboard Handling
        /// <summary>
        /// Disabled cells copy as null and a realized TextBlock copies its displayed text; when the
        /// row has no generated content, or the content is not a TextBlock, the base column
        /// decides.
        /// </summary>
        public override object OnCopyingCellClipboardContent(object item)
        {
            var cellContent = GetCellContent(item);
            if (cellContent != null)
            {
                if (cellContent.Parent is DataGridCell parentDataGridCell && !parentDataGridCell.IsEnabled) return null;
                if (cellContent is TextBlock cellTextBlock) return cellTextBlock.Text;
            }

            return base.OnCopyingCellClipboardContent(item);
        }
        #endregion Clipboard Handling

        /// <summary>
        /// Returns true when it set the order itself. The direction is SortDirection, or Ascending
        /// when unset, flipped when reverseCurrentOrder is true (Ascending with reverse gives
        /// Descending) and stored back. The action path hands the sort off; the enabled path
        /// replaces all sort descriptions; with neither, it returns false and changes nothing.
        /// </summary>
        public virtual bool OnSorting(IEnumerable itemsSource, ItemCollection items, bool reverseCurrentOrder)
        {
            if (TextSortDescriptionAction != null)
            {
                var direction = SortDirection ?? ListSortDirection.Ascending;
                if (reverseCurrentOrder)
                    direction = direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                SortDirection = direction;
                TextSortDescriptionAction(items, SortMemberPath, direction);
                return true;
            }
            else if (IsEnabledBinding != null && IsEnabledBinding.Path != null)
            {
                var direction = SortDirection ?? ListSortDirection.Ascending;
                if (reverseCurrentOrder)
                    direction = direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                SortDirection = direction;
                // Only leading and trailing brackets are trimmed, so an indexer path "[Enabled]"
                // becomes "Enabled".
                var firstColumnPath = IsEnabledBinding.Path.Path.Trim(new char[] { '[', ']' });

                // The enabled flag sorts opposite to the main direction, so ascending puts true,
                // enabled rows first. With an InverseBoolConverter of exactly that type the bound
                // value means the opposite, so it keeps the main direction and ascending puts
                // false first.
                var firstColumnDirection = direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                if (IsEnabledBinding.Converter != null && IsEnabledBinding.Converter.GetType() == typeof(InverseBoolConverter))
                    firstColumnDirection = direction;
                // Clearing first makes the enabled flag the primary key and SortMemberPath the
                // secondary one.
                items.SortDescriptions.Clear();
                items.SortDescriptions.Add(new SortDescription(firstColumnPath, firstColumnDirection));
                items.SortDescriptions.Add(new SortDescription(SortMemberPath, direction));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a plain Binding is changed, and the object itself is modified, so any place sharing
        /// that instance also gets data-error validation and this trigger.
        /// </summary>
        protected override void OnBindingChanged(BindingBase oldBinding, BindingBase newBinding)
        {
            if (newBinding is Binding binding)
            {
                binding.ValidatesOnDataErrors = true;
                binding.UpdateSourceTrigger = DefaultUpdateSourceTrigger;
            }
            base.OnBindingChanged(oldBinding, newBinding);
        }

        #region Private helper methods

        /// <summary>
        /// A null target does nothing; a null binding clears the property's current binding.
        /// </summary>
        protected static void ApplyBinding(BindingBase binding, DependencyObject target, DependencyProperty property)
        {
            if (target != null)
            {
                if (binding == null) BindingOperations.ClearBinding(target, property);
                else BindingOperations.SetBinding(target, property, binding);
            }
        }

        /// <summary>
        /// Numeric subclasses return true to enable key filtering in the key-down handler and the
        /// validation fix after a data context change.
        /// </summary>
        protected virtual bool IsNumeric()
        {
            return false;
        }

        #endregion Private helper methods

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The new style is based on the cell's current one so its setters survive, but it is
            // assigned only when HasCellHandlers finds none of this column's handlers.
            var dataGridCellStyle = new Style(typeof(CustomDataGridCell), cell.Style);
            dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(DataGridCell_PreviewMouseLeftButtonDown)));
            dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewTextInputEvent, new TextCompositionEventHandler(DataGridCell_PreviewTextInputEvent)));
            dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewKeyDownEvent, new KeyEventHandler(DataGridCell_PreViewKeyDownEvent)));

            if (!HasCellHandlers(cell))
                cell.Style = dataGridCellStyle;
            var baseElement = base.GenerateElement(cell, dataItem);
            // Generated elements can be reused for other rows, so this handler reapplies per-row
            // bindings and the default check on each new data context; ProcessBinding below covers
            // the first item.
            baseElement.DataContextChanged += TextBlock_DataContextChanged;
            ProcessBinding(cell, dataItem, baseElement);
            return baseElement;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var dataGridCellStyle = new Style(typeof(CustomDataGridCell), cell.Style);
            dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(DataGridCell_PreviewMouseLeftButtonDown)));
            dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewTextInputEvent, new TextCompositionEventHandler(DataGridCell_PreviewTextInputEvent)));
            dataGridCellStyle.Setters.Add(new EventSetter(UIElement.PreviewKeyDownEvent, new KeyEventHandler(DataGridCell_PreViewKeyDownEvent)));

            if (!HasCellHandlers(cell))
                cell.Style = dataGridCellStyle;
            var baseElement = base.GenerateEditingElement(cell, dataItem);
            var textBox = baseElement as TextBox;
            if (textBox != null)
            {
                textBox.DataContextChanged += TextBox_DataContextChanged;
                textBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;
                textBox.Style = EditingElementStyle;
                // Without IsReadOnlyBinding the TextBox copies the column's IsReadOnly once, at
                // creation; with it, read-only state is bound per row.
                if (IsReadOnlyBinding == null)
                {
                    textBox.IsReadOnly = IsReadOnly;
                }
                else
                {
                    ProcessBinding(cell, dataItem, textBox);
                }
                DataObject.AddPastingHandler(textBox, OnPaste);
            }
            return baseElement;
        }

        /// <summary>
        /// Runs only for a CustomDataGrid with FixTextBoxValidationBehavior on, for a numeric
        /// column, and while no Ctrl key is held.
        /// </summary>
        private void FixTextBoxValidationErrors(TextBox textBox, DataGridCell cell)
        {
            var grid = DataGridOwner as CustomDataGrid;
            if (grid == null || !grid.FixTextBoxValidationBehavior) return;

            if (!IsNumeric() || Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            DataGridCellExtension.FixTextBoxValidationError(cell, textBox);
        }

        /// <summary>
        /// Non-text data passes. For unit columns the whole clipboard text must parse as a double
        /// in the current culture or the paste is cancelled: "12" passes, "abc" or a missing string
        /// is rejected. Other columns accept any text.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            bool isText = e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true);
            if (!isText) return;
            var text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;
            var value = 0d;
            if (this is CustomDataGridUnitColumn)
            {
                bool allowed = double.TryParse(text, out value);
                if (!allowed)
                    e.CancelCommand();
            }
        }

        protected virtual void ProcessBinding(DataGridCell cell, object dataItem, FrameworkElement element)
        {
            if ((cell == null) || (dataItem == null) || (element == null)) return;
            if (IsReadOnlyBinding != null && IsReadOnlyBinding.Path != null)
            {
                var textBox = element as TextBox;
                if (textBox != null)
                {
                    // This reads the binding on the column's own IsReadOnly property, not
                    // IsReadOnlyBinding; when that property is unbound, the TextBox's IsReadOnly
                    // binding is cleared.
                    var isReadOnlyBinding = BindingOperations.GetBinding(this, IsReadOnlyProperty);
                    ApplyBinding(isReadOnlyBinding, textBox, TextBoxBase.IsReadOnlyProperty);
                }
                var dataGridExtensionIsReadOnlyBinding = IsReadOnlyBinding.Clone(dataItem);
                ApplyBinding(dataGridExtensionIsReadOnlyBinding, cell, DataGridExtension.IsReadOnlyProperty);
            }
            if (IsEnabledBinding != null && IsEnabledBinding.Path != null)
            {
                var enabledBinding = IsEnabledBinding.Clone(dataItem);
                ApplyBinding(enabledBinding, cell, UIElement.IsEnabledProperty);
            }
        }

        /// <summary>
        /// Writes the text to the source when focus has left, so an edit is saved even when the
        /// binding's trigger would wait; nothing happens while the TextBox still has keyboard
        /// focus.
        /// </summary>
        void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null || textBox.IsKeyboardFocused) return;

            var binding = textBox.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
            {
                binding.UpdateSource();
            }
        }

        private void TextBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var box = sender as TextBox;
            if (box == null) return;

            // The validation fix is posted through BeginInvoke rather than run inline; without a
            // registered service it is skipped.
            var displayService = ServiceDirectory.GetService<IInvokeMethodService>();
            displayService?.BeginInvoke(() => FixTextBoxValidationErrors(box, box.Parent as DataGridCell), PipesimDispatcherPriority.Normal);
            // A first data context is already handled by GenerateEditingElement, so only later
            // changes reapply per-row bindings.
            if (e.OldValue == null) return;
            ProcessBinding(box.Parent as DataGridCell, e.NewValue, box);
            // Once an IsInvalidItem context is replaced by a real item the handler unsubscribes,
            // and later changes no longer reapply bindings or post the fix.
            if (e.OldValue.IsInvalidItem() && e.NewValue != null)
            {
                box.DataContextChanged -= TextBox_DataContextChanged;
            }
        }

        private void TextBlock_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = sender as TextBlock;

            // The value comes through ValueBinding, which is the column Binding; the cast always
            // succeeds because this class implements the interface.
            if (e.NewValue != null && textBlock != null && DefaultValue != null)
            {
                var get = this as ICustomDataGridColumnInfo;

                if (get != null)
                {
                    var itemValueObj = Utilities.GetValueFromBinding(e.NewValue, get.ValueBinding);
                    CheckForDefault(textBlock, itemValueObj);
                }
            }
            // As in the TextBox handler, a first context is skipped and the handler unsubscribes
            // once an IsInvalidItem context is replaced by an item.
            if (e.OldValue != null && textBlock != null)
            {
                ProcessBinding(textBlock.Parent as DataGridCell, e.NewValue, textBlock);
                if (e.OldValue.IsInvalidItem() && e.NewValue != null)
                {
                    textBlock.DataContextChanged -= TextBlock_DataContextChanged;
                }
            }
        }

        /// <summary>
        /// True when the cell's style already carries this column's handlers from an earlier pass.
        /// Such a cell keeps its style, so passes do not stack styles and handlers.
        /// </summary>
        private bool HasCellHandlers(DataGridCell cell)
        {
            // Delegate equality needs the same target and method, so only setters added by this
            // column instance count.
            var handler = new MouseButtonEventHandler(DataGridCell_PreviewMouseLeftButtonDown);
            return cell.Style != null && cell.Style.Setters.OfType<EventSetter>().Any(s => Equals(s.Handler, handler));
        }

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridCell = sender as DataGridCell;
            DataGridCellExtension.PerformSingleClickAction<TextBox>(dataGridCell);
        }
        /// <summary>
        /// Typed characters are swallowed when the cell's attached read-only flag or its own
        /// IsReadOnly is true, so the TextBox never sees them.
        /// </summary>
        private void DataGridCell_PreviewTextInputEvent(object sender, TextCompositionEventArgs e)
        {
            var dataGridCell = sender as DataGridCell;
            if (dataGridCell != null)
            {
                if ((bool)dataGridCell.GetValue((DataGridExtension.IsReadOnlyProperty)) || dataGridCell.IsReadOnly)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Delete, Backspace and Ctrl+V change text without raising text input, so they are blocked
        /// here while an internally read-only cell is editing.
        /// </summary>
        private void DataGridCell_PreViewKeyDownEvent(object sender, KeyEventArgs e)
        {
            var cell = sender as CustomDataGridCell;
            if (cell == null) return;
            if (e.Key == Key.Delete || e.Key == Key.Back || ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.V))
            {
                if (cell.IsInternalReadOnly && cell.IsEditing)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (IsNumeric() && !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
            {
                var textBox = cell.Content as TextBox;
                var textBlock = cell.Content as TextBlock;
                string text = null;
                var caretIndex = 0;
                if (textBox != null)
                {
                    text = textBox.Text.ToLower();
                    caretIndex = textBox.CaretIndex;
                }
                if (textBlock != null)
                {
                    text = textBlock.Text.ToLower();
                }

                if (text == null) return;

                e.Handled = Utilities.CharacterHandled(text, e.Key, caretIndex);
            }
        }

        /// <summary>
        /// NumberStyles.Any in the current culture accepts signs, thousands separators, currency
        /// symbols and exponents: under en-US "1,234.5" gives (true, 1234.5), and a failed parse
        /// gives (false, 0).
        /// </summary>
        private (bool Item1, double Item2) GetDoubleFromString(string text)
        {
            var parsed = double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var parsedValue);
            return (parsed, parsedValue);
        }

        /// <summary>
        /// Non-string values are ignored. A DefaultValue that does not parse as a number is
        /// compared with the cell text by Equals, so a string default "None" highlights a cell
        /// showing "None". A numeric default needs a non-null Measurement; NaN on either side stops
        /// the check, the cell value is converted from the display unit to SI when Converter lists
        /// that symbol, and a result almost equal to the default turns the text blue.
        /// </summary>
        private void CheckForDefault(TextBlock textBlock, object itemValue)
        {
            if (DefaultValue == null || textBlock == null) return;

            if (!(itemValue is string itemValueString)) return;
            var valueInUnitsTuple = GetDoubleFromString(DefaultValue.ToString());

            if (!valueInUnitsTuple.Item1)
            {
                if (DefaultValue.Equals(itemValueString))
                {
                    textBlock.Foreground = Brushes.Blue;
                }
                return;
            }
            if (Measurement == null) return;

            // With Measurement empty, a default "5" and cell text "5.0" both parse to 5 and match
            // with no conversion.
            var hasValueConverter = !string.IsNullOrWhiteSpace(Measurement);
            var itemValueTuple = GetDoubleFromString(itemValueString);
            var valueInUnits = valueInUnitsTuple.Item2;
            if (!itemValueTuple.Item1) return;
            if (DataHelper.IsNaN(itemValueTuple.Item2) || DataHelper.IsNaN(valueInUnits)) return;

            var valueInSI = itemValueTuple.Item2;
            if (hasValueConverter)
            {
                var displaySymbol = string.IsNullOrWhiteSpace(DisplaySymbol) ? UnitsHelper.GetCurrentOrDefaultUISystemActiveSymbol(Measurement) : DisplaySymbol;
                if (!string.IsNullOrWhiteSpace(displaySymbol))
                {
                    if (Converter != null && Converter.GetSymbols().Contains(displaySymbol))
                    {
                        var converter = UnitConverterProvider.ConvertCustomToSI(Measurement, displaySymbol);
                        valueInSI = converter.Convert(valueInSI);
                    }
                }
            }
            if (DataHelper.IsNaN(valueInSI)) return;
            if (DataHelper.AlmostEqual(valueInSI, valueInUnits))
                textBlock.Foreground = Brushes.Blue;
        }
        #region Implements ICustomDataGridColumnInfo
        BindingBase ICustomDataGridColumnInfo.ValueBinding => Binding;

        public IEnumerable<FilterCondition> FilterConditions { get; protected set; }

        /// <summary>
        /// Same rules as the template filter column but reading through Binding: None or blank text
        /// matches all, and all three conditions ignore case.
        /// </summary>
        bool ICustomDataGridColumnInfo.IsFilterMatch(object item, string text, FilterCondition condition)
        {
            if (condition == FilterCondition.None)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(text))
            {
                var itemValue = Utilities.GetValueFromBinding(item, Binding);
                var itemText = itemValue == null ? string.Empty : itemValue.ToString().ToLower();

                var conditionText = text.ToLower();
                switch (condition)
                {
                    case FilterCondition.Equals:
                        return string.Compare(itemText, conditionText, System.StringComparison.OrdinalIgnoreCase) == 0;
                    case FilterCondition.StartWith:
                        return itemText.StartsWith(conditionText, System.StringComparison.OrdinalIgnoreCase);
                    case FilterCondition.Contains:
                        return itemText.Contains(conditionText);
                    default:
                        return false;
                }
            }
            else return true;
        }

        /// <summary>
        /// Column IsReadOnly wins; otherwise a non-null IsReadOnlyBinding result decides, and a
        /// missing binding or a null result allows editing.
        /// </summary>
        bool ICustomDataGridColumnInfo.AllowEdit(object item)
        {
            if (IsReadOnly) return false;
            if (IsReadOnlyBinding != null)
            {
                var isReadOnlyBindingResult = Utilities.GetValueFromBinding(item, IsReadOnlyBinding);
                if (isReadOnlyBindingResult != null) return !(bool)isReadOnlyBindingResult;
            }
            return true;
        }

        Visibility ICustomDataGridColumnInfo.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }
        #endregion Implements ICustomDataGridColumnInfo
    }
}
