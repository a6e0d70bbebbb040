/*
 * Builds the label settings for a curve-fit series from seven bound values: the series, a font
 * family name, a font size, a bold flag, an italic flag, a further bool and a colour. The class is
 * its own markup extension, so XAML can use it inline without declaring a resource. It returns
 * UnsetValue until the series binding has resolved. After that, any value of the wrong type makes
 * it return the series' own label settings. When every value is valid, the user's font choices are
 * merged with layout values taken from the series.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.CurveFit;
using Velroren.Production.Ofm.Charts.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Converters
{
    public class CurveFitLabelConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returning this lets the converter be written directly inside a binding expression as a
        /// markup extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than seven values the indexed reads below would fail, so UnsetValue
            // leaves the target on its default.
            if (values.Length < 7)
            {
                return DependencyProperty.UnsetValue;
            }
            // not all the binding succeed yet, Binding Engine will retry the conversion again
            if (!(values[0] is CurveFitSeries))
            {
                return DependencyProperty.UnsetValue;
            }
            
            var series = (CurveFitSeries) values[0];

            // Once the series exists, a value of the wrong type (for example a binding not yet
            // resolved) falls back to the series' current settings, so no partial settings are
            // ever built.
            if (!(values[1] is string))
            {
                return series.LabelSettings;
            }
            if (!(values[2] is double))
            {
                return series.LabelSettings;
            }
            if (!(values[3] is bool))
            {
                return series.LabelSettings;
            }
            if (!(values[4] is bool))
            {
                return series.LabelSettings;
            }
            if (!(values[5] is bool))
            {
                return series.LabelSettings;
            }
            if (!(values[6] is Color))
            {
                return series.LabelSettings;
            }

            // Visibility is forced to visible and the alignments are fixed: centred, with
            // right-aligned text. Stretch, angle, effect, margin, opacity, location and padding
            // are copied from series.LabelSettings, so that object must be non-null here.
            return new AxisLabelSettings
                {
                    // from user settings
                    FontFamily = GetFontFamily((string) values[1]),
                    FontSize = (double) values[2],
                    FontWeight = GetFontWeight((bool) values[3]), 
                    FontStyle = GetFontStyle((bool) values[4]),
                    Visibility = Visibility.Visible,
                    Foreground = GetLabelBrush((Color) values[6]),

                    // from series
                    FontStretch = series.LabelSettings.FontStretch,
                    Angle = series.LabelSettings.Angle,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    TextAlignment = TextAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Center,
                    Effect = series.LabelSettings.Effect,
                    Margin = series.LabelSettings.Margin,
                    Opacity = series.LabelSettings.Opacity,
                    Location = series.LabelSettings.Location,
                    Padding = series.LabelSettings.Padding,
                };
        }

        /// <summary>
        /// Conversion is one-way; any write-back through this converter throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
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
        /// Each call returns a new SolidColorBrush, so no two labels share a brush instance.
        /// </summary>
        public static Brush GetLabelBrush(Color color)
        {
            return new SolidColorBrush(color);
        }
    }
}
