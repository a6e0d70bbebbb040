/*
 * A DataGrid checkbox column that implements ICustomDataGridColumnInfo. It styles its elements
 * from the application's CheckBox style, uses the small input size and offers the Equals and None
 * filter conditions. The optional IsEnabledBinding and IsReadOnlyBinding are cloned for each data
 * item. They are applied to the cell and the generated CheckBox when an element is generated and
 * again when the CheckBox's data context changes. The read-only binding reaches the CheckBox
 * through a reversed MultiOrBoolConverter. AllowEdit evaluates the same bindings directly against
 * an item, and IsFilterMatch matches typed prefixes such as "t" or "fal" against the bound bool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Converters;

namespace Velroren.Production.Engineering.UI.Grid
{
    [ExcludeFromCodeCoverage]
    public class CustomDataGridCheckBoxColumn : DataGridCheckBoxColumn, ICustomDataGridColumnInfo
    {
        #region Fields

        /// <summary>
        /// A single instance is shared by every MultiBinding this column builds. It is created with
        /// Reverse set, so it maps the read-only value onto the CheckBox's IsEnabled.
        /// </summary>
        private readonly IMultiValueConverter _multiOrBoolConverter;
        private Binding _isReadOnlyBinding;

        #endregion

        #region Constructors

        public CustomDataGridCheckBoxColumn()
        {
            // FindResource throws if no CheckBox style resource exists. Both styles are based on
            // it, so per-column setters never alter the shared default.
            var defaultStyle = (Style) Application.Current.FindResource(typeof(CheckBox));

            ElementStyle = new Style(typeof(CheckBox), defaultStyle);
            EditingElementStyle = new Style(typeof(CheckBox), defaultStyle);

            DataGridExtension.SetInputSize(this, SizeDimension.Small);

            FilterConditions = new[]
            {
                FilterCondition.Equals,
                FilterCondition.None
            };

            _multiOrBoolConverter = new MultiOrBoolConverter
            {
                Reverse = true
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter only stores the value. Bindings already applied to generated elements are not
        /// redone, so a change only affects elements that are bound later.
        /// </summary>
        public Binding IsReadOnlyBinding
        {
            get => _isReadOnlyBinding;
            set 
            {
                if (_isReadOnlyBinding != value)
                {
                    _isReadOnlyBinding = value;
                }
            }
        }

        public Binding IsEnabledBinding { get; set; }

        #endregion

        #region Copy/Paste

        /// <summary>
        /// Disabled cells yield null, so nothing is copied from them.
        /// </summary>
        public override object OnCopyingCellClipboardContent(object item)
        {
            var cellContent = GetCellContent(item);
            if (cellContent != null)
            {
                if (cellContent.Parent is DataGridCell cell)
                {
                    if (!cell.IsEnabled)
                        return null;
                }
            }

            return base.OnCopyingCellClipboardContent(item);
        }

        #endregion

        #region Helper methods

        private void ProcessBinding(DataGridCell cell, object dataItem, CheckBox checkBox)
        {
            // Bindings with a null Path are skipped. The cell copies update on PropertyChanged.
            if (IsEnabledBinding != null && IsEnabledBinding.Path != null)
            {
                var enabledBinding1 = IsEnabledBinding.Clone(dataItem);
                enabledBinding1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                ApplyBinding(enabledBinding1, cell, UIElement.IsEnabledProperty);

                var enabledBinding2 = IsEnabledBinding.Clone(dataItem);
                ApplyBinding(enabledBinding2, checkBox, UIElement.IsEnabledProperty);
            }

            // When both bindings are set, the MultiBinding below is applied last and replaces the
            // IsEnabled binding that was just set on the CheckBox.
            if (IsReadOnlyBinding != null && IsReadOnlyBinding.Path != null)
            {
                var readOnlyBinding1 = IsReadOnlyBinding.Clone(dataItem);
                readOnlyBinding1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                ApplyBinding(readOnlyBinding1, cell, DataGridExtension.IsReadOnlyProperty);

                var readOnlyBinding2 = IsReadOnlyBinding.Clone(dataItem);
                var dataBinding = new MultiBinding();
                dataBinding.Bindings.Add(readOnlyBinding2);
                dataBinding.Converter = _multiOrBoolConverter;
                ApplyBinding(dataBinding, checkBox, UIElement.IsEnabledProperty);
            }
        }

        /// <summary>
        /// A null binding clears any existing binding on the target property instead of setting
        /// one.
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

        #endregion

        #region Overrides of DataGridColumn

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var elem = base.GenerateElement(cell, dataItem);

            // Subscribing here lets a reused element, or one created for the new-item row, be
            // rebound when its data item changes.
            elem.DataContextChanged += CheckBox_DataContextChanged;

            ProcessBinding(cell, dataItem, elem as CheckBox);

            return elem;
        }

        protected override void OnBindingChanged(BindingBase oldBinding, BindingBase newBinding)
        {
            if (newBinding is Binding bind)
            {
                // Set so the target raises TargetUpdated whenever the value binding pushes a new
                // value.
                bind.NotifyOnTargetUpdated = true;
            }

            base.OnBindingChanged(oldBinding, newBinding);
        }

        private void CheckBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            // A change away from null is ignored, because GenerateElement has already bound the
            // element for its first item.
            if (e.OldValue != null)
            {
                ProcessBinding(checkBox.Parent as DataGridCell, e.NewValue, checkBox);

                // Once the new-item placeholder is replaced by a real item, the handler detaches,
                // so this element is not rebound again.
                if ((e.OldValue.ToString() == "{DataGrid.NewItemPlaceholder}") && (e.NewValue != null))
                {
                    checkBox.DataContextChanged -= CheckBox_DataContextChanged;
                }
            }
        }

        #endregion

        #region ICustomDataGridColumnInfo implementation

        BindingBase ICustomDataGridColumnInfo.ValueBinding => Binding;
        public IEnumerable<FilterCondition> FilterConditions { get; private set; }

        bool ICustomDataGridColumnInfo.IsFilterMatch(object item, string text, FilterCondition condition)
        {
            // None matches everything, and so does blank text.
            if (condition == FilterCondition.None)
                return true;

            if (!string.IsNullOrWhiteSpace(text))
            {
                var res = false;

                // A case-insensitive prefix of True or False is expanded, so "tr" becomes "True"
                // and "fa" becomes "False".
                if (bool.TrueString.ToLower().StartsWith(text.ToLower()))
                {
                    text = bool.TrueString;
                }
                else if (bool.FalseString.ToLower().StartsWith(text.ToLower()))
                {
                    text = bool.FalseString;
                }

                if (bool.TryParse(text, out res))
                {
                    var val = item.GetValueFromBinding(Binding);
                    if (val != null)
                    {
                        bool value;
                        if (bool.TryParse(val.ToString(), out value) && (condition == FilterCondition.Equals))
                        {
                            return value == res;
                        }
                    }
                }

                // Reached when the text does not parse, the value is null or not a bool, or the
                // condition is not Equals. For example, "xyz" gives false (no match), while "t"
                // against a null value gives true.
                return res;
            }

            return true;
        }

        bool ICustomDataGridColumnInfo.AllowEdit(object item)
        {
            // The column's own IsReadOnly wins. After that a non-null IsEnabledBinding value is
            // returned as is without consulting IsReadOnlyBinding, then the negated read-only
            // value is used, and editing is allowed when neither binding yields a value.
            if (IsReadOnly)
            {
                return false;
            }

            if (IsEnabledBinding != null)
            {
                var resultEnabled = item.GetValueFromBinding(IsEnabledBinding);
                if (resultEnabled != null)
                {
                    return (bool)resultEnabled;
                }
            }

            if (IsReadOnlyBinding != null)
            {
                var resultReadOnly = item.GetValueFromBinding(IsReadOnlyBinding);
                if (resultReadOnly != null)
                {
                    return !(bool)resultReadOnly;
                }
            }

            return true;
        }

        Visibility ICustomDataGridColumnInfo.Visibility
        {
            // Passes straight through to the column's own Visibility.
            get { return Visibility; }
            set { Visibility = value; } 
        }

        #endregion
    }
}
