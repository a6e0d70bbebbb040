/*
 * Returns either a type text or a comment text from three bound values, with the third string
 * choosing which. Null input, a wrong count or a non-string first value gives an empty string. If
 * only the second or third value is not a string, the first value is returned.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
    public class TextTypeConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return string.Empty;

            if (values.Length != 3)
                return string.Empty;

            if (!(values[0] is string exceptionInformations))
                return string.Empty;

            if (!(values[1] is string exceptionType))
                return exceptionInformations;

            if (!(values[2] is string @switch))
                return exceptionInformations;

            // These re-read the same values that the pattern checks above already proved to be
            // strings.
            var type = (string)values[1];
            var comment = (string)values[0];

            // Example: ("details", "Error", "Type") returns "Error". Any selector other than
            // "Type" or "Comment" returns an empty string.
            switch (@switch)
            {
                case "Type":
                    return type;

                case "Comment":
                    return comment;

                default:
                    return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
