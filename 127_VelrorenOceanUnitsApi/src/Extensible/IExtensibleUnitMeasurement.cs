namespace Velroren.Ocean.Units.Extensible
{
    /// <summary>
    /// A measurement of an extensible catalog.
    /// </summary>
    public interface IExtensibleUnitMeasurement : IUnitMeasurement
    {
    }
}
