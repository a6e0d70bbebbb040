/*
 * Converts a bound DateTime to its OLE Automation date number for the chart and back; bad input in
 * either direction yields default(DateTime) rather than an exception.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    public class DateTimeToOADateConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-DateTime value is treated as default(DateTime) before conversion.
            return (value as DateTime? ?? default(DateTime)).ToOADate();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable SEC0012
#pragma warning disable SEC0014
            // Rejects non-double, NaN, infinite and out-of-range numbers up front, so FromOADate
            // is only called with finite values inside the range checked here.
            if (!(value is double doubleValue) ||
                Double.IsNaN(doubleValue) ||
                Double.IsInfinity(doubleValue) ||
                doubleValue > DateTime.MaxValue.ToOADate() ||
                doubleValue < DateTime.MinValue.ToOADate())
#pragma warning restore SEC0014
#pragma warning restore SEC0012
            {
                return default(DateTime);
            }
            // Any value FromOADate still refuses is caught here, so the binding gets
            // default(DateTime).
            try
            {
                return DateTime.FromOADate(doubleValue);
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
