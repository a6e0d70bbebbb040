/*
 * Picks a readable text brush for a background: a SolidColorBrush or a Color is reduced to its
 * color, and PerceivedBrightness chooses between black and white.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class BackgroundToForegroundConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color? color = null;
            if (value is SolidColorBrush)
                color = ((SolidColorBrush) value).Color;
            if (!color.HasValue && value is Color)
                color = (Color) value;

            // Any other input, including null or a gradient brush, falls back to black.
            if (color == null)
                return Brushes.Black;
            // Black is returned when PerceivedBrightness is true, white when it is false.
            return color.Value.PerceivedBrightness() ? Brushes.Black : Brushes.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
