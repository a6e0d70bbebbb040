/*
 * Supplies fixed default environmental values: each property returns the same constant on every
 * read, and air and seawater surface temperatures share one value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl;

internal class DefaultEnvironmentalDataService : IDefaultEnvironmentalDataService
{
    public double AtmosphericPressure => 101325.0;

    public double AirTemperature => 288.7055556;

    public double GeothermalGradient => 0.02734;

    public double SeawaterSurfaceTemperature => 288.7055556;

    public double SoilConductivity => 0.864999975;

    public SoilType SoilType => SoilType.ClayMoist;

    public double WindSpeed => 0.03048;
}
