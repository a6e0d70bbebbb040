using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    /// <summary>
    /// Converter to convert OfmBubbleSeries object dadta to AxisLabelSettings
    /// </summary>
    public class AxisLabelConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Provides this converter as the markup extension value
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Converter for ofmGeographicBubbleSeriesc converts to AxisLabelSettings
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding must supply six values in order: series, font name, size, bold flag,
            // italic flag, color; fewer means it is not ready yet.
            if (values.Length < 6)
            {
                return DependencyProperty.UnsetValue;
            }

            // Without the series there is nothing to fall back to, so the target keeps its own
            // value.
            if (!(values[0] is OfmGeographicBubbleSeries))
            {
                return DependencyProperty.UnsetValue;
            }
            OfmGeographicBubbleSeries series = (OfmGeographicBubbleSeries)values[0];
            // Any value of the wrong type, such as one still unset while bindings load, leaves the
            // series' current settings in place instead of building a partial style.
            if (!(values[1] is string))
            {
                return series.LabelSettings; ;
            }
            if (!(values[2] is double))
            {
                return series.LabelSettings; ;
            }
            if (!(values[3] is bool))
            {
                return series.LabelSettings; ;
            }
            if (!(values[4] is bool))
            {
                return series.LabelSettings; ;
            }
            if (!(values[5] is OfmColor))
            {
                return series.LabelSettings;
            }

            // A new settings object is built on every change rather than editing the existing one,
            // so the target sees a new value.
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
            // The label location is not among the bound values, so it is carried over from the
            // current settings; without this a font or color change would reset where labels sit.
            if (series.LabelSettings != null)
            {
                // This cast assumes any existing LabelSettings is an AxisLabelSettings; another
                // type would throw here.
                axisLabelSetting.Location = ((Infragistics.Controls.Charts.AxisLabelSettings)series.LabelSettings).Location;
            }
            return axisLabelSetting;
        }

        /// <summary>
        /// Back conversion is not supported
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Converts to font family
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private FontFamily GetFontFamily(string name)
        {
            return name.ToFontFamily();
        }
        /// <summary>
        /// Converts to font weight
        /// </summary>
        /// <param name="isBold"></param>
        /// <returns></returns>
        private FontWeight GetFontWeight(bool isBold)
        {
            return isBold ? FontWeights.Bold : FontWeights.Normal;
        }
        /// <summary>
        /// converts to font style
        /// </summary>
        /// <param name="isItalic"></param>
        /// <returns></returns>
        private FontStyle GetFontStyle(bool isItalic)
        {
            return isItalic ? FontStyles.Italic : FontStyles.Normal;
        }
        /// <summary>
        /// Gets label brush
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Brush GetLabelBrush(OfmColor color)
        {
            // A new brush is made on every call, one per conversion.
            return (new SolidColorBrush(color.ToColor()));
        }
    }
}
