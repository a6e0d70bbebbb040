using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.TypeWell.Converters
{

    /// <summary>
    /// Convert between enum Normalization options and description. This is a back and for converter 
    /// that binds selected value PWC to text block for legends.
    /// </summary>
    public class NormalizationOptionsTypeConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than a NormalizationOptions value shows the description of Normal.
            if (value is NormalizationOptions option)
            {
                return option.GetDescription();
            }

            return NormalizationOptions.Normal.GetDescription();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string input maps back to Normal.
            if (!(value is string description))
            {
                return NormalizationOptions.Normal;
            }
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (NormalizationOptions item in Enum.GetValues(typeof(NormalizationOptions)))
            {
                if (description == item.GetDescription())
                {
                    return item;
                }
            }

            return NormalizationOptions.Normal;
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
