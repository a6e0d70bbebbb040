using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    /// <summary>
    /// Converter for axis title settings in ViewModelItems' Common Panel for LineSeries.
    /// </summary>
    public class LineTitleSettingsConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Converts LineSeries object title font related Ofm extended properties into respective WPF LineSeries properties.
        /// </summary>
        /// <param name="values">
        /// An 6-records array containing:
        /// [0] LineSeries with which View Model item is associated.
        /// [1] Title Font Family with which VIew Model item is associated.
        /// [2] Title Font Size with which VIew Model item is associated.
        /// [3] Title Font Weight with which VIew Model item is associated.
        /// [4] Title Font Style with which VIew Model item is associated.
        /// [5] OFM Title Color with which VIew Model item is associated.
        /// </param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>TitleSettings</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly six values are required; unlike the label converter, extra values are
            // rejected too.
            if (values.Length != 6)
            {
                return DependencyProperty.UnsetValue;
            }

            if (!(values[0] is StraightNumericAxisBase axis))
            {
                return DependencyProperty.UnsetValue;
            }

            // Mismatched input types keep the axis's current title settings unchanged.
            if (!(values[1] is string)) { return axis.TitleSettings; }

            if (!(values[2] is double)) { return axis.TitleSettings; }

            if (!(values[3] is bool)) { return axis.TitleSettings; }

            if (!(values[4] is bool)) { return axis.TitleSettings; }

            if (!(values[5] is OfmColor)) { return axis.TitleSettings; }


            // Only font and color come from the inputs; stretch, angle, position, effect, margin
            // and opacity are copied from the current title so those are kept.
            var titleSettings = new TitleSettings
                                    {
                                        FontFamily = GetFontFamily((string)values[1]),
                                        FontSize = (double)values[2],
                                        FontWeight = GetFontWeight((bool)values[3]),
                                        FontStyle = GetFontStyle((bool)values[4]),
                                        Foreground = GetForeroundBrush((OfmColor)values[5]),
                                        FontStretch = axis.TitleSettings.FontStretch,
                                        Angle = axis.TitleSettings.Angle,
                                        HorizontalAlignment = HorizontalAlignment.Center,
                                        VerticalAlignment = axis.TitleSettings.VerticalAlignment,
                                        Position = axis.TitleSettings.Position,
                                        Effect = axis.TitleSettings.Effect,
                                        Margin = axis.TitleSettings.Margin,
                                        Opacity = axis.TitleSettings.Opacity
                                    };

            // The label extent is computed with the new title settings, because the title size
            // affects the space the axis needs; frozen settings are skipped.
            if (axis.LabelSettings != null && !axis.LabelSettings.IsFrozen)
            {
                axis.LabelSettings.Extent = axis.GetChartAxisExtent(axis.LabelSettings, titleSettings);
            }

            return titleSettings;
        }

        /// <summary>
        /// The reverse transformation.
        /// </summary>
        /// <param name="value">Label settings</param>
        /// <param name="targetTypes">Nested Property Value Font Family, Font Size, Font Weight, Font Style, Location, Extent, Foreground</param>
        /// <param name="parameter">UnSet value</param>
        /// <param name="culture">Not used</param>
        /// <returns>AxisLabelSettings</returns>
        /// <exception cref="NotImplementedException">
        /// Throws not implemented exception because this method is not used, as there is no WPF to OFM Value change binding.
        /// </exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Extended an already definded markup to edit intellisense description and parameters
        /// </summary>
        /// <param name="serviceProvider">Service provider</param>
        /// <returns>Markup to extended</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Casts font family string type to WPF FontFamily object type.
        /// </summary>
        /// <param name="name">Value for FontFamilyProperty.</param>
        /// <returns>WPF FontFamily type.</returns>
        private static FontFamily GetFontFamily(string name)
        {
            return name.ToFontFamily();
        }

        /// <summary>
        /// Caste font weight bool type to WPF FontWeights type.
        /// </summary>
        /// <param name="isBold">isBold.</param>
        /// <returns>returns FontWeights.</returns>
        private static FontWeight GetFontWeight(bool isBold)
        {
            return !isBold ? FontWeights.Normal : FontWeights.Bold;
        }

        /// <summary>
        /// Caste font style bool type to WPF FontStyles type.
        /// </summary>
        /// <param name="isItalic">IsItalic.</param>
        /// <returns>returns FontStyles.</returns>
        private static FontStyle GetFontStyle(bool isItalic)
        {
            return !isItalic ? FontStyles.Normal : FontStyles.Italic;
        }

        /// <summary>
        /// Getting the color from the properties page as per the title color
        /// </summary>
        /// <param name="color">OFM color</param>
        /// <returns>Color to byte</returns>
        private static Brush GetForeroundBrush(OfmColor color)
        {
            // The color conversion is done by the OfmColor extension; the brush is created again
            // on each conversion.
            return new SolidColorBrush(color.ToColor());
        }
    }
}
