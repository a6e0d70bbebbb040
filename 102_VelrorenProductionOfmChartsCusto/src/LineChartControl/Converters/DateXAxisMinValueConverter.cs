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
    public class DateXAxisMinValueConverter : MarkupExtension, IMultiValueConverter
    {
        #region Methods

        /// <summary>
        /// Expects five bindings: index 1 the chart control, 2 this chart's axis scale, 3 an
        /// element used to find the linked charts, 4 the key naming the link group. Index 0 is
        /// never read; it only makes the binding re-evaluate when it changes.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other count means the binding is not set up yet, so the target keeps its current
            // value.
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
            if ((dataChartControl.DataContext as GraphViewModelBase) is not IDataChartViewModel viewModel)
            {
                return Binding.DoNothing;
            }

            // Only non-time axes go into the min; XTime axes keep their own range.
            foreach (var visualChartViewModel in viewModel.MultiChartViewModels)
            {
                // x-time axes are ignored here.
                if (visualChartViewModel.XAxisType == ChartXAxisType.Date)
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

            foreach (var synchronizedXAxisScale in synchronizedXAxisScales)
            {
                dataChartControlMinValue = Math.Min(dataChartControlMinValue, synchronizedXAxisScale.MinValue);
            }

            // get the canvas based values
            var graphAxisScale = values[2] as AxisScaleViewModel;
            var oldGlobalMin = 0d;
            // we can't set this to the max because logarithmic requires it to be a specific value.
            if (graphAxisScale is not null)
            {
                // Kept so the linked charts are notified only when the shared min has really
                // moved. When there is no graph scale it stays 0, so a result of 0 sends no
                // update.
                oldGlobalMin = graphAxisScale.GlobalMin;

                // don't set the global min if it hasn't been set by anyone.  Just assign the global min from this to be the new min.
                if (dataChartControlMinValue.IsNotEqual(double.MaxValue))
                {
                    graphAxisScale.GlobalMin = dataChartControlMinValue;
                }
                else
                {
                    dataChartControlMinValue = graphAxisScale.GlobalMin;
                }
            }

            // Set the min to the updated min values.
            if (dataChartControlMinValue.IsEqual(double.MaxValue))
            {
                dataChartControlMinValue = 0;
            }

            // Skipping an unchanged value stops the linked converters from triggering each other
            // again and again.
            if (oldGlobalMin.IsNotEqual(dataChartControlMinValue))
            {
                foreach (var synchronizedXAxisScale in synchronizedXAxisScales)
                {
                    synchronizedXAxisScale.TriggerMinUpdate(dataChartControlMinValue);
                }
            }

            return dataChartControlMinValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion
    }
}
