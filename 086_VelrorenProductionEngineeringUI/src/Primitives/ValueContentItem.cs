using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>
    /// An abstraction of a value content item.
    /// </summary>
    public class ValueContentItem : FrameworkContentElement, IDataErrorInfo
    {
        /// <summary>
        /// Identifies the <see cref="Label"/>.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(String), typeof(ValueContentItem));
        /// <summary>
        /// The metadata has no default, so IsReadOnly starts as false.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(Boolean), typeof(ValueContentItem));

        /// <summary>
        /// Identifies the <see cref="Margin"/>.  The default value is 0,1,0,0.
        /// </summary>
        public static readonly DependencyProperty MarginProperty = DependencyProperty.Register("Margin", typeof(Thickness), typeof(ValueContentItem), new UIPropertyMetadata(new Thickness(0, 1, 0, 0)));
        /// <summary>
        /// This becomes the Width metadata default, so changing it resizes every item that does not
        /// set Width.
        /// </summary>
        public const double DEFAULTWIDTH = 370;

        /// <summary>
        /// Identifies the <see cref="Width"/>.  The default value is 370.
        /// </summary>
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(ValueContentItem), new UIPropertyMetadata(DEFAULTWIDTH));

        /// <summary>
        /// This becomes the MaxLength metadata default for every item that does not set its own.
        /// </summary>
        public const int DEFAULT_MAX_LENGTH = 255;

        /// <summary>
        /// Identifies the <see cref="MaxLength"/>.  The default value is 255.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(ValueContentItem), new UIPropertyMetadata(DEFAULT_MAX_LENGTH));

        /// <summary>
        /// Identifies the <see cref="CommandContent"/>.  The default value is "..."(3 dots).
        /// </summary>
        public static readonly DependencyProperty CommandContentProperty = DependencyProperty.Register("CommandContent", typeof(Object), typeof(ValueContentItem), new PropertyMetadata(CoreStrings.DotDotDot));

        /// <summary>
        /// Identifies the <see cref="CommandParameter"/>.  The default value is null.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(Object), typeof(ValueContentItem), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Command"/>.  The default value is null.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ValueContentItem), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="CommandDialogType"/>.
        /// </summary>
        public static readonly DependencyProperty CommandDialogTypeProperty = DependencyProperty.Register("CommandDialogType", typeof(DialogType), typeof(ValueContentItem), new FrameworkPropertyMetadata(OnValueExternalInfoCommandDialogTypeChanged));

        /// <summary>
        /// Identifies the <see cref="ValueReturnToDefaultCommand"/>.  The default value is null.
        /// </summary>
        public static readonly DependencyProperty ValueReturnToDefaultCommandProperty = DependencyProperty.Register("ValueReturnToDefaultCommand", typeof(ICommand), typeof(ValueContentItem));

        /// <summary>
        /// Identifies the <see cref="ValueDefault"/>.  The default value is null.
        /// </summary>
        public static readonly DependencyProperty ValueDefaultProperty = DependencyProperty.Register("ValueDefault", typeof(Object), typeof(ValueContentItem), new FrameworkPropertyMetadata(OnValueDefaultChanged));

        /// <summary>
        /// Identifies the <see cref="ValueStatus"/>.
        /// </summary>
        public static readonly DependencyProperty ValueStatusProperty = DependencyProperty.Register("ValueStatus", typeof(ValueStatus), typeof(ValueContentItem));

        /// <summary>
        /// The label of a content item.
        /// </summary>
        public String Label
        {
            get { return (String)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// The Margin of the content item.
        /// </summary>
        public Thickness Margin
        {
            get { return (Thickness)GetValue(MarginProperty); }
            set { SetValue(MarginProperty, value); }
        }

        /// <summary>
        /// The Width of the content control.
        /// </summary>
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// The MaxLength of the content control.
        /// </summary>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// The command bound to the button.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// The command content text.
        /// </summary>
        public Object CommandContent
        {
            get { return GetValue(CommandContentProperty); }
            set { SetValue(CommandContentProperty, value); }
        }

        /// <summary>
        /// The command parameter is the input that will be passed into the dialog context or user defined method.
        /// </summary>
        public Object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Declare a value context's type.  It might be a CROM, or just a single value normal context.
        /// </summary>
        public DialogType CommandDialogType
        {
            get { return (DialogType)GetValue(CommandDialogTypeProperty); }
            set { SetValue(CommandDialogTypeProperty, value); }
        }

        /// <summary>
        /// The command is bound to return the value to default values.
        /// </summary>
        public ICommand ValueReturnToDefaultCommand
        {
            get { return (ICommand)GetValue(ValueReturnToDefaultCommandProperty); }
            // The setter is private. The command is created only in OnValueDefaultChanged, when
            // ValueDefault becomes non-null. Setting ValueDefault back to null keeps the previous
            // command.
            private set { SetValue(ValueReturnToDefaultCommandProperty, value); }
        }

        /// <summary>
        /// The content item's default value.
        /// </summary>
        public Object ValueDefault
        {
            get { return GetValue(ValueDefaultProperty); }
            set { SetValue(ValueDefaultProperty, value); }
        }

        /// <summary>
        /// Declare a value's status.
        /// </summary>
        public ValueStatus ValueStatus
        {
            get { return (ValueStatus)GetValue(ValueStatusProperty); }
            set { SetValue(ValueStatusProperty, value); }
        }

        /// <summary>
        /// The ToolTip metadata is overridden so that OnToolTipPropertyChanged runs for this type.
        /// </summary>
        static ValueContentItem()
        {
            FrameworkContentElement.ToolTipProperty.OverrideMetadata(typeof(ValueContentItem), new FrameworkPropertyMetadata(OnToolTipPropertyChanged));
        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public ValueContentItem()
        {
            // Removing a handler that is not attached does nothing, so each pair leaves exactly
            // one subscription.
            this.Loaded -= new RoutedEventHandler(ValueContentItem_Loaded);
            this.Loaded += new RoutedEventHandler(ValueContentItem_Loaded);
            this.Unloaded -= new RoutedEventHandler(ValueContentItem_Unloaded);
            this.Unloaded += new RoutedEventHandler(ValueContentItem_Unloaded);
        }

        #region IDataErrorInfo
        /// <summary>
        /// Always an empty string.
        /// </summary>
        public string Error { get { return string.Empty; } }
        /// <summary>
        /// Gets the error message for the given property.
        /// </summary>
        /// <param name="columnName">columnName</param>
        /// <returns>The error message.</returns>
        public string this[string columnName]
        {
            // An empty string means no error. Subclasses supply messages through OnPropertyError.
            get { return OnPropertyError(columnName); }
        }
        #endregion

        /// <summary>
        /// Each context will have a specific key for context help.
        /// </summary>
        public virtual string ValueContextHelpKey
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Execute while property getting error.
        /// </summary>
        /// <param name="propertyName">propertyName.</param>
        /// <returns>The error message.</returns>
        protected virtual string OnPropertyError(string propertyName)
        {
            return string.Empty;
        }

        /// <summary>
        /// This method should be called when value changed.
        /// </summary>
        protected virtual void OnUpdateValueStatus()
        {

        }

        /// <summary>
        /// Reset is offered only while ValueStatus is not OK.
        /// </summary>
        private bool OnCanReturnToDefaultValue(object parameter)
        {
            return this.ValueStatus != ValueStatus.OK;
        }

        /// <summary>
        /// The value written comes from the command parameter, not from ValueDefault. The binding
        /// must pass the default as CommandParameter.
        /// </summary>
        private void OnReturnToDefaultValue(object parameter)
        {
            SetValue(LabledStringContentItem.ValueProperty, parameter);
        }

        /// <summary>
        /// The chosen path arrives as the command parameter and is stored in the same Value
        /// property as a reset.
        /// </summary>
        private void OnBrowseFileSetValueToParameter(object parameter)
        {
            SetValue(LabledStringContentItem.ValueProperty, parameter);
        }

        private static void OnValueDefaultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ValueContentItem valueContentItem = d as ValueContentItem;
            if (valueContentItem != null)
            {
                // Each non-null change builds a new RelayCommand and replaces the bound one.
                if (e.NewValue != null)
                {
                    valueContentItem.ValueReturnToDefaultCommand = new RelayCommand(valueContentItem.OnReturnToDefaultValue, valueContentItem.OnCanReturnToDefaultValue);
                }
                // This runs on every change of ValueDefault, including a change to null.
                valueContentItem.OnUpdateValueStatus();
            }
        }
        private static void OnValueExternalInfoCommandDialogTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ValueContentItem valueContentItem = d as ValueContentItem;
            if (valueContentItem != null)
            {
                if (e.NewValue != null)
                {
                    DialogType targetDialogType = (DialogType)e.NewValue;
                    // Only the two file dialog types get the browse behaviour. Other values change
                    // nothing here.
                    if (targetDialogType == DialogType.OpenFile || targetDialogType == DialogType.Save)
                    {
                        // An explicit Command wins. If it is set before this, the browse command
                        // is not created. If it is set after, it replaces the browse command.
                        if (valueContentItem.Command == null)
                        {
                            valueContentItem.Command = new RelayCommand(valueContentItem.OnBrowseFileSetValueToParameter);
                        }
                        // This overwrites any CommandContent set earlier. Content set after the
                        // dialog type survives.
                        valueContentItem.CommandContent = CoreStrings.DotDotDot;
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when the ToolTip property is changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Change event args.</param>
        private static void OnToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ValueContentItem Item = d as ValueContentItem;
            if (Item != null)
            {
                string ttext = e.NewValue as string;
                // Non-string values, such as a ToolTip element, are left as they are.
                if (ttext != null)
                {
                    Item.ToolTip = ttext;
                }
            }
        }

        /// <summary>
        /// After the first unload neither handler runs again. A later Loaded does not reapply the
        /// Label fallback.
        /// </summary>
        void ValueContentItem_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= new RoutedEventHandler(ValueContentItem_Loaded);
            this.Unloaded -= new RoutedEventHandler(ValueContentItem_Unloaded);
        }

        void ValueContentItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a missing ToolTip is replaced by Label; a non-string ToolTip is kept.
            object tooltip = this.ToolTip;

            if (tooltip == null)
            {
                // If Label is also null, ToolTip stays null.
                this.ToolTip = this.Label;
            }
        }
    }
}
