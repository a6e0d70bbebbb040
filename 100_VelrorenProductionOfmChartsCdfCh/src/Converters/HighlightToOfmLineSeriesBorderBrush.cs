/*
 * Picks the border brush of an aggregate line series from four bound values: fill brush,
 * force-visible flag, visibility flag and series name. A name that fails IsAggregateSeries, or any
 * unset value, gives Binding.DoNothing, so the target keeps its current brush. When both flags are
 * true the border is black; otherwise it takes the fill brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DM = System.Windows.Media;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;

namespace Velroren.Production.Ofm.Charts.CdfChart.Converters
{
	public class HighlightToOfmLineSeriesBorderBrush : MarkupExtension, IMultiValueConverter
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

			if (values.Length < 4)
			{
				return Binding.DoNothing;
			}

			if (values[3] == DependencyProperty.UnsetValue)
			{
				return Binding.DoNothing;
			}

			// The name is checked before the other three values, so a non-aggregate series returns
			// before they are read.
			var name = (string)values[3];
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

			if (values[2] == DependencyProperty.UnsetValue)
			{
				return Binding.DoNothing;
			}

			var fillBrush = values[0] as DM.Brush;
			var forceVisible = (bool)values[1];
			var visibility = (bool)values[2];
			if (forceVisible && visibility)
			{
				return DM.Brushes.Black;
			}

			return fillBrush;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
