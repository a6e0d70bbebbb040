using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.BarChart.Utilities;

namespace Velroren.Production.Ofm.Charts.BarChart.Converters
{
    /// <summary>
    /// Converts a <see cref="Velroren.Production.Ofm.Charts.Common.Models.OfmChartTypes"/> into Enabled boolean
    /// </summary>
    public class PointTypeToEnabledConverter : MarkupExtension, IValueConverter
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
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.
        /// If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null stays enabled, the same as a blank chart type.
            if (value == null)
            {
                return true;
            }

            // Non-string values throw an InvalidCastException here.
            return ((string)value).CanBeStacked();
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <exception cref="System.NotImplementedException">Always thrown</exception>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
