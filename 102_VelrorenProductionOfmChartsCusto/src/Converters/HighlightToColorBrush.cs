/*
 * Picks the brush for a series from three bound values: its own brush, a highlight flag and a
 * first flag. It returns grey when highlighting is on and the series is not first.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
	public class HighlightToColorBrush : MarkupExtension, IMultiValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Any value count other than three gives grey; values[0] not being a Brush yields
			// null.
			if (values == null || values.Length != 3)
			{
				return Brushes.Gray;
			}

			var valueAsSolidColorBrush = values[0] as Brush;

			// An unset highlight flag returns the series brush unchanged, and a set non-bool value
			// makes the cast throw.
			if (values[1] == DependencyProperty.UnsetValue)
			{
				return valueAsSolidColorBrush;
			}

			var isHighlight = (bool)values[1];

			// If the first flag is unset, the series is treated as not first, so it is greyed
			// when highlight is on.
			if (values[2] == DependencyProperty.UnsetValue)
			{
				return isHighlight ? Brushes.Gray : valueAsSolidColorBrush;
			}

			var isFirst = (bool)values[2];

			if (isHighlight && !isFirst)
			{
				return Brushes.Gray;
			}

			return valueAsSolidColorBrush;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
