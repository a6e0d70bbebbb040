/*
 * Adds row filtering and per-row edit checks to the single-click template column, reading item
 * values through ClipboardContentBinding and IsReadOnlyBinding with Utilities.GetValueFromBinding.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI.Grid
{
    public class CustomDataGridTemplateFilterColumn : CustomDataGridTemplateColumn, ICustomDataGridColumnInfo
    {
        public Binding IsEnabledBinding { get; set; } = null;

        public Binding IsReadOnlyBinding { get; set; } = null;

        #region ICustomDataGridColumnInfo
        BindingBase ICustomDataGridColumnInfo.ValueBinding => ClipboardContentBinding;

        public IEnumerable<FilterCondition> FilterConditions { get; protected set; }

        /// <summary>
        /// None, and blank or whitespace filter text, match every item. Otherwise the value read
        /// through ClipboardContentBinding becomes an empty string when null, and both sides are
        /// lower-cased, so Contains ignores case too: text "ab" matches an item value "XAbc" for
        /// Contains but not for StartWith.
        /// </summary>
        bool ICustomDataGridColumnInfo.IsFilterMatch(object item, string text, FilterCondition condition)
        {
            if (condition == FilterCondition.None)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(text))
            {
                var itemValue = Utilities.GetValueFromBinding(item, ClipboardContentBinding);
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

        bool ICustomDataGridColumnInfo.AllowEdit(object item)
        {
            // A read-only column refuses every item; otherwise a non-null IsReadOnlyBinding result
            // decides, true blocking the edit, while a missing binding or a null result allows it.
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
        #endregion ICustomDataGridColumnInfo
    }
}
