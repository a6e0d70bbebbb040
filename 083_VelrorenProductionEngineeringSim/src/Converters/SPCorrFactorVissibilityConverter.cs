/*
 * Maps a correlation name to a WPF Visibility. A string equal to the Moody or CullenderSmith text
 * shows the element, any other value hides it, and Reverse flips the outcome.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Windows;
using System.Windows.Data;

namespace Velroren.Production.Engineering.Simulation.Converters
{
    internal class SPCorrFactorVissibilityConverter : IValueConverter
    {
        public bool Reverse { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isCorrelation = false;
            if (value is string)
            {
                isCorrelation = (value.ToString().Equals(CoreStrings.Moody) || value.ToString().Equals(CoreStrings.CullenderSmith));
            }

            // XOR with Reverse works like this: "Moody" gives Visible when Reverse is false and
            // Collapsed when it is true, while a non-string value gives Visible only when Reverse
            // is true.
            var result = isCorrelation ^ Reverse ? Visibility.Visible : Visibility.Collapsed;

            return result;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
