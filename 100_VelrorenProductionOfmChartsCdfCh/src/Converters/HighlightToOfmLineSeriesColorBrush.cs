/*
 * Picks the fill brush of an aggregate line series from the same four values the border converter
 * uses: fill brush, force-visible flag, visibility flag and series name. A non-aggregate name or
 * any unset value gives Binding.DoNothing. A force-visible series that is not visible is drawn
 * gray. Otherwise the fill brush is returned, and that is null when the first value is not a
 * Brush. For example, (fill, true, false) gives gray, while (fill, true, true) gives the fill here
 * and black from the border converter.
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
	public class HighlightToOfmLineSeriesColorBrush : MarkupExtension, IMultiValueConverter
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
			if (forceVisible && !visibility)
			{
				return DM.Brushes.Gray;
			}

			return fillBrush;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
