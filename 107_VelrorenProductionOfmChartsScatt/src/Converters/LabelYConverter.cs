/*
 * Computes a vertical offset for a label from three bound values: a size, a font and the text. It
 * subtracts half the size and the measured text height, then adds 5. The result places the label
 * above the centre. Any missing or mistyped input returns Binding.DoNothing, so the target keeps
 * its current value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Converters
{
    public class LabelYConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Binding.DoNothing;
            if (values.Length < 3)
                return Binding.DoNothing;
            if (!(values[0] is double))
                return Binding.DoNothing;
            var font = values[1] as OfmFont;
            if (font == null)
                return Binding.DoNothing;
            if (!(values[2] is string))
                return Binding.DoNothing;
            var formattedText = ((string)values[2]).ToFormattedText(font);
            // Example: a size of 20 and a text height of 16 give 0 - 10 - 16 + 5 = -21.
            return 0.0 - (double) values[0]/2 - formattedText.Height + 5;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
