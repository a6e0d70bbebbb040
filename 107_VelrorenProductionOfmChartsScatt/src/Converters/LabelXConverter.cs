/*
 * Computes a horizontal offset for a label from its font and its text. It measures the text and
 * moves it left by half its width, which centres the label, and then right by a fixed 17. A null
 * array, fewer than two values, a non-OfmFont or a non-string returns Binding.DoNothing, which
 * leaves the target on its previous value.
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
    public class LabelXConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if(values == null)
                return Binding.DoNothing; ;
            if(values.Length < 2)
                return Binding.DoNothing; ;
            var font = values[0] as OfmFont;
            if (font==null)
                return Binding.DoNothing;
            if(!(values[1] is string))
                return Binding.DoNothing;
            var formattedText = ((string) values[1]).ToFormattedText(font);
            // Example: text measured at 60 wide gives 0 - 30 + 17 = -13.
            return 0.0 - formattedText.Width/2 + 17;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
