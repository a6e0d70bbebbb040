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
    /// Converter that converts the max value of max limit for the x axis when we sync.
    /// </summary>
    public class XAxisMaxDateValueConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Converts the value of data source and sync groups into the synchronized max value
        /// </summary>
        /// <param name="values">
        /// Object[SyncGroupName, ActualValue, WellName, AxisScale Model]
        /// </param>
        /// <param name="targetType">Target View for converter</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">converter specific culture</param>
        /// <returns>max value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Four values are required; otherwise the target keeps its current value.
            if (values.Length != 4)
            {
                return Binding.DoNothing;
            }

            // With no sync group, or the group "None", the axis keeps its own actual maximum.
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
            // Starting at double.MinValue lets any group member's maximum replace it.
            var maxActualValue = double.MinValue;
            foreach (var item in list)
            {
                maxActualValue = Math.Max(maxActualValue, item.MaxValue);
            }

            // The start value is unchanged only when the group has no members, so it falls back to
            // a maximum of 100.
            if (MathUtility.IsEqual(maxActualValue, double.MinValue))
            {
                return 100;
            }

            var axisScaleModel = values[3] as AxisScaleViewModel;
            if (axisScaleModel != null)
            {
                // The shared maximum is stored on the scale model as the global maximum for this
                // axis.
                axisScaleModel.GlobalMax = maxActualValue;
            }

            // Every axis in the group is pushed the same maximum, so the linked charts share one
            // upper limit; for members 80 and 120 each gets 120.
            foreach (var item in list)
            {
                item.TriggerMaxUpdate(maxActualValue);
            }

            return maxActualValue;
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
