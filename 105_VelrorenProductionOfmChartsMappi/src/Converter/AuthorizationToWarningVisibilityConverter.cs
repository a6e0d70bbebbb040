using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.Charts.Mapping.Converter
{
    public class AuthorizationToWarningVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        #region MarkupExtension

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion

        #region IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs exactly two strings, the login type first and the address second; anything
            // else hides the warning.
            if(values == null || values.Length != 2 || !(values[0] is string) || !(values[1] is string))
            {
                return Visibility.Collapsed;
            }

            // With no login set, a plain http address shows no warning.
            if((string) values[0] == AuthorizationType.None.ToString())
            {
                return Visibility.Collapsed;
            }

            return ((string)values[1]).ToLower().Contains("http://") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
