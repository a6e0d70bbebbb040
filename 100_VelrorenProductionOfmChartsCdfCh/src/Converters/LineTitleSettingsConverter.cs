/*
 * Builds TitleSettings for a numeric axis from six bound values: the axis, font name, size, bold
 * and italic flags and an OfmColor. Font and foreground come from the bound values, and horizontal
 * alignment is always centered. Stretch, angle, vertical alignment, position, effect, margin and
 * opacity are copied from the axis's current TitleSettings. The label extent is then recomputed
 * against the new title.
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
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.CdfChart.Converters
{
	public class LineTitleSettingsConverter : MarkupExtension, IMultiValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Anything other than exactly six values, or a first value that is not a
			// StraightNumericAxisBase, gives UnsetValue. A wrong type in the other five values
			// returns the axis's current TitleSettings.
			if (values.Length != 6)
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
				return axis.TitleSettings;
			}

			if (!(values[2] is double))
			{
				return axis.TitleSettings;
			}

			if (!(values[3] is bool))
			{
				return axis.TitleSettings;
			}

			if (!(values[4] is bool))
			{
				return axis.TitleSettings;
			}

			if (!(values[5] is OfmColor))
			{
				return axis.TitleSettings;
			}

			var titleSettings = new TitleSettings
			{
				FontFamily = this.GetFontFamily((string)values[1]),
				FontSize = (double)values[2],
				FontWeight = this.GetFontWeight((bool)values[3]),
				FontStyle = this.GetFontStyle((bool)values[4]),
				Foreground = this.GetForeroundBrush((OfmColor)values[5]),
				FontStretch = axis.TitleSettings.FontStretch,
				Angle = axis.TitleSettings.Angle,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = axis.TitleSettings.VerticalAlignment,
				Position = axis.TitleSettings.Position,
				Effect = axis.TitleSettings.Effect,
				Margin = axis.TitleSettings.Margin,
				Opacity = axis.TitleSettings.Opacity
			};

			if (axis.LabelSettings != null && !axis.LabelSettings.IsFrozen)
			{
				// The extent uses the new title settings rather than axis.TitleSettings, which at
				// this point still holds the settings from before this call.
				axis.LabelSettings.Extent = CdfChartHelper.GetChartAxisExtent(axis, axis.LabelSettings, titleSettings);
			}

			return titleSettings;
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

		private DM.Brush GetForeroundBrush(OfmColor color)
		{
			// Each call creates a new SolidColorBrush from the color OfmColor.ToColor gives.
			return new DM.SolidColorBrush(color.ToColor());
		}
	}
}
