/*
 * Turns margins given in percent into a pixel Thickness: values[0] holds the percentages,
 * values[1] the width that scales left and right, and values[2] the height that scales top and
 * bottom.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class ChartMarginPercentConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return new Thickness();
            // Exactly three values are required; a wrong count or a non-double size yields a zero
            // Thickness.
            if (values.Length != 3)
                return new Thickness();
            // A missing or non-Thickness margin counts as all zeros.
            var margins = (values[0] as Thickness?) ?? new Thickness();
            if (!(values[1] is double))
                return new Thickness();
            if (!(values[2] is double))
                return new Thickness();
            // Example: Left 10 with a width of 500 gives 10 / 100 * 500 = 50.
            var left = margins.Left / 100 * (double)values[1];
            var right = margins.Right / 100 * (double)values[1];
            var top = margins.Top / 100 * (double)values[2];
            var bottom = margins.Bottom / 100 * (double)values[2];
            return new Thickness(left, top, right, bottom );
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
