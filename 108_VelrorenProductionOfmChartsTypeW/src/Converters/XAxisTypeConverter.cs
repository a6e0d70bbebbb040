using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{
    /// <summary>
    /// Convert between enum xAxisType options and description. This is a back and for converter 
    /// that binds selected value XAxisType to XAxis.
    /// </summary>
    public class XAxisTypeConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than an ElapsedOptions value shows the description of TrueDate.
            if (value is ElapsedOptions)
            {
                var option = (ElapsedOptions)value;
                return option.GetDescription();
            }

            return ElapsedOptions.TrueDate.GetDescription();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string input maps back to TrueDate.
            if (!(value is string))
            {
                return ElapsedOptions.TrueDate;
            }

            var description = (string)value;
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (ElapsedOptions item in Enum.GetValues(typeof(ElapsedOptions)))
            {
                if (description == item.GetDescription())
                {
                    return item;
                }
            }

            return ElapsedOptions.TrueDate;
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
