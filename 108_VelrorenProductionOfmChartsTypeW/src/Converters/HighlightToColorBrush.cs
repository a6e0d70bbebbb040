/*
 * Picks the foreground brush for a chart item from three bound values: the parent foreground
 * brush, an enabled flag and a highlighted flag. An enabled item that is not highlighted gets a
 * new solid brush made from the parent colour via ColorUtil.GetLightened with -0.5; every other
 * case keeps the parent brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    public class HighlightToColorBrush : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            // Any value count other than three falls back to black.
            if (values == null || values.Length != 3)
            {
                return Brushes.Black;
            }

            var parentForeground = values[0] as Brush;
            var parentSolidColor = parentForeground as SolidColorBrush;
            // Only a SolidColorBrush has a single colour to adjust; any other brush yields black
            // for the alternative brush.
            var color = parentForeground is SolidColorBrush
                ? ColorUtil.GetLightened(parentSolidColor.Color, -0.5)
                : Colors.Black;
            var parentHighlightedForeground = new SolidColorBrush(color);
            // An unset enabled flag keeps the parent brush unchanged.
            if (values[1] == DependencyProperty.UnsetValue)
            {
                return parentForeground;
            }
            var isItemEnabled = (bool) values[1];
            if (values[2] == DependencyProperty.UnsetValue)
            {
                // Without a highlighted flag, the enabled flag alone chooses the alternative
                // brush.
                return isItemEnabled ? parentHighlightedForeground : parentForeground;
            }
            var isItemHighlighted = (bool) values[2];
            if (isItemEnabled && !isItemHighlighted)
            {
                return parentHighlightedForeground;
            }

            return parentForeground;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
