/*
 * A tile response that also exposes the image obtained for its request.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ISuccessfulResponse : ITileResponse
    {
        IImageWrapper Image { get; }
    }
}
