/*
 * Turns the empty test of NullToBooleanConverter into a Visibility, so by default an empty value
 * is shown and a non-empty one is collapsed; Reverse swaps the two.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Converters
{
    public class NullToVisibilityConverter : IValueConverter
    {
        bool _reverse;
        public bool Reverse { get { return _reverse; } set { _reverse = value; } }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A new converter has Reverse false, so only this class's own Reverse is applied,
            // below.
            var converter = new NullToBooleanConverter();
            bool result = (bool)converter.Convert(value, targetType, parameter, culture);
            if (result)
            {
                // Example: with Reverse false, null gives Visible and "text" gives Collapsed.
                return _reverse ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                return _reverse ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
