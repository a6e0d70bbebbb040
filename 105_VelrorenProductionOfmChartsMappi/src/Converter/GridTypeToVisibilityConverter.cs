// Written for this build: the first commit's grid layer shows its interpolated fill through this
// converter but no part holds it.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    /// <summary>
    /// Visible when the layer is visible (value 0) and its grid is interpolated, not the classic
    /// grid of plain cells (value 1); else collapsed.
    /// </summary>
    public class GridTypeToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var isVisible = values != null && values.Length == 2 && values[0] is bool visible && visible;
            var isInterpolated = values != null && values.Length == 2 && values[1] is GeoGridType gridType && gridType != GeoGridType.Classic;
            return isVisible && isInterpolated ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
