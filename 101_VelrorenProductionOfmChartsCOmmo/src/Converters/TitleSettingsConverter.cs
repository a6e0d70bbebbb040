/*
 * Builds an axis TitleSettings from six bound values: the axis, then the font family name, size,
 * bold flag, italic flag and colour. Font properties come from the bound values. Stretch, angle,
 * vertical alignment, position, effect, margin and opacity are copied from the axis's current
 * title settings, and horizontal alignment is always Center. The label extent is then recomputed
 * with the new title, so the axis space matches it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class TitleSettingsConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            // A wrong count or a non-axis first value gives UnsetValue, because there is no axis
            // to fall back on. A mistyped later value instead returns the axis's existing title
            // settings unchanged.
            if (values.Length != 6) return DependencyProperty.UnsetValue;

            if (!(values[0] is StraightNumericAxisBase)) return DependencyProperty.UnsetValue;
            StraightNumericAxisBase axis = (StraightNumericAxisBase)values[0];

            if (!(values[1] is string)) return axis.TitleSettings;

            if (!(values[2] is double)) return axis.TitleSettings;

            if (!(values[3] is bool)) return axis.TitleSettings;

            if (!(values[4] is bool)) return axis.TitleSettings;

            if (!(values[5] is OfmColor)) return axis.TitleSettings;

            // Every copied property reads axis.TitleSettings, so it must be non-null once the type
            // checks pass.
            TitleSettings settings = new TitleSettings()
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
                Opacity = axis.TitleSettings.Opacity,
            };

            // Passes the new settings, not axis.TitleSettings, which still holds the previous
            // title here, so the extent fits the title about to be applied; frozen label settings
            // are skipped because they cannot be changed.
            if (axis.LabelSettings != null && axis.LabelSettings.IsFrozen == false)
            {
                var extent = ChartHelper.GetAxisExtent(axis, axis.LabelSettings, settings);
                axis.LabelSettings.Extent = extent;
            }

            return settings;
        }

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
        /// A new brush is made on each conversion from the colour's ToColor value.
        /// </summary>
        private Brush GetForeroundBrush(OfmColor color)
        {
            return new SolidColorBrush(color.ToColor());
        }
    }
}
