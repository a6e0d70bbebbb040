using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    /// <summary>
    /// Shows the zoom indicator only on the chart whose x-axis type matches the last chart, and
    /// only while its viewport is zoomed.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class HorizontalZoomVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        #region Public Methods and Operators
        
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the viewport rect. Until the rect exists, the indicator stays hidden.
            if (values[0] is not Rect)
            {
                return Visibility.Collapsed;
            }

            var viewPortRect = (Rect)values[0];

            // we're going to choose whether this is a core chart or not based on the position of the x axis.  if the x
            // axis is at the bottom of the control then the NumericXAxis is a core chart, otherwise, the XTimeXAxis is
            // the core chart.
            if (values[1] is not IMultiChartViewModel viewModel || viewModel.LastChart is not ChartXAxisType xAxisType)
            { return Visibility.Collapsed; }

            // Only one chart, the one matching LastChart, shows the indicator, so linked charts do
            // not each draw one.
            if (viewModel.XAxisType != xAxisType)
            {
                return Visibility.Collapsed;
            }

            // zoom rect is normal with no zoom
            if (viewPortRect.X.IsEqual(0) &&
                viewPortRect.Y.IsEqual(0) &&
                viewPortRect.Height.IsEqual(1) &&
                viewPortRect.Width.IsEqual(1))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
