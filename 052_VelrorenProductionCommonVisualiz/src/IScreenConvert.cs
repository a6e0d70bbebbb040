/*
 * Converts between model and screen points; screen points are 2D while model points carry three
 * coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IScreenConvert
    {
        Coordinates2D<ScreenCT> ModelToScreen(Coordinates3D<ModelCT> modelCoord);
        Coordinates3D<ModelCT> ScreenToModel(Coordinates2D<ScreenCT> screenCoord);
    }
}
