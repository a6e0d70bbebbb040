/*
 * Maps a bound line type to a line pattern. An OfmSeriesLineType yields its PenPattern, any other
 * non-string yields OfmLineStyleEnum.Solid, and a string is parsed as a LineType name and turned
 * into a dash array. Conversion is one-way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class LineTypeConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is not a string, so it takes this branch and returns Solid; this branch and the
            // string path return different kinds of value.
            if (!(value is string))
            {
                var type = value as OfmSeriesLineType;
                return type != null ?
                    type.PenPattern :
                    OfmLineStyleEnum.Solid;
            }
            string lineType = (string)value;
            // Every string gives a dash array; unrecognised names parse to Solid before being
            // turned into one.
            return lineType.ParseEnum( LineType.Solid ).ToDashArray();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
