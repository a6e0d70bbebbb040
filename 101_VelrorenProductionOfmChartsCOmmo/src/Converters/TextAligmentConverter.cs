/*
 * Translates between alignment names held as strings and WPF TextAlignment values, in both
 * directions, with the name Stretch paired with Justify.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.Common.Converters
{
    public class TextAligmentConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for a non-string value. Null casts and falls to the default, as does
            // any unknown or differently cased name such as "center", so all of these become Left.
            switch ((string)value)
            {
                case "Center": return TextAlignment.Center;
                case "Left": return TextAlignment.Left;
                case "Right": return TextAlignment.Right;
                case "Stretch": return TextAlignment.Justify;
                default: return TextAlignment.Left;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws for null or a non-TextAlignment value; any other enum value becomes
            // "Left", so only the four listed names round-trip exactly.
            switch ((TextAlignment)value)
            {
                case TextAlignment.Center: return "Center";
                case TextAlignment.Left: return "Left";
                case TextAlignment.Right: return "Right";
                case TextAlignment.Justify: return "Stretch";
                default: return "Left";
            }
        }
    }
}
