/*
 * Builds AxisLabelSettings for a numeric axis from a multi-binding whose first value is the axis,
 * followed by font name, size, bold and italic flags and a color. The foreground comes from
 * CdfChartHelper.GetLabelBrush, called with black. The extent comes from
 * CdfChartHelper.GetChartAxisExtent, which also takes the axis TitleSettings. Converting also
 * writes that extent into the axis's current label settings unless they are frozen.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DM = System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.CdfChart.Utilities;

namespace Velroren.Production.Ofm.Charts.CdfChart.Converters
{
	public class LineAxisLabelConverter : MarkupExtension, IMultiValueConverter
	{
		/// <summary>
		/// Holds the settings built by the latest Convert call; every successful call replaces it.
		/// </summary>
		private AxisLabelSettings labelSettings;

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Fewer than ten values, or no axis in the first slot, gives UnsetValue. A wrong type
			// in any of the next six values returns the axis's current LabelSettings unchanged.
			if (values.Length < 10)
			{
				return DependencyProperty.UnsetValue;
			}

			if (!(values[0] is StraightNumericAxisBase))
			{
				return DependencyProperty.UnsetValue;
			}

			var axis = (StraightNumericAxisBase)values[0];
			if (!(values[1] is string))
			{
				return axis.LabelSettings;
			}

			if (!(values[2] is double))
			{
				return axis.LabelSettings;
			}

			if (!(values[3] is bool))
			{
				return axis.LabelSettings;
			}

			if (!(values[4] is bool))
			{
				return axis.LabelSettings;
			}

			if (!(values[5] is bool))
			{
				return axis.LabelSettings;
			}

			if (!(values[6] is DM.Color))
			{
				return axis.LabelSettings;
			}

			labelSettings = new AxisLabelSettings
			{
				FontFamily = this.GetFontFamily((string)values[1]),
				FontSize = (double)values[2],
				FontWeight = this.GetFontWeight((bool)values[3]),
				FontStyle = this.GetFontStyle((bool)values[4]),
				Visibility = Visibility.Visible,
				Foreground = CdfChartHelper.GetLabelBrush(axis, DM.Colors.Black),
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
			};

			var extent = CdfChartHelper.GetChartAxisExtent(axis, labelSettings, axis.TitleSettings);
			labelSettings.Extent = extent;

			if (axis.LabelSettings != null)
			{
				// The new settings keep the axis's current Location; with no current settings they
				// keep their default.
				labelSettings.Location = axis.LabelSettings.Location;
				if (!axis.LabelSettings.IsFrozen)
				{
					axis.LabelSettings.Extent = CdfChartHelper.GetChartAxisExtent(axis, labelSettings, axis.TitleSettings);
				}
			}

			return labelSettings;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		private DM.FontFamily GetFontFamily(string name)
		{
			return name.ToFontFamily();
		}

		private FontWeight GetFontWeight(bool isBold)
		{
			if (!isBold)
			{
				return FontWeights.Normal;
			}

			return FontWeights.Bold;
		}

		private FontStyle GetFontStyle(bool isItalic)
		{
			if (!isItalic)
			{
				return FontStyles.Normal;
			}

			return FontStyles.Italic;
		}
	}
}
