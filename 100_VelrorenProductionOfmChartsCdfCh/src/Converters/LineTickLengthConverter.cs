/*
 * Turns a flag, an integer tick length and an axis into the tick length as a double, so (true, 5,
 * axis) gives 5.0. Anything other than exactly three values, a wrong type, or a false flag gives
 * 0.0. Before returning, it recomputes the axis label extent unless the label settings are frozen.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CdfChart.Utilities;

namespace Velroren.Production.Ofm.Charts.CdfChart.Converters
{
	public class LineTickLengthConverter : MarkupExtension, IMultiValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values.Length != 3)
			{
				return 0.0d;
			}

			if (!(values[0] is bool))
			{
				return 0.0d;
			}

			if (!(values[1] is int))
			{
				return 0.0d;
			}

			if (!(bool)values[0])
			{
				return 0.0d;
			}

			var axis = values[2] as StraightNumericAxisBase;

			if (axis != null && axis.LabelSettings != null && !axis.LabelSettings.IsFrozen)
			{
				axis.LabelSettings.Extent = CdfChartHelper.GetChartAxisExtent(axis, axis.LabelSettings, axis.TitleSettings);
			}

			return (double)(int)values[1];
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			if (value is double)
			{
				// Only the second source gets a value back, truncated to an int, so 4.7 becomes 4.
				return new object[] {Binding.DoNothing, (int)(double)value};
			}

			return new object[] {Binding.DoNothing, Binding.DoNothing};
		}
	}
}
