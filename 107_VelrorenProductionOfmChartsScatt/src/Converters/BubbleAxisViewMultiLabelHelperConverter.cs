using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using ParentViewModels = Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Converters
{
    /// <summary>
    /// Convert property to determine what to show in the multi-label information (the property or the title).
    /// </summary>
    public class BubbleAxisViewMultiLabelHelperConverter : MarkupExtension, IMultiValueConverter
    {
        #region Markup methods
        /// <summary>
        /// Markups the extension for binding evaluation
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <returns>The converter</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        #endregion

        #region Convert functions

        /// <summary>
        /// Convert all Y Axis to display using the new multi label axis
        /// </summary>
        /// <param name="values">Values to convert - Relationship between Y-Axis of each curve.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Information about culture.</param>
        /// <returns>Value converted.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects at least three values; fewer throw. The title is shown only when values[0]
            // is an AxisViewModelBase and values[2] is true. Every other case gives an empty
            // string.
            var multiLabelAxis = values[0] as AxisViewModelBase;
            if (multiLabelAxis == null)
            {
                return string.Empty;
            }

            // A non-bool flag, such as DependencyProperty.UnsetValue while a binding is
            // unresolved, is treated as false.
            if (!(values[2] is bool))
            {
                return string.Empty;
            }

            if (!(bool)values[2])
            {
                return string.Empty;
            }

            return multiLabelAxis.Title.Text;
        }

        /// <summary>
        /// Convert Back not used.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="targetTypes">Target types.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Information about culture.</param>
        /// <returns>Value converted.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion Convert functions
    }
}
