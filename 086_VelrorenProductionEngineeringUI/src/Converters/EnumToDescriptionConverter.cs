using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI.Converters
{
    /// <summary>Shows an enum value by its [Description] text (its name where it has none).</summary>
    public class EnumToDescriptionConverter : IValueConverter
    {
        public static string GetDescription(Enum value)
        {
            if (value == null)
                return string.Empty;
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute?.Description ?? value.ToString();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum e ? GetDescription(e) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
