/*
 * Extends ValueContentItem with an object Value plus display flags, and ties Value to the base
 * class's status and validation hooks. Every change of Value runs OnValueChanged, which may
 * forward the value to CommandParameter and then recomputes ValueStatus by comparing Value with
 * ValueDefault as text. Validation errors are read from the DataContext through IDataErrorInfo,
 * using the path of the binding on Value, and fall back to the base lookup otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.UI.Primitives
{
    public class LabledStringContentItem : ValueContentItem
    {
        /// <summary>
        /// The only dependency property here with a change callback; every effective change runs
        /// OnValueChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ValueContentItem), new FrameworkPropertyMetadata(OnValueChanged));

        public static readonly DependencyProperty AllowMultiLineProperty =
            DependencyProperty.Register("AllowMultiLine", typeof(bool), typeof(LabledStringContentItem), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsSecuredProperty =
            DependencyProperty.Register("IsSecured", typeof(bool), typeof(LabledStringContentItem));

        public static readonly DependencyProperty IgnoreLabelProperty =
            DependencyProperty.Register("IgnoreLabel", typeof(bool), typeof(LabledStringContentItem));

        public static readonly DependencyProperty IgnoreValueProperty =
            DependencyProperty.Register("IgnoreValue", typeof(bool), typeof(LabledStringContentItem), new UIPropertyMetadata(false));

        /// <summary>
        /// Defaults to true, unlike the other boolean flags here, which default to false.
        /// </summary>
        public static readonly DependencyProperty LostFocusUpdateSourceTriggerProperty =
            DependencyProperty.Register("LostFocusUpdateSourceTrigger", typeof(bool), typeof(LabledStringContentItem), new PropertyMetadata(true));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool AllowMultiLine
        {
            get { return (bool)GetValue(AllowMultiLineProperty); }
            set { SetValue(AllowMultiLineProperty, value); }
        }

        public bool IsSecured
        {
            get { return (bool)GetValue(IsSecuredProperty); }
            set { SetValue(IsSecuredProperty, value); }
        }

        public bool IgnoreLabel
        {
            get { return (bool)GetValue(IgnoreLabelProperty); }
            set { SetValue(IgnoreLabelProperty, value); }
        }

        public bool IgnoreValue
        {
            get { return (bool)GetValue(IgnoreValueProperty); }
            set { SetValue(IgnoreValueProperty, value); }
        }

        public bool LostFocusUpdateSourceTrigger
        {
            get { return (bool)GetValue(LostFocusUpdateSourceTriggerProperty); }
            set { SetValue(LostFocusUpdateSourceTriggerProperty, value); }
        }

        public static readonly DependencyProperty SensitivityAutomationProperty =
            DependencyProperty.Register("SensitivityAutomation", typeof(object), typeof(LabledStringContentItem));
        public object SensitivityAutomation
        {
            get { return GetValue(SensitivityAutomationProperty); }
            set { SetValue(SensitivityAutomationProperty, value); }
        }

        /// <summary>
        /// Resolves the error by the binding path of Value rather than by propertyName: with Value
        /// bound to a path Name and a DataContext implementing IDataErrorInfo, the result is that
        /// object's error for Name.
        /// </summary>
        protected override string OnPropertyError(string propertyName)
        {
            IDataErrorInfo dataErrorInfo = DataContext as IDataErrorInfo;

            if (dataErrorInfo != null)
            {
                Binding binding = BindingOperations.GetBinding(this, ValueProperty);

                // GetBinding returns null when Value is unbound or bound through something other
                // than a plain Binding, and in that case the base lookup is used.
                if (binding != null)
                {
                    string bindingName = binding.Path.Path;
                    if (!string.IsNullOrWhiteSpace(bindingName))
                    {
                        return dataErrorInfo[bindingName];
                    }
                }
            }

            return base.OnPropertyError(propertyName);
        }

        protected override void OnUpdateValueStatus()
        {
            string defaultValue = this.ValueDefault == null ? null : this.ValueDefault.ToString();
            string currentValue = this.Value == null ? null : this.Value.ToString();
            // Compares as text ignoring case, so a default of True and a value of true count as
            // equal, and two nulls also match; isChanged is true exactly when they match, which
            // selects Default.
            bool isChanged = String.Compare(defaultValue, currentValue, StringComparison.OrdinalIgnoreCase) == 0;
            ValueStatus = isChanged ? Common.ValueStatus.Default : Common.ValueStatus.Changed;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledStringContentItem contentItem = (LabledStringContentItem)d;
            if (contentItem != null)
            {
                // For directory-picking dialogs the current value is also passed as the command
                // parameter, before the status is recomputed.
                if (contentItem.CommandDialogType == DialogType.OpenDirectory)
                {
                    contentItem.CommandParameter = contentItem.Value;
                }

                contentItem.OnUpdateValueStatus();
            }
        }
    }
}
