/*
 * Picks the brush for a curve series entry from three bound values: the series, a highlighted flag
 * and an interaction flag. It returns gray when fewer than three values arrive, when a flag is
 * unset, or when the series is highlighted while interaction is off. Otherwise it returns the
 * series' own colour.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
    public class CurveSeriesHighlightToColorBrush : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Brush newBrush = Brushes.Gray;

            if (values == null || values.Length < 3)
            {
                return newBrush;
            }

            // Anything other than a CurveSeries here leaves the gray default in place.
            if (values[0] is CurveSeries.CurveSeries curveSeries)
            {
                // With no line drawn, only markers are visible, so the marker brush stands for the
                // series.
                newBrush = curveSeries.LineType == OfmLineStyleEnum.None ?
                    curveSeries.MarkerBrush : curveSeries.Brush;
            }

            if (values[1] == DependencyProperty.UnsetValue)
                return Brushes.Gray;

            var highlighted = (bool)values[1];

            if (highlighted && values[2] == DependencyProperty.UnsetValue)
                return Brushes.Gray;

            // A missing or non-bool value counts as not interactive.
            var isInteractive = values[2] is bool interactive && interactive;
            if (highlighted && !isInteractive)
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
