/*
 * Declares fetching the image for one tile request, returned as an image wrapper.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileFetcher
    {
        IImageWrapper Fetch(TileRequest request);
    }
}
