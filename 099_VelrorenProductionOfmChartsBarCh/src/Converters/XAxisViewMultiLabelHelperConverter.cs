using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.BarChart.Converters
{
    /// <summary>
    /// Converts a XAxisViewModel to the desired label.
    /// </summary>
    public class XAxisViewMultiLabelHelperConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// When implemented in a derived class, returns an object that is provided as the
        /// value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        /// <returns>The object value to set on the property where the extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return string.Empty;
            }

            // values[1] is never read; three inputs are still required.
            if (values.Length < 3)
            {
                return string.Empty;
            }

            var xAxisViewModel = values[0] as CategoryXAxisViewModel;

            if (xAxisViewModel == null)
            {
                return string.Empty;
            }

            if (xAxisViewModel.Title == null)
            {
                return string.Empty;
            }

            // The title is shown only when values[2] is a bool set to true; an unset binding gives
            // an empty label.
            if (!(values[2] is bool))
            {
                return string.Empty;
            }

            var isMultilabelsVisible = (bool)values[2];

            if (!isMultilabelsVisible)
            {
                return string.Empty;
            }

            return xAxisViewModel.Title.Text;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <exception cref="System.NotImplementedException">Always thrown.</exception>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
