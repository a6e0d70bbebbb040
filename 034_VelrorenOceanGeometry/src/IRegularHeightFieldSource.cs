/*
 * Lets an object hand out its regular height field through one property.
 */
namespace Velroren.Ocean.Geometry
{
    public interface IRegularHeightFieldSource
    {
        IRegularHeightField RegularHeightField { get; }
    }
}
