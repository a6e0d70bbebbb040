/*
 * Builds tile feed events by creating TileUpdated or TileDeleted instances.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal class TileChangeFactory : ITileChangeFactory
    {
        public ITileUpdated CreateTileUpdated(Id id, int lod, IBounds<Coordinates2D<ModelCT>> bounds, IImageWrapper image, object root)
        {
            // The constructor takes image and bounds before lod.
            return new TileUpdated(id, image, bounds, lod, root);
        }

        public ITileDeleted CreateTileDeleted(Id id)
        {
            return new TileDeleted(id);
        }
    }
}
