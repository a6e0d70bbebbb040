/*
 * Turns an annotation's start and end dates into a pixel width on the chart's numeric X axis. The
 * control comes from the first bound value, and the dates come from the AnnotationViewModel behind
 * it. The visible axis range is found by unscaling the left and right edges of the grid that holds
 * the axis. Both dates, as OLE Automation values, are then scaled into the axis's actual width.
 * Any missing piece or thrown exception gives 0.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.AnnotationSeries;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Point = System.Windows.Point;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
    public class EndDateToWidthMultiConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var control = values[0] as AnnotationControl;
                var ctx = control?.UnderlyingElement.DataContext as AnnotationViewModel;

                if (ctx == null)
                {
                    return 0;
                }

                var startDate = ctx.StartDate;
                var endDate = ctx.EndDate;

                var chart = control.Chart;
                var xAxis = chart?.Axes.OfType<NumericXAxis>().FirstOrDefault();
                if (xAxis == null)
                {
                    return 0;
                }

                var actualWidth = xAxis.ActualWidth;

                // The axis's grandparent must be a Grid, whose size serves as the viewport for
                // unscaling. A parent that isn't a FrameworkElement throws here and ends in the
                // catch.
                if (!(((FrameworkElement)xAxis.Parent).Parent is Grid maputWindowGrid))
                {
                    return 0;
                }

                var rect = new Rect(0, 0, maputWindowGrid.ActualWidth, maputWindowGrid.ActualHeight);
                var scaleParams = new ScalerParams(chart.WindowRect, rect, false);


                var startValue = xAxis.GetUnscaledValue(rect.Left, scaleParams);
                
                var rangeValue = xAxis.GetUnscaledValue(rect.Right, scaleParams) - startValue;

                // Example: a visible range that starts at 45000 and spans 100 days over 500
                // pixels, with start 45010 and end 45030, gives offsets 50 and 150, so the width
                // is 100.
                var startOffset = (startDate.ToOADate() - startValue) / rangeValue * actualWidth;
                var endOffset = (endDate.ToOADate() - startValue) / rangeValue * actualWidth;

                // An end before the start gives a negative span, which is clamped to 0.
                return Math.Max(0, endOffset - startOffset);
            }
            catch
            {
                return 0;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
