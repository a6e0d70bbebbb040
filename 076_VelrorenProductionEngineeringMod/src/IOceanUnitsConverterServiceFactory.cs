/*
 * Returns a unit converter for a given measurement name.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IOceanUnitsConverterServiceFactory
    {
        IOceanUnitsConverterService GetOceanUnitsConverter(string measurementName);
    }
}
