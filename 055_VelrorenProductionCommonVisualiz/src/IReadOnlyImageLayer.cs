/*
 * Read-only layer that carries one image, placed by bounds in model coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IReadOnlyImageLayer : IReadOnlyLayer, IReadOnlyVisual
    {
        IImageWrapper Image { get; }

        IBounds<Coordinates2D<ModelCT>> Bounds { get; }
    }
}
