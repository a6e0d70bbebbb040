// Written for this build: the first commit's charts (100, 102, 108) bind axis and series label
// text through these converters of the Ofm common converters, but no part holds them. Only the
// directions that they use.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Converters
{
    /// <summary>A font name to its font family (Segoe UI when there is no name).</summary>
    public class FontNameToFontFamilyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new FontFamily(string.IsNullOrEmpty(value as string) ? "Segoe UI" : (string)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as FontFamily)?.Source;
        }
    }

    /// <summary>true to bold, anything else to normal weight.</summary>
    public class BoolToBoldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool bold && bold ? FontWeights.Bold : FontWeights.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is FontWeight weight && weight == FontWeights.Bold;
        }
    }

    /// <summary>true to italic, anything else to normal style.</summary>
    public class BoolToItalicConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool italic && italic ? FontStyles.Italic : FontStyles.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is FontStyle style && style == FontStyles.Italic;
        }
    }

    /// <summary>A colour to a brush of that colour (a brush stays as it is).</summary>
    public class ColorToSolidColorBrushValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Color color ? new SolidColorBrush(color) : value as Brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as SolidColorBrush)?.Color;
        }
    }

    /// <summary>An Ofm colour (ARGB) to a brush of that colour.</summary>
    public class OfmColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is OfmColor color
                ? new SolidColorBrush(Color.FromArgb((byte)color.A, (byte)color.R, (byte)color.G, (byte)color.B))
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SolidColorBrush brush ? new OfmColor(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B) : null;
        }
    }

    /// <summary>
    /// An axis value and a .NET number format to the label text: the value formatted (with the
    /// current culture), or as it is when the format is empty or not a number format.
    /// </summary>
    public class DoubleStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || values[0] == null || values[0] == DependencyProperty.UnsetValue)
            {
                return string.Empty;
            }

            var format = values.Length > 1 ? values[1] as string : null;
            if (values[0] is double number && !string.IsNullOrEmpty(format))
            {
                try
                {
                    return number.ToString(format, culture);
                }
                catch (FormatException)
                {
                }
            }

            return System.Convert.ToString(values[0], culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
