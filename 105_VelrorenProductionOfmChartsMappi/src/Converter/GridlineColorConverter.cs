/*
 * Passes the first bound value, a SolidColorBrush, through only when the second bound value is a
 * Boolean true. A wrong value count, wrong types or false all give Transparent, so the target is
 * hidden instead of the binding failing. ProvideValue returns the instance, so XAML can use it
 * inline.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    public class GridlineColorConverter : MarkupExtension, IMultiValueConverter
    {
        #region MarkupExtension
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        #endregion

        #region IMultiValueConverter
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length != 2)
            {
                return Brushes.Transparent;
            }
            if (!(values[0] is SolidColorBrush))
            {
                return Brushes.Transparent;
            }
            if (!(values[1] is Boolean))
            {
                return Brushes.Transparent;
            }

            // The flag decides visibility; for example, values of (red brush, false) yield
            // Transparent and (red brush, true) yield the red brush.
            if (!((Boolean) values[1]))
            {
                return Brushes.Transparent;
            }

            return (SolidColorBrush) values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
