/*
 * Gives a value and an offset for one step of a range divided into a given number of increments.
 */
namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IImmutableValueRange
    {
        double GetValue(int incrementCount, int incrementIndex);

        double GetOffset(int incrementCount, int incrementIndex);
    }
}
