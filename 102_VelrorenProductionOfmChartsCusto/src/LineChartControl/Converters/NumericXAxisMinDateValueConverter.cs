using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    /// <summary>
    /// Ties the min of the common x-axis between all charts.  There are three core values involved. Two of the values
    /// come from a chart within the DataChartControl, and the other value comes from a chart external to the DataChartControl.  The controlEdgeValue is based on
    /// the DataChartControl size.  Those values are used to determine what the min value of the x-axis should be.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NumericXAxisMinDateValueConverter : MarkupExtension, IMultiValueConverter
    {
        #region Public Methods and Operators

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Same five inputs as the max converter. This one takes the min over the time-based charts
        /// only.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length != 5)
            {
                return Binding.DoNothing;
            }

            // this is always a DataChartControl object.
            if (values[1] is not FrameworkElement dataChartControl)
            {
                return Binding.DoNothing;
            }

            // get the array of axis scales from the DataChartControl.
            var dataChartControlAxisScales = new List<AxisScaleViewModel>();
            if (dataChartControl.DataContext as GraphViewModelBase is not IDataChartViewModel viewModel)
            {
                return Binding.DoNothing;
            }

            foreach (var visualChartViewModel in viewModel.MultiChartViewModels)
            {
                // this is not an x-time axis so we will ignore.
                if (visualChartViewModel == null || visualChartViewModel.XAxisType == ChartXAxisType.Numeric)
                {
                    continue;
                }

                dataChartControlAxisScales.Add(visualChartViewModel.XAxis.AxisScale);
            }

            // determine the min from the array of axis values.
            var dataChartControlMinValue = double.MaxValue;
            foreach (var binding in dataChartControlAxisScales)
            {
                dataChartControlMinValue = Math.Min(dataChartControlMinValue, binding.MinValue);
            }

            // get the synchronized x-axis scales external to this datachart.
            var synchronizedXAxisScales = (values[3] as FrameworkElement).GetSynchronizedXAxisScales((string)values[4]);

            // Only linked scales that also belong to this control's time charts are counted, so a
            // numeric chart elsewhere cannot pull the date min down.
            foreach (var synchronizedXAxisScale in synchronizedXAxisScales)
            {
                // we only want to update the value if this is synchronized with the datetime based axises.
                if (dataChartControlAxisScales.Contains(synchronizedXAxisScale))
                {
                    dataChartControlMinValue = Math.Min(dataChartControlMinValue, synchronizedXAxisScale.MinValue);
                }
            }

            // get the canvas based values
            var graphAxisScale = values[2] as AxisScaleViewModel;
            if (graphAxisScale is not null)
            {
                if (dataChartControlMinValue.IsNotEqual(double.MaxValue))
                {
                    graphAxisScale.GlobalMin = dataChartControlMinValue;
                }
                else
                {
                    // With no min found, the stored global min is used instead of overwriting it.
                    dataChartControlMinValue = graphAxisScale.GlobalMin;
                }
            }

            // Set the min to the updated min values.
            if (dataChartControlMinValue.IsEqual(double.MaxValue))
            {
                // Falls back to 0 when there is no graph scale and no chart min.
                dataChartControlMinValue = 0;
            }

            // Updates go out on every call even if the value has not changed, unlike the date min
            // converter.
            foreach (var synchronizedXAxisScale in synchronizedXAxisScales)
            {
                synchronizedXAxisScale.TriggerMinUpdate(dataChartControlMinValue);
            }

            return dataChartControlMinValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
