/*
 * Converts a double in values[0] to a rate with ToRateValue, using the rate format parsed from the
 * string in values[1], the double in values[2] and the MonthlyNominal decline format.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
   public class DiTypeWellValueConverter : MarkupExtension, IMultiValueConverter
   {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A wrong count or type returns Binding.DoNothing, so the target keeps its current
            // value.
            if (values.Length != 3)
                return Binding.DoNothing;

            if (!(values[0] is double))
                return Binding.DoNothing;
            if (!(values[1] is string))
                return Binding.DoNothing;
            if (!(values[2] is double))
                return Binding.DoNothing;

            var param = ((string)values[1]).ToRateFormat();
            return ((double?)values[0]).ToRateValue(
                (double?)values[2], Api.Dca.DeclineRateFormat.MonthlyNominal, param, true);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only the first source receives the parsed text; Binding.DoNothing leaves the other
            // two sources unchanged.
            return new object[] { double.Parse(value as string), Binding.DoNothing, Binding.DoNothing };
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
