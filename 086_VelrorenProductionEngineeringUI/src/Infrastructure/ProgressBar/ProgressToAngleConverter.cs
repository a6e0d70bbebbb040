/*
 * Multi-value converter that turns a ProgressBar's value into a sweep angle in degrees. It
 * converts one way only.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure.ProgressBar
{
   using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Data;

    [ExcludeFromCodeCoverage]
    public class ProgressToAngleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double currentValue = (double)values[0];
            ProgressBar progressBar = values[1] as ProgressBar;
            // Expects a double and then the ProgressBar. A value of 50 on a 0–100 range gives
            // 179.9995, and a full bar gives 359.999.
            return 359.999 * (currentValue / (progressBar.Maximum - progressBar.Minimum));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

    }
}
