/*
 * A named value with its unit measurement; the chart data model uses these as keys.
 */
namespace Velroren.Production.Engineering.UI.MultiChart
{
    public interface IValueAndName
    {
        string Name { get; }

        object Value { get; }

        string UnitMeasurement { get; }
    }
}
