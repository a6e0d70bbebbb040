/*
 * Converts a back-pressure constant C, given slope n, between SI and field units.
 */
namespace Velroren.Production.Engineering.CommonInterfaces
{
    public interface IBackPressureConversionService
    {
        double ConvertBackPressureConstantToSI(double constantC, double slopeN);
        double ConvertBackPressureConstantToFieldUnit(double constantC, double slopeN);
    }
}
