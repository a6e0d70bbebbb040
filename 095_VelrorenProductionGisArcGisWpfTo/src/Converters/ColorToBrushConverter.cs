/*
 * Turns a WPF Color into a SolidColorBrush for one-way bindings; any other input or target type
 * yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Converters
{
    [ValueConversion(typeof(System.Windows.Media.Color),typeof(System.Windows.Media.Brush))]
    public class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The type check is exact equality, so a target declared as SolidColorBrush or object
            // also gets null.
            if (targetType != typeof(System.Windows.Media.Brush))
                return null;
            if (!(value is System.Windows.Media.Color))
                return null;
            return new SolidColorBrush((System.Windows.Media.Color)value);
        }

        /// <summary>
        /// Converting back is not supported, so a binding that writes back would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
