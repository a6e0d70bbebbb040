/*
 * Exposes the back-pressure constant conversion between SI and field units as a service, each
 * method passing the slope exponent to a units extension method that does the conversion.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common.Units;

namespace Velroren.Production.Engineering.WebApiHost.ModelApi
{
    public class BackPressureConversionService : IBackPressureConversionService
    {
        public double ConvertBackPressureConstantToFieldUnit(double constantC, double slopeN)
        {
            return constantC.ConvertBackPressureConstantFromSiToField(slopeN);
        }

        public double ConvertBackPressureConstantToSI(double constantC, double slopeN)
        {
            return constantC.ConvertBackPressureConstantFromFieldToSI(slopeN);
        }
    }
}
