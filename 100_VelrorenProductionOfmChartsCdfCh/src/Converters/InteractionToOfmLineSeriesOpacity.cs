/*
 * Sets the opacity of an aggregate line series from two flags and the series name. A non-aggregate
 * name or any unset value gives Binding.DoNothing, so the current opacity stays.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;

namespace Velroren.Production.Ofm.Charts.CdfChart.Converters
{
	public class InteractionToOfmLineSeriesOpacity : MarkupExtension, IMultiValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values == null)
			{
				return Binding.DoNothing;
			}

			if (values.Length < 3)
			{
				return Binding.DoNothing;
			}
			
			if (values[2] == DependencyProperty.UnsetValue)
			{
				return Binding.DoNothing;
			}

			var name = (string)values[2];
			if (!name.IsAggregateSeries())
			{
				return Binding.DoNothing;
			}

			if (values[0] == DependencyProperty.UnsetValue)
			{
				return Binding.DoNothing;
			}

			if (values[1] == DependencyProperty.UnsetValue)
			{
				return Binding.DoNothing;
			}
			
			var htIt = (bool)values[0];
			var htAll = (bool)values[1];

			// Only the first flag true with the second false dims the series: (true, false) gives
			// 0.5, while (true, true), (false, true) and (false, false) give 1.0.
			return (htIt && !htAll) ? 0.5 : 1.0;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
