/*
 * Empty marker type that tags coordinates as tiling coordinates, distinct from model ones.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public sealed class TilingCT : CoordinatesType
    {
    }
}
