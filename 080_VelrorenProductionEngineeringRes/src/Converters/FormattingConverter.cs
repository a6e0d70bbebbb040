using System;
using System.Windows.Data;
using System.Globalization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Results.Converters
{
    /// <summary>
    /// Convert the current object in a string whit mask format.
    /// </summary>
    public class FormattingConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A parameter that is null or whose text is empty skips formatting, and the value's
            // own ToString is used.
            if (parameter != null)
            {
                // The to string format should be specified as the parameter.
                string format = parameter.ToString();
                if (!string.IsNullOrEmpty(format))
                {
                    // The parameter is a composite format, e.g. "{0:F2}" with 3.14159 gives "3.14"
                    // in an invariant-like culture; the current culture is used, not the binding's
                    // culture.
                    return string.Format(CultureInfo.CurrentCulture, format, value);
                }
            }

            // A null value with no format gives empty text.
            return value == null ? string.Empty : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(targetType);
            object backValue = null;

            // When the value's type cannot be converted, null is returned.
            if (converter.CanConvertFrom(value.GetType()))
            {
                backValue = converter.ConvertFrom(value);
            }

            return backValue;
        }

        #endregion
    }
}
