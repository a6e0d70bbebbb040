/*
 * Builds the font and colour settings for a geographic label series' labels from six values of a
 * multi-binding: the series, a font family name, a font size, a bold flag, an italic flag and a
 * colour. Convert checks the slots by index and in order. A missing or wrong series yields
 * UnsetValue, while a wrong type in any later slot returns the series' current label settings
 * unchanged. On success it builds a fresh AxisLabelSettings with fixed centred alignment and right
 * text alignment, and keeps the series' existing Location. The private helpers turn the raw flags,
 * name and colour into WPF font and brush values.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    public class AxisLabelLabelConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returning the instance lets XAML use the converter inline as a markup extension, without
        /// declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The six slots are read by fixed index, so fewer than six cannot be converted;
            // UnsetValue makes WPF fall back to the binding's fallback or default value.
            if (values.Length < 6)
            {
                return DependencyProperty.UnsetValue;
            }

            if (!(values[0] is OfmGeographicLabelSeries))
            {
                return DependencyProperty.UnsetValue;
            }
            OfmGeographicLabelSeries labelSeries = (OfmGeographicLabelSeries)values[0];
            // From here a type mismatch keeps the current settings, e.g. a font size bound as a
            // boxed int rather than a double returns labelSeries.LabelSettings instead of a new
            // object.
            if (!(values[1] is string))
            {
                return labelSeries.LabelSettings;
            }
            if (!(values[2] is double))
            {
                return labelSeries.LabelSettings;
            }
            if (!(values[3] is bool))
            {
                return labelSeries.LabelSettings;
            }
            if (!(values[4] is bool))
            {
                return labelSeries.LabelSettings;
            }
            if (!(values[5] is OfmColor))
            {
                return labelSeries.LabelSettings;
            }

            AxisLabelSettings axisLabelSetting = new AxisLabelSettings
            {
                FontFamily = GetFontFamily((string)values[1]),
                FontSize = (double)values[2],
                FontWeight = GetFontWeight((bool)values[3]),
                FontStyle = GetFontStyle((bool)values[4]),
                Visibility = Visibility.Visible,
                Foreground = GetLabelBrush((OfmColor)values[5]),
                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment = TextAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center
            };
            // Location is copied from the existing settings so that rebuilding the font properties
            // does not move the labels; with no existing settings the new object keeps its default
            // Location.
            if (labelSeries.LabelSettings != null)
            {
                axisLabelSetting.Location = ((Infragistics.Controls.Charts.AxisLabelSettings)labelSeries.LabelSettings).Location;
            }
            return axisLabelSetting;
        }

        /// <summary>
        /// The binding is one-way; label settings are never mapped back to the six source values.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private FontFamily GetFontFamily(string name)
        {
            return name.ToFontFamily();
        }

        private FontWeight GetFontWeight(bool isBold)
        {
            return isBold ? FontWeights.Bold : FontWeights.Normal;
        }

        private FontStyle GetFontStyle(bool isItalic)
        {
            return isItalic ? FontStyles.Italic : FontStyles.Normal;
        }

        /// <summary>
        /// Each call creates a new SolidColorBrush from the converted colour.
        /// </summary>
        public static Brush GetLabelBrush(OfmColor color)
        {
            return (new SolidColorBrush(color.ToColor()));
        }
    }
}
