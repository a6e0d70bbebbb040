using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;

using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    /// <summary>
    /// Converter for axis label settings in ViewModelItems' Common Panel for LineSeries.
    /// </summary>
    public class LineAxisLabelConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Holds the settings from the most recent conversion; one instance is shared by every
        /// binding that uses it.
        /// </summary>
        private AxisLabelSettings labelSettings;

        /// <summary>
        /// Converts axis label font related Ofm extended properties into respective WPF axis label settings.
        /// </summary>
        /// <param name="values">
        /// An 10-records array containing:
        /// [0] LineSeries with which View Model item is associated.
        /// [1] Title Font Family with which VIew Model item is associated.
        /// [2] Title Font Size with which VIew Model item is associated.
        /// [3] Title Font Weight with which VIew Model item is associated.
        /// [4] Title Font Style with which VIew Model item is associated.
        /// [5] IsEnabled with which VIew Model item is associated
        /// [6] LabelColor with which VIew Model item is associated
        /// [7] LabelVisibility with which VIew Model item is associated
        /// [8] Location with which VIew Model item is associated
        /// [9] IsLabelBold with which VIew Model item is associated
        /// </param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>AxisLabelSettings</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the first seven values are checked and used; values 7 to 9 must be present but
            // do not affect the result.
            if (values.Length < 10)
            {
                return DependencyProperty.UnsetValue;
            }

            if (!(values[0] is StraightNumericAxisBase axis))
            {
                return DependencyProperty.UnsetValue;
            }

            // When any input has the wrong type, the axis keeps its current label settings instead
            // of getting partial ones.
            if (!(values[1] is string)) { return axis.LabelSettings;}

            if (!(values[2] is double)) { return axis.LabelSettings; }

            if (!(values[3] is bool)) { return axis.LabelSettings; }

            if (!(values[4] is bool)) { return axis.LabelSettings; }

            if (!(values[5] is bool)) { return axis.LabelSettings; }

            if (!(values[6] is Color)) { return axis.LabelSettings; }

            this.labelSettings = new AxisLabelSettings
            {

                FontFamily = GetFontFamily((string)values[1]),
                FontSize = (double)values[2],
                FontWeight = GetFontWeight((bool)values[3]),
                FontStyle = GetFontStyle((bool)values[4]),
                Visibility = Visibility.Visible,
                Foreground = axis.GetLabelBrush(Colors.Black),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };

            // The extent depends on both label and title fonts, so it is recomputed whenever label
            // font inputs change.
            var length = axis.GetChartAxisExtent(this.labelSettings, axis.TitleSettings);
            this.labelSettings.Extent = length;
            if (axis.LabelSettings == null)
            {
                return this.labelSettings;
            }

            // Location is copied from the existing settings because none of the inputs supply it.
            this.labelSettings.Location = axis.LabelSettings.Location;
            // Frozen settings cannot be modified, so the extent on the axis's current settings is
            // updated only when they are not frozen.
            if (!axis.LabelSettings.IsFrozen)
            {
                axis.LabelSettings.Extent = axis.GetChartAxisExtent(this.labelSettings, axis.TitleSettings);
            }

            return this.labelSettings;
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
    }
}
