using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    /// <summary>
    /// Ties the max of the common x-axis between all charts.  There are three core values involved. Two of the values
    /// come from a chart within the DataChartControl, and the other value comes from a chart external to the DataChartControl.  The controlEdgeValue is based on
    /// the DataChartControl size.  Those values are used to determine what the max value of the x-axis should be.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NumericXAxisMaxDateValueConverter : MarkupExtension, IMultiValueConverter
    {
        #region Public Methods and Operators

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Same five inputs as the min converters. This one takes the max over the time-based
        /// charts only.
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
            // The DataContext changes while the control loads and unloads, so an unexpected type
            // is skipped instead of treated as an error.
            if (dataChartControl.DataContext as GraphViewModelBase is not IDataChartViewModel viewModel)
            {
                // this is being turned on and off by the ui as it's loading/unloading. we'll return DoNothing.
                return Binding.DoNothing;
            }

            foreach (var visualChartViewModel in viewModel.MultiChartViewModels)
            {
                // this is not an x-time axis so we will ignore.
                if (visualChartViewModel.XAxisType == ChartXAxisType.Numeric)
                {
                    continue;
                }

                dataChartControlAxisScales.Add(visualChartViewModel.XAxis.AxisScale);
            }

            // determine the max from the array of axis values.
            var dataChartControlMaxValue = double.MinValue;
            foreach (var binding in dataChartControlAxisScales)
            {
                dataChartControlMaxValue = Math.Max(dataChartControlMaxValue, binding.MaxValue);
            }

            // get the synchronized x-axis scales external to this datachart.
            var synchronizedXAxisScales = (values[3] as FrameworkElement).GetSynchronizedXAxisScales((string)values[4]);

            // Only linked scales that are also in this control count toward the max, as in the min converter.
            foreach (var synchronizedXAxisScale in synchronizedXAxisScales)
            {
                if (dataChartControlAxisScales.Contains(synchronizedXAxisScale))
                {
                    dataChartControlMaxValue = Math.Max(dataChartControlMaxValue, synchronizedXAxisScale.MaxValue);
                }
            }

            // get the canvas based values
            var graphAxisScale = values[2] as AxisScaleViewModel;

            // do not set the global max if it was never set.  just assign the global max to our max value.
            if (graphAxisScale is not null)
            {
                // With no max from any chart, the stored global max is used and left unchanged.
                if (dataChartControlMaxValue.IsNotEqual(double.MinValue))
                {
                    graphAxisScale.GlobalMax = dataChartControlMaxValue;
                }
                else
                {
                    dataChartControlMaxValue = graphAxisScale.GlobalMax;
                }
            }

            // Set the max to the updated max values.
            if (dataChartControlMaxValue.IsEqual(double.MinValue))
            {
                // The fallback is 100 rather than 0 because a log axis needs a positive max.
                dataChartControlMaxValue = 100; // need this to support log scale.
            }

            // Updates go out on every call even if the value has not changed. The date min
            // converter checks for a change first.
            foreach (var synchronizedXAxisScale in synchronizedXAxisScales)
            {
                synchronizedXAxisScale.TriggerMaxUpdate(dataChartControlMaxValue);
            }

            return dataChartControlMaxValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
