/*
 * Maps a highlight flag and a first flag to opacity: 0.5 when highlighting is on and the series is
 * not first, otherwise 1.0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
	public class InteractionToOpacity : MarkupExtension, IMultiValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Fewer than two values or an unset flag keeps full opacity; extra values are ignored.
			if (values == null || values.Length < 2 || values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
			{
				return 1.0;
			}

			var isHighlight = (bool)values[0];
			var isFirst = (bool)values[1];

			return isHighlight && !isFirst
				? 0.5
				: 1.0;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
