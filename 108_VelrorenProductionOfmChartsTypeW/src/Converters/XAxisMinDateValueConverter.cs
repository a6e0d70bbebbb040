using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    /// <summary>
    /// Converter that converts the min value of max limit for the x axis when we sync. 
    /// </summary>
    public class XAxisMinDateValueConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Converts the value of data source and sync groups and bypass back min and max unit format from OFM
        /// </summary>
        /// <param name="values">
        /// Object[SyncGroupName, ActualValue, WellName, AxisScale Model]
        /// </param>
        /// <param name="targetType">Target View for converter</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">converter specific culture</param>
        /// <returns>min value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Four values are required; otherwise the target keeps its current value.
            if (values.Length != 4)
            {
                return Binding.DoNothing;
            }

            // With no sync group, or the group "None", the axis keeps its own actual minimum.
            if (!(values[0] is string))
            {
                return values[1];
            }

            if (string.IsNullOrWhiteSpace((string)values[0]))
            {
                return values[1];
            }

            if (values[0].Equals("None"))
            {
                return values[1];
            }

            var list = TypeWellExtensions.GetSynchronizedXAxisScales(values[2] as FrameworkElement, (string)values[0]);
            // Starting at double.MaxValue lets any group member's minimum replace it.
            var minActualValue = double.MaxValue;
            foreach (var item in list)
            {
                minActualValue = Math.Min(minActualValue, item.MinValue);
            }

            // The start value is unchanged only when the group has no members, so it falls back to
            // a minimum of 0.
            if (MathUtility.IsEqual(minActualValue, double.MaxValue))
            {
                return 0;
            }

            var axisScaleModel = values[3] as AxisScaleViewModel;
            if (axisScaleModel != null)
            {
                // The shared minimum is stored on the scale model as the global minimum for this
                // axis.
                axisScaleModel.GlobalMin = minActualValue;
            }

            // Every axis in the group is pushed the same minimum, so the linked charts share one
            // lower limit; for members 5 and 12 each gets 5.
            foreach (var item in list)
            {
                item.TriggerMinUpdate(minActualValue);
            }

            return minActualValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Extended an already definded markup to edit intellisense description and parameters
        /// </summary>
        /// <param name="serviceProvider">Service provider</param>
        /// <returns>Markup to extended</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
