using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI.Converters
{
    /// <summary>True to Visible, anything else to Collapsed (Hidden when Hide is set); back, Visible to true.</summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        /// <summary>False keeps its place in the layout (Hidden) instead of giving it up (Collapsed).</summary>
        public bool Hide { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? Visibility.Visible : Hide ? Visibility.Hidden : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility visibility && visibility == Visibility.Visible;
        }
    }

    /// <summary>Negates a boolean both ways.</summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag ? !flag : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }

    /// <summary>True when any of the bound values is true (negated when Reverse is set).</summary>
    public class MultiOrBoolConverter : IMultiValueConverter
    {
        public bool Reverse { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return (values != null && values.OfType<bool>().Any(value => value)) != Reverse;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
