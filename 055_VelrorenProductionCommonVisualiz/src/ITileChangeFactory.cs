/*
 * Builds tile feed events: an update carrying image, bounds, level of detail and root, or a
 * deletion by identifier.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface ITileChangeFactory
    {
        ITileUpdated CreateTileUpdated(Id id, int levelOfDetail, IBounds<Coordinates2D<ModelCT>> bounds,
            IImageWrapper image, object root);

        ITileDeleted CreateTileDeleted(Id id);
    }
}
