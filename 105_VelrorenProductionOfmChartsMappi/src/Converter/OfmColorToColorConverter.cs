using System;
using System.Windows.Data;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    /// <summary>
    /// Converter to convert OfmColor object data to Media.Color
    /// </summary>
    public class OfmColorToColorConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Provide markup extension converter
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// Converter for OfmColor data - convert to Media.Color.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or other types give black so the target always gets a usable color.
            if (value is OfmColor color)
            {
                return color.ToColor();
            }
            return Colors.Black;
        }

        /// <summary>
        /// Converter to convert back to OfmColor
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a Color goes back as black, so the source never receives null.
            if (value is Color color)
            {
                return color.ToOfmColor();
            }
            return Colors.Black.ToOfmColor();
        }
    }
}
