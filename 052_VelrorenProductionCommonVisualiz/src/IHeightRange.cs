/*
 * Provides the height values as an immutable value range through GetRange.
 */
namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IHeightRange
    {
        IImmutableValueRange GetRange();
    }
}
