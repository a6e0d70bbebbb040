/*
 * Code-behind for a labeled date field that wraps a DatePicker from its template. Once loaded, it
 * finds the picker and its inner text box, binds the text box's watermark to DateWaterMark, and
 * listens for date changes so that clearing the date puts the previous date, or the current time,
 * back. A separate Grid load handler sizes the picker from the space left after the first column.
 * As IDataErrorInfo it passes validation requests through to the data context, keyed by the
 * property that TimeStamp is bound to.
 */
namespace Velroren.Production.Engineering.UI.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Model.Infrastructure;

    [ExcludeFromCodeCoverage]
    public partial class LabeledDatePicker : IDataErrorInfo
    {
        #region Dependency Property

        public static readonly DependencyProperty TextProperty =
                    DependencyProperty.Register("Text", typeof(string), typeof(LabeledDatePicker),
                    new PropertyMetadata(null));
        public static readonly DependencyProperty TimeStampProperty =
                    DependencyProperty.Register("TimeStamp", typeof(DateTime), typeof(LabeledDatePicker),
                    new PropertyMetadata(default(DateTime)));
        /// <summary>
        /// Both width limits default to 85; ValueMinWidth is the space kept back when the picker's
        /// minimum width is computed.
        /// </summary>
        public static readonly DependencyProperty ValueMaxWidthProperty =
                    DependencyProperty.Register("ValueMaxWidth", typeof(double), typeof(LabeledDatePicker),
                    new PropertyMetadata(85.0));
        public static readonly DependencyProperty ValueMinWidthProperty =
                    DependencyProperty.Register("ValueMinWidth", typeof(double), typeof(LabeledDatePicker),
                    new PropertyMetadata(85.0));
        public static readonly DependencyProperty LabelProperty =
                    DependencyProperty.Register("Label", typeof(string), typeof(LabeledDatePicker),
                    new PropertyMetadata(null));

        public static readonly DependencyProperty AutomationTextProperty =
                    DependencyProperty.Register("AutomationText", typeof(string), typeof(LabeledDatePicker),
                    new PropertyMetadata(null));

        /// <summary>
        /// The date watermark CLR property, which describes what is the watermark of the date box control
        /// </summary>
        public static readonly DependencyProperty DateWaterMarkProperty =
            DependencyProperty.Register("DateWaterMark", typeof(object), typeof(LabeledDatePicker), new PropertyMetadata(null));

        /// <summary>
        /// defaultDateBoxWidth is a constant, so it can be used here even though it is declared
        /// further down.
        /// </summary>
        public static readonly DependencyProperty DateBoxWidthProperty =
            DependencyProperty.Register("DateBoxWidth", typeof(double), typeof(LabeledDatePicker), new PropertyMetadata(defaultDateBoxWidth));

        /// <summary>
        /// The watermark control
        /// </summary>
        private ContentControl _watermarkControl;
        /// <summary>
        /// The text box
        /// </summary>
        private DatePickerTextBox _textBox;

        private const double defaultDateBoxWidth = 262;

        private const double defaultMinOrMaxBoxWidth = 85.0;
        /// <summary>
        /// Raised while OnSelectedDateChanged writes SelectedDate itself, so the change event that
        /// write raises is ignored.
        /// </summary>
        private bool _dateTimeIsChanging;

        #endregion //Dependency Property

        #region Constructor and Initialize

        public LabeledDatePicker()
        {
            InitializeComponent();
            Focusable = false;
            IsTabStop = false;
            Margin = new Thickness(0d, 1d, 0d, 0d);
            // Template parts are looked up on Loaded rather than here because the template is not
            // yet applied inside the constructor.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var datePicker = DateTimePicker;
            SetEditBox(datePicker);

            // Without both the picker and its text box the date-change handler is never attached,
            // and a cleared date then stays empty.
            if (datePicker == null || _textBox == null)
            {
                return;
            }

            DateTimePicker.SelectedDateChanged += OnSelectedDateChanged;
        }

        private void OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_dateTimeIsChanging)
            {
                return;
            }

            // A real date was chosen, so nothing is done; only a change to no date is handled
            // below.
            if (DateTimePicker.SelectedDate.HasValue)
            {
                return;
            }

            // The token is given actions that raise and lower _dateTimeIsChanging, so the
            // SelectedDateChanged raised by the assignments below returns at the first check
            // instead of re-entering.
            using (new DisposableToken(() => _dateTimeIsChanging = true, () => _dateTimeIsChanging = false, true))
            {
                // Example: if the field held a date and the user clears it, RemovedItems[0] holds
                // that old date and it is selected again; if nothing was removed, or the item is
                // not a DateTime, the current time is used instead.
                if (e.RemovedItems.Count > 0)
                {
                    var o = e.RemovedItems[0];
                    if (o is DateTime)
                    {
                        var date = (DateTime)o;
                        DateTimePicker.SelectedDate = date;
                        return;
                    }
                }

                DateTimePicker.SelectedDate = DateTime.Now;
            }
        }

        #endregion //Constructor and Initialize

        #region Public Properties


        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
        public double ValueMaxWidth
        {
            get { return (double)GetValue(ValueMaxWidthProperty); }
            set { SetValue(ValueMaxWidthProperty, value); }
        }
        public double ValueMinWidth
        {
            get { return (double)GetValue(ValueMinWidthProperty); }
            set { SetValue(ValueMinWidthProperty, value); }
        }
        public DateTime TimeStamp
        {
            get { return (DateTime)GetValue(TimeStampProperty); }
            set { SetValue(TimeStampProperty, value); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// Gets or sets the text AutomationProperties for this control.
        /// </summary>
        public string AutomationText
        {
            get { return (string)GetValue(AutomationTextProperty); }
            set { SetValue(AutomationTextProperty, value); }
        }
        /// <summary>
        /// Gets or sets the date watermark. This watermark is displayed when the date displayed is empty.
        /// </summary>
        /// <value>The date watermark.</value>
        public object DateWaterMark
        {
            get { return GetValue(DateWaterMarkProperty); }
            set { SetValue(DateWaterMarkProperty, value); }
        }
        /// <summary>
        /// Gets or sets the width of the date BOX. This box is size of the picker.
        /// </summary>
        /// <value>The width of the date BOX.</value>
        public double DateBoxWidth
        {
            get { return (double)GetValue(DateBoxWidthProperty); }
            set { SetValue(DateBoxWidthProperty, value); }
        }
        #endregion //Public Properties

        #region Private Properties
        /// <summary>
        /// Gets the date time picker control.
        /// </summary>
        /// <value>The date time picker.</value>
        private DatePicker DateTimePicker
        {
            // Searched in this control's own template on each access, so it returns null until the
            // template is applied or if no element is named datePicker.
            get { return (DatePicker)Template.FindName("datePicker", this); }
        }

        #endregion //Private Properties

        #region Private and Protected Methods
        /// <summary>
        /// Sets the type of the edit box of the date picker.
        /// </summary>
        /// <param name="dp">The dp.</param>
        private void SetEditBox(DatePicker dp)
        {
            if (dp == null)
            {
                return;
            }

            // The text box lives inside the DatePicker's own template, so it is found by walking
            // the visual tree rather than by name.
            _textBox = GetChildOfType<DatePickerTextBox>(dp);

            if (_textBox == null)
            {
                return;
            }

            _watermarkControl = _textBox.Template.FindName("PART_Watermark", _textBox) as ContentControl;

            if (_watermarkControl != null)
            {
                // Binds the watermark content to this control's DateWaterMark, so a later change
                // to that property updates the shown watermark.
                _watermarkControl.SetBinding(ContentProperty, new Binding("DateWaterMark") { Source = this });
            }
        }

        private void LabeledDatePicker_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Width left after the first grid column and ValueMinWidth: ActualWidth 400, column
            // 120 and ValueMinWidth 85 give 195, used as the picker's MinWidth. sender must be a
            // Grid.
            double maxWidth = ActualWidth - (((Grid)sender).ColumnDefinitions[0].ActualWidth + ValueMinWidth);

            // A result of zero or less, as when the control is narrower than column plus minimum,
            // leaves MinWidth unchanged.
            if (maxWidth <= 0)
            {
                return;
            }

            DateTimePicker.MinWidth = maxWidth;
        }
        #endregion //Private and Protected Methods

        /// <summary>
        /// columnName is ignored; every request is answered for the property that TimeStamp is
        /// bound to.
        /// </summary>
        public string this[string columnName]
        {
            get { return OnPropertyError(columnName); }
        }

        /// <summary>
        /// Called when [property error].
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        private string OnPropertyError(string columnName)
        {
            var validationHandler = DataContext as IDataErrorInfo;
            if (validationHandler != null)
            {
                BindingExpression bindingExpression = BindingOperations.GetBindingExpression(this, TimeStampProperty);
                if (bindingExpression != null)
                {
                    var propertyName = bindingExpression.ParentBinding.Path.Path;
                    if (!string.IsNullOrWhiteSpace(propertyName))
                    {
                        // Example: with TimeStamp bound to the path StartDate, this returns the
                        // data context's error text for StartDate.
                        return validationHandler[propertyName];
                    }
                }
            }

            // Empty means no error: returned when the data context does not validate, TimeStamp is
            // not bound, or the binding path is blank.
            return string.Empty;
        }

        public string Error { get; private set; }


        private static T GetChildOfType<T>(DependencyObject depObj)
         where T : DependencyObject
        {
            if (depObj == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                // Depth-first: a child is tested first, then its whole subtree, before the next
                // sibling, so the first match in that order wins.
                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null)
                {
                    return result;
                }
            }

            // Null when the root is null or no descendant is of type T.
            return null;
        }
    }
}
