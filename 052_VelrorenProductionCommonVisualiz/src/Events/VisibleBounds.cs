/*
 * Immutable snapshot of the view: the model-space bounds shown and the model units covered by one
 * pixel.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public struct VisibleBounds 
    {
        public readonly IBounds<Coordinates2D<ModelCT>> VisibleModel;
        /// <summary>
        /// For example, 0.5 means one pixel spans half a model unit, so 800 pixels cover 400 units.
        /// </summary>
        public readonly double ModelUnitsPerPixel;

        public VisibleBounds(IBounds<Coordinates2D<ModelCT>> visibleModel, double unitsPerPixel)
        {
            VisibleModel = visibleModel;
            ModelUnitsPerPixel = unitsPerPixel;
        }
    }
}
