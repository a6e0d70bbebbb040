/*
 * Picks the brush for an OfmSeries entry from the series, a highlighted flag and an interaction
 * flag. Gray is returned unless exactly three values arrive. It is also returned when the
 * highlighted flag is unset, or when the series is highlighted while interaction is off or unset.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
    public class OfmSeriesHighlightToColorBrush : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Brush newBrush = Brushes.Gray;

            if (values == null || values.Length != 3)
            {
                return newBrush;
            }

            if (values[0] is OfmSeries series)
            {
                // A series with no dash pattern shows its marker brush, and a dashed one shows its
                // line brush.
                newBrush = series.DashArray == null ? series.MarkerBrush: series.Brush;
            }

            if (values[1] == DependencyProperty.UnsetValue)
                return Brushes.Gray;

            var highlighted = (bool)values[1];

            if (highlighted && values[2] == DependencyProperty.UnsetValue)
                return Brushes.Gray;
            var interactive = values[2] is bool && (bool)values[2];
            if (highlighted && !interactive)
            {
                return Brushes.Gray;
            }

            return newBrush;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
