/*
 * Code-behind for a labeled date-and-time field built around a DateTimeEditBox named
 * dateTimePicker in the control's template. A Grid load handler gives the edit box a minimum width
 * from the space left after the first column, and the IDataErrorInfo members forward validation to
 * the data context, keyed by the binding path of TimeStamp. Unlike LabeledDatePicker, it binds no
 * watermark and does not restore cleared values.
 */
namespace Velroren.Production.Engineering.UI.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using ActiproSoftware.Windows.Controls.Editors;

    /// <summary>
    /// Interaction logic for LabeledDateTimePicker.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class LabeledDateTimePicker : IDataErrorInfo
    {
        #region Dependency Property

        public static readonly DependencyProperty TimeStampProperty =
                    DependencyProperty.Register("TimeStamp", typeof(DateTime), typeof(LabeledDateTimePicker),
                    new PropertyMetadata(default(DateTime)));
        public static readonly DependencyProperty ValueMaxWidthProperty =
                    DependencyProperty.Register("ValueMaxWidth", typeof(double), typeof(LabeledDateTimePicker),
                    new PropertyMetadata(85.0));
        public static readonly DependencyProperty ValueMinWidthProperty =
                    DependencyProperty.Register("ValueMinWidth", typeof(double), typeof(LabeledDateTimePicker),
                    new PropertyMetadata(85.0));
        public static readonly DependencyProperty LabelProperty =
                    DependencyProperty.Register("Label", typeof(string), typeof(LabeledDateTimePicker),
                    new PropertyMetadata(null));

        #endregion //Dependency Property

        #region Constructor and Initialize

        /// <summary>
        /// The wrapper is neither focusable nor a tab stop, so tabbing skips the wrapper itself.
        /// </summary>
        public LabeledDateTimePicker()
        {
            InitializeComponent();
            Focusable = false;
            IsTabStop = false;
            Margin = new Thickness(0d, 1d, 0d, 0d);
        }

        #endregion //Constructor and Initialize

        #region Public Properties
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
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
        #endregion //Public Properties

        #region Internal Properties
        /// <summary>
        /// Gets the date time picker control.
        /// </summary>
        /// <value>The date time picker.</value>
        internal DateTimeEditBox DateTimePicker
        {
            // Looked up in the template on each access; returns null before the template is
            // applied or when no element has that name.
            get { return (DateTimeEditBox)Template.FindName("dateTimePicker", this); }
        }

        #endregion //Internal Properties

        #region Private and Protected Methods

        private void LabeledDateTimePicker_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Example: ActualWidth 300, first column 100 and ValueMinWidth 85 give 115 as the edit
            // box's MinWidth; sender must be a Grid.
            double minWidth = ActualWidth - (((Grid)sender).ColumnDefinitions[0].ActualWidth + ValueMinWidth);

            // When the first column plus ValueMinWidth already fill the control, the minimum width
            // is left as it is.
            if (minWidth <= 0)
            {
                return;
            }

            DateTimePicker.MinWidth = minWidth;
        }
        #endregion //Private and Protected Methods

        /// <summary>
        /// columnName is not used; the answer always concerns the property that TimeStamp is bound
        /// to.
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
                        // Returns the data context's own error text for that property, so
                        // validation rules stay in the bound object.
                        return validationHandler[propertyName];
                    }
                }
            }

            // An empty string tells WPF there is no error; this is the result when the data
            // context is not IDataErrorInfo, TimeStamp has no binding, or its path is blank.
            return string.Empty;
        }

        public string Error { get; private set; }
    }
}
