// Written for this build: the first commit's scatter chart (107) binds series visibility through
// this converter of the Ofm common converters but no part holds it. Only the members that it calls.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Velroren.Production.Ofm.Common.Converters
{
    /// <summary>
    /// true shows the element, anything else collapses it.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool visible && visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility visibility && visibility == Visibility.Visible;
        }
    }
}
