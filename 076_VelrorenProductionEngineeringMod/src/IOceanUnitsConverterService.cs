/*
 * Extends ICustomUnitConverter with formatting of values and of range boundaries, and with
 * conversion of a back pressure constant between SI and field units, a conversion that also takes
 * the slope.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Globalization;
    using Velroren.Production.Engineering.Model.StandardDomain.Units;

    public interface IOceanUnitsConverterService : ICustomUnitConverter
    {
        /// <summary>
        /// Every argument but the value defaults to null, so a caller may pass just the value.
        /// </summary>
        object ConvertAndFormatLowerBoundary(object value, Type targetType = null, object parameter = null, CultureInfo culture = null);
        
        object ConvertAndFormatUpperBoundary(object value, Type targetType = null, object parameter = null, CultureInfo culture = null);

        double ConvertBackPressureConstantFromSiToFieldUnit(double constantC, double slopeN);

        double ConvertBackPressureConstantFromFieldToSiUnit(double constantC, double slopeN);

        string ConvertAndFormat(double value);
    }
}
