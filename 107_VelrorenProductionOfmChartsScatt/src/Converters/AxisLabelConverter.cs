/*
 * Builds Infragistics AxisLabelSettings for a numeric axis from seven bound values: the axis, a
 * font family name, a size, bold and italic flags, another bool, and a Color. If there are too few
 * values, or the first is not a StraightNumericAxisBase, it returns UnsetValue. If any other value
 * has the wrong type, it returns the axis's current LabelSettings unchanged. When all types match,
 * it creates fresh settings, keeps the old Location, and computes the Extent last.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Converters
{
    /// <summary>
    /// Axis Label message converter
    /// </summary>
    public class AxisLabelConverter : MarkupExtension, IMultiValueConverter
    {
        #region Markup methods

        /// <summary>
        /// Markups the extension for binding evaluation
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <returns>The converter</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning this lets the markup extension be used inline in XAML as the converter
            // instance.
            return this;
        }

        #endregion

        #region Convert functions

        /// <summary>
        /// Builds the axis label settings from the font and color values.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // UnsetValue tells the binding to fall back, just as it does when the axis itself is
            // missing.
            if (values.Length < 7)
            {
                return DependencyProperty.UnsetValue;
            }

            if (!(values[0] is StraightNumericAxisBase))
            {
                return DependencyProperty.UnsetValue;
            }

            var axis = (StraightNumericAxisBase)values[0];

            // Each type check returns the axis's existing settings, so a partly bound update
            // leaves the labels as they are.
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
            // values[5] must also be a bool for new settings to be built.
            if (!(values[6] is Color))
            {
                return axis.LabelSettings;
            }

            AxisLabelSettings settings = new AxisLabelSettings
            {
                FontFamily = GetFontFamily((string)values[1]),
                FontSize = (double)values[2],
                FontWeight = GetFontWeight((bool)values[3]),
                FontStyle = GetFontStyle((bool)values[4]),
                Visibility = Visibility.Visible,
                Foreground = GetLabelBrush((Color)values[6]),
                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment = TextAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center
            };

            // Location is copied from the old settings so the label side is kept. When the axis
            // has no settings yet, the default Location is used.
            if (axis.LabelSettings != null)
            {
                settings.Location = axis.LabelSettings.Location;
            }

            // Extent is set only after every font field is filled in, and the call receives the
            // new settings together with the axis title settings.
            settings.Extent = ChartHelper.GetAxisExtent(axis, settings, axis.TitleSettings);

            return settings;
        }

        /// <summary>
        /// Not suppported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws, so the binding must be one-way.
            throw new NotImplementedException();
        }

        private FontFamily GetFontFamily(string name)
        {
            return name.ToFontFamily();
        }

        private FontWeight GetFontWeight(bool isBold)
        {
            if (isBold)
            {
                return FontWeights.Bold;
            }

            return FontWeights.Normal;
        }

        private FontStyle GetFontStyle(bool isItalic)
        {
            if (isItalic)
            {
                return FontStyles.Italic;
            }

            return FontStyles.Normal;
        }

        /// <summary>
        /// Returns solid color brush.
        /// </summary>
        public static Brush GetLabelBrush(Color color)
        {
            // A new brush is created on every conversion.
            return new SolidColorBrush(color);
        }

        #endregion
    }
}
