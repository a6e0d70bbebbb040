/*
 * Tells whether a bound value counts as empty and returns that as a boolean, which Reverse can
 * invert; NullToVisibilityConverter builds on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Converters
{
    public class NullToBooleanConverter : IValueConverter
    {
        public bool Reverse { get; set; }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, or a value whose ToString is empty, counts as empty: for example "" gives true
            // and "a" gives false.
            bool result = (value == null || string.IsNullOrEmpty(value.ToString()));
            // For a collection the string test is ignored: an empty list gives true and a list of
            // one item gives false, whatever its ToString returns.
            if (value != null && value is System.Collections.ICollection)
            {
                var v = (System.Collections.ICollection)value;
                result = v.Count < 1 ? true : false;
            }
            return !Reverse ? result : !result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
