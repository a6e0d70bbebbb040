using System;
using System.Windows.Data;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Production.Engineering.Desktop.Converters
{
    /// <summary>
    /// A converter that formats the sent value based on the send parameter.
    /// The parameter should be a format string.
    /// </summary>
    public class FormattingConverter : IValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter != null)
            {
                var format = parameter.ToString();
                if (!string.IsNullOrEmpty(format))
                {
                    return string.Format(CultureInfo.CurrentCulture, format, value);
                }
            }
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(targetType);
            object convertResult = null;
            if (converter.CanConvertFrom(value.GetType()))
            {
                convertResult = converter.ConvertFrom(value);
            }
            return convertResult;
        }
    }
}
