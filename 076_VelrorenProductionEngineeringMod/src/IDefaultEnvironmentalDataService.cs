/*
 * Declares read-only environmental defaults: atmospheric pressure, air and seawater surface
 * temperatures, geothermal gradient, soil conductivity and type, and wind speed.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDefaultEnvironmentalDataService
    {
        double AtmosphericPressure { get; }
        double AirTemperature { get; }
        double GeothermalGradient { get; }
        double SeawaterSurfaceTemperature { get; }
        double SoilConductivity { get; }
        SoilType SoilType { get; }
        double WindSpeed { get; }
    }
}
