/*
 * Exposes one base converter, with the tiling system as its target, under both the model-to-tile
 * and the tile-to-model interfaces, so a single instance serves both directions. Each method
 * forwards to the matching base conversion built from the two translations.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    public sealed class TilingCoordinateConverter : CoordinateConverter2D<TilingCT>, IModelToTileCoordinateConverter, ITileToModelCoordinateConverter
    {
        public TilingCoordinateConverter(ITranslation<CoordinateSystem> modelCs, ITranslation<CoordinateSystem> targetCs)
            : base(modelCs, targetCs)
        {
        }

        public Coordinates2D<TilingCT> ConvertFromModelToTiling(Coordinates2D<ModelCT> modelCoordinates)
        {
            return ConvertFromModelToTarget(modelCoordinates);
        }

        public Coordinates2D<ModelCT> ConvertFromTilingToModel(Coordinates2D<TilingCT> tileCoordinates)
        {
            return ConvertFromTargetToModel(tileCoordinates);
        }
    }
}
