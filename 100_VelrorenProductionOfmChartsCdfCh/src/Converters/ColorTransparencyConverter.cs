/*
 * Combines a SolidColorBrush and an opacity from a multi-binding into a new brush of the same
 * color carrying that Opacity, so the source brush itself is not modified. For example, a red
 * brush and 0.3 give a red brush at 0.3 opacity. Any value count other than two, or a null first
 * value, gives black; other type pairings return the first value unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using DM = System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CdfChart.Converters
{
	internal class ColorTransparencyConverter : MarkupExtension, IMultiValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value.Length != 2)
			{
				return DM.Brushes.Black;
			}

			if (value[0] == null)
			{
				return DM.Brushes.Black;
			}

			if (value[0] is DM.SolidColorBrush && value[1] is double)
			{
				var colorValue = (DM.SolidColorBrush)value[0];
				var opacity = (double)value[1];
				return new DM.SolidColorBrush(colorValue.Color) { Opacity = opacity };
			}

			return value[0];
		}

		public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
		{
			throw new System.NotImplementedException();
		}
	}
}
