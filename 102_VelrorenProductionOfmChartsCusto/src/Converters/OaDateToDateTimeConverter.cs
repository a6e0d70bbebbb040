/*
 * Converts between OLE Automation date numbers and DateTime in both directions. Input it can't
 * convert gives a default DateTime instead of an error.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
	public class OaDateToDateTimeConverter : MarkupExtension, IValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Non-doubles, including null, NaN and infinities all give the default DateTime.
			if (!(value is double))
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

			// Values beyond the OA range of DateTime are rejected, and the catch handles any other
			// value FromOADate refuses.
			if ((double)value > DateTime.MaxValue.ToOADate())
			{
				return new DateTime();
			}

			if ((double)value < DateTime.MinValue.ToOADate())
			{
				return new DateTime();
			}

			try
			{
				return DateTime.FromOADate((double)value);
			}
			catch (Exception)
			{
				return new DateTime();
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A non-DateTime converts back as the OA number of a default DateTime.
			if (!(value is DateTime))
			{
				return new DateTime().ToOADate();
			}

			var dateTimeValue = (DateTime)value;
			return dateTimeValue.ToOADate();
		}
	}
}
