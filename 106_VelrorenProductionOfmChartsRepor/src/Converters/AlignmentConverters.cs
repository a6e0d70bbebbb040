// Written for this build: the report grid's fields bind their alignment through these converters,
// but no part of the first commit holds them. A column stores its alignment as "Left", "Center" or
// "Right".
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Velroren.Production.Ofm.Charts.Report.Converters
{
    /// <summary>"Left", "Center" or "Right" to a text alignment; anything else is left.</summary>
    public class StringToTextAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "Center":
                    return TextAlignment.Center;
                case "Right":
                    return TextAlignment.Right;
                default:
                    return TextAlignment.Left;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString();
        }
    }

    /// <summary>"Left", "Center" or "Right" to a horizontal alignment; anything else is right, the default of a column.</summary>
    public class HorizontalAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as string)
            {
                case "Left":
                    return HorizontalAlignment.Left;
                case "Center":
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Right;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString();
        }
    }
}
