/*
 * An empty marker type that tags generic coordinates as OIV space.
 */
namespace Velroren.Production.Common.Visualization.Drawing
{

    public sealed class OivCT : Primitives.CoordinatesType
    {

    }
}
