/*
 * Turns an OfmColorScale, taken from the first bound value, into a gradient brush for a fill.
 * ProvideValue returns the converter itself, so it can be used inline in XAML, and conversion is
 * one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class ColorScaleToFillConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var colorScale = values[0] as OfmColorScale;
            // A first value that is not a colour scale, including null, leaves the target
            // unchanged.
            if (colorScale == null)
                return Binding.DoNothing;

            // The two samples differ only in the third argument, 0 versus 100, and an angle of 0
            // runs the gradient from left to right.
            var color1 = colorScale.GetColor(100, 0, 0);
            var color2 = colorScale.GetColor(100, 0, 100);

            var ret = new LinearGradientBrush(color1, color2, 0);
            return ret;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
