// Written for this build: the report grid's cells bind their background and number mask through
// these converters, but no part of the first commit holds them.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Report.Converters
{
    /// <summary>
    /// Values: the column's background brush, then the cell's own brush. The cell's brush, which
    /// already follows the column's colour settings, wins; else the column's; else transparent.
    /// </summary>
    public class BackgroundToBrush : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return Brushes.Transparent;
            }

            var cellBrush = values.Length > 1 ? values[1] as Brush : null;
            var columnBrush = values.Length > 0 ? values[0] as Brush : null;
            return cellBrush ?? columnBrush ?? Brushes.Transparent;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>A number of decimals to the mask of a numeric editor, e.g. 2 gives "{double:-12.2}".</summary>
    public class NumericPrecisionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var decimals = value is int number ? Math.Max(0, number) : 2;
            return "{double:-12." + decimals + "}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
