using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.BarChart.Converters
{
    /// <summary>
    /// Converts Series Label Text to AxisLabelSettings
    /// </summary>
    public class XAxisLabelConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// When implemented in a derived class, returns an object that is provided as the
        /// value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        /// <returns>The object value to set on the property where the extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding"/> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue"/> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return DependencyProperty.UnsetValue;

            // Eight bound inputs are expected: axis, font family name, size, bold, italic,
            // visible, color, and a bool passed to the extent calculation.
            if (values.Length < 8)
                return DependencyProperty.UnsetValue;

            if (!(values[0] is CategoryXAxis))
                return DependencyProperty.UnsetValue;

            var categoryXAxis = (CategoryXAxis)values[0];

            if (!(values[1] is string))
                return categoryXAxis.LabelSettings;
            if (!(values[2] is double))
                return categoryXAxis.LabelSettings;
            if (!(values[3] is bool))
                return categoryXAxis.LabelSettings;
            if (!(values[4] is bool))
                return categoryXAxis.LabelSettings;
            if (!(values[5] is bool))
                return categoryXAxis.LabelSettings;
            if (!(values[6] is Color))
                return categoryXAxis.LabelSettings;
            if (!(values[7] is bool))
                return categoryXAxis.LabelSettings;

            // Color goes through GetLabelBrush rather than a plain SolidColorBrush, unlike
            // SeriesLabelConverter.
            var labelSettings = new AxisLabelSettings
            {
                FontFamily = GetFontFamily((string)values[1]),
                FontSize = (double)values[2],
                FontWeight = GetFontWeight((bool)values[3]),
                FontStyle = GetFontStyle((bool)values[4]),
                Visibility = (bool)values[5] ? Visibility.Visible : Visibility.Collapsed,
                Foreground = GetLabelBrush(categoryXAxis, (Color)values[6]),

                HorizontalAlignment = HorizontalAlignment.Center,
                TextAlignment = TextAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
            };

            // The location is carried over only when the axis already has settings; otherwise the
            // default applies.
            if (categoryXAxis.LabelSettings != null)
            {
                labelSettings.Location = categoryXAxis.LabelSettings.Location;
            }

            ////Some Y-Axis frames crop the labels of the x-axis, calculating the extent here removes the cropping issues.

            var extent = Ofm.Charts.Common.Helpers.ChartHelper.GetAxisExtent(categoryXAxis, labelSettings, categoryXAxis.TitleSettings, (bool)values[7]);

            // The extent is computed from the final font settings, so it must be set after they
            // are filled in.
            labelSettings.Extent = extent;

            return labelSettings;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <exception cref="System.NotImplementedException">Always thrown.</exception>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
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
            return isBold == false
                ? FontWeights.Normal
                : FontWeights.Bold;
        }

        private FontStyle GetFontStyle(bool isItalic)
        {
            return isItalic == false
                ? FontStyles.Normal
                : FontStyles.Italic;
        }

        /// <summary>
        /// Gets the label brush.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="defaultColor">Color of the default.</param>
        /// <returns></returns>
        public static Brush GetLabelBrush(CategoryXAxis axis, OfmColor defaultColor)
        {
            return GetLabelBrush(axis, defaultColor.ToColor());
        }

        /// <summary>
        /// Gets the label brush.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="defaultColor">Color of the default.</param>
        /// <returns></returns>
        public static Brush GetLabelBrush(CategoryXAxis axis, Color defaultColor)
        {
            return axis.GetBarChartLabelBrush(defaultColor);
        }
    }
}
