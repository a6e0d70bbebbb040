/*
 * One-way binding converter that yields true only when the name equals one of the four vertical or
 * horizontal friction and holdup factor resource strings, and false otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    public class RegressionParameterNameToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is neither a string nor null throws InvalidCastException here.
            var stringValue = (string)value;

            return CoreResourceStrings.VerticalFrictionFactor == stringValue ||
                   CoreResourceStrings.VerticalHoldupFactor == stringValue ||
                   CoreResourceStrings.HorizontalFrictionFactor == stringValue ||
                   CoreResourceStrings.HorizontalHoldupFactor == stringValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
