#region Using Directives

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.Extensions;

using Infragistics.Controls.Charts;

#endregion

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
	/// <summary>
	/// Label converter for bar chart.
	/// </summary>
	public class YAxisLabelConverter : MarkupExtension, IMultiValueConverter
	{
		#region MarkupExpension implementations

		/// <summary>
		/// Returning itself lets the converter be used inline in XAML as a markup extension without
		/// a static resource.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}
		#endregion

		#region IValueConverter Members

		/// <summary>
		/// Converts the data.
		/// </summary>
		/// <param name="values">IValueConverter.Convert method's values parameter.</param>
		/// <param name="targetType">IValueConverter.Convert method's targetType parameter.</param>
		/// <param name="parameter">IValueConverter.Convert method's parameter parameter.</param>
		/// <param name="culture">IValueConverter.Convert method's culture parameter.</param>
		/// <returns>AxisLabelSettings with desired values.</returns>
		public object Convert(object[] values, Type targetType, Object parameter, CultureInfo culture)
		{
			// Fewer than eight bindings means the multi-binding is not fully wired yet, so the
			// converter yields UnsetValue and the target keeps its default rather than a
			// half-built style.
			if (values.Length < 8)
			{
				return DependencyProperty.UnsetValue;
			}

			// Without a numeric axis there are no existing settings to fall back on, so this also
			// returns UnsetValue.
			if (!(values[0] is StraightNumericAxisBase))
			{
				return DependencyProperty.UnsetValue;
			}

			var axis = (StraightNumericAxisBase)values[0];

			// Any font input of the wrong type (for example still unresolved during load) leaves
			// the axis label settings as they are.
			if (!(values[1] is String))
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

			// The colour at index six is only type-checked; the foreground below is taken from the
			// axis with black as the default.
			if (!(values[6] is Color))
			{
				return axis.LabelSettings;
			}
			var style = new AxisLabelSettings
			{
				FontFamily = GetFontFamily((String)values[1]),
				FontSize = (double)values[2],
				FontWeight = GetFontWeight((Boolean)values[3]),
				FontStyle = GetFontStyle((Boolean)values[4]),
				Visibility = Visibility.Visible,
				Foreground = axis.GetBarChartLabelBrush(Colors.Black),
				HorizontalAlignment = HorizontalAlignment.Center,
				TextAlignment = TextAlignment.Right,
				VerticalAlignment = VerticalAlignment.Center
			};

			//Copy over Location from the pre-existing settings, if present.
			if (axis.LabelSettings != null)
			{
				// A new settings object would otherwise reset Location, moving labels to the
				// default side of the axis.
				style.Location = axis.LabelSettings.Location;
			}

			// Extent is computed last because it depends on the font family, size, weight and
			// style set above and on the axis title.
			style.Extent = ChartHelper.GetAxisExtent(axis, style, axis.TitleSettings);

			return style;
		}

		/// <summary>
		/// One-way converter: labels are never pushed back into the bound font settings.
		/// </summary>
		public object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region Helpers

		private FontFamily GetFontFamily(String name)
		{
			return name.ToFontFamily();
		}

		private FontWeight GetFontWeight(Boolean isBold)
		{
			return isBold ? FontWeights.Bold : FontWeights.Normal;
		}

		private FontStyle GetFontStyle(Boolean isItalic)
		{
			return isItalic ? FontStyles.Italic : FontStyles.Normal;
		}
		#endregion

		#region public static helpers - needed by the viewmodel as well to handle on save null values
		/// <summary>
		/// Gets the label brush.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <param name="defaultColor">Color of the default.</param>
		/// <returns></returns>
		public static Brush GetLabelBrush(StraightNumericAxisBase axis, OfmColor defaultColor)
		{
			// Converts the stored colour so view models can resolve the same brush when a saved
			// value is null.
			return GetLabelBrush(axis, defaultColor.ToColor());
		}

		/// <summary>
		/// Gets the label brush.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <param name="defaultColor">Color of the default.</param>
		/// <returns></returns>
		public static Brush GetLabelBrush(StraightNumericAxisBase axis, Color defaultColor)
		{
			return axis.GetBarChartLabelBrush(defaultColor);
		}
		#endregion
	}
}
