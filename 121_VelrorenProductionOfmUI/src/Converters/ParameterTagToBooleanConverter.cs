/*
 * A WPF binding converter that can be used directly as a XAML markup extension; it yields true
 * when the bound value is null and false otherwise, ignoring target type, parameter and culture.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.UI.Converters
{
    public class ParameterTagToBooleanConverter : MarkupExtension, IValueConverter
    {
        #region Implementing IValueConverter
        /// <summary>
        /// Returning the instance itself lets XAML use the converter inline without declaring it as
        /// a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns true whatever the input, so a two-way binding writes true back rather than
            // any original value.
            return true;
        }
        #endregion
    }
}
