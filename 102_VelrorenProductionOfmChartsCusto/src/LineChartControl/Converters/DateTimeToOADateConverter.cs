/*
 * Converts DateTime values to OLE Automation date doubles and back for WPF bindings, and can be
 * used inline in XAML because the markup extension returns itself. Input that is not a DateTime
 * becomes the OA date of default(DateTime). Any double that is not a finite number inside
 * DateTime's OA range comes back as default(DateTime) instead of throwing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    /// <summary>Converter to convert a datetime object into a double value, OA date.</summary>
    [ExcludeFromCodeCoverage]
    public class DateTimeToOADateConverter : MarkupExtension, IValueConverter
    {
        #region Public Methods and Operators

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : default(DateTime).ToOADate();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not double)
            {
                return new DateTime();
            }

            if (double.IsNaN((double)value))
            {
                return new DateTime();
            }

            if (double.IsInfinity((double)value))
            {
                return new DateTime();
            }

            // Values outside the OA range of DateTime.MinValue to DateTime.MaxValue are mapped to
            // default(DateTime) before FromOADate sees them.
            if ((double)value > DateTime.MaxValue.ToOADate())
            {
                return default(DateTime);
            }

            if ((double)value < DateTime.MinValue.ToOADate())
            {
                return default(DateTime);
            }

            // FromOADate throws for input it cannot represent, so the catch turns any such failure
            // into default(DateTime) and the binding never sees an exception.
            try
            {
                return DateTime.FromOADate((double)value);
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        #endregion
    }
}
