/*
 * Read-only description of one sensitivity: id, display and property names, measurement name and
 * unit.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using Stingray.Units;

    public interface IWebApiSensitivity
    {
        string Id { get; }

        string DisplayName { get; }

        string PropertyName { get; }

        string UnitMeasurementName { get; }

        UnitInfo Unit { get; }
    }
}
