/*
 * Converts lengths and 2D or 3D points between model coordinates and OIV coordinates, both ways,
 * with a settable model-space reference point.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IDrawingCoordinateConverter
    {
        /// <summary>
        /// The reference point can be set, so it may change between two conversions.
        /// </summary>
        Coordinates2D<ModelCT> ReferencePoint { get; set; }
        /// <summary>
        /// Lengths only convert from model to OIV; there is no reverse overload.
        /// </summary>
        double ConvertFromModelToOiv(double length);
        Coordinates2D<OivCT> ConvertFromModelToOiv(Coordinates2D<ModelCT> modelCoord);
        Coordinates3D<OivCT> ConvertFromModelToOiv(Coordinates3D<ModelCT> modelCoord);
        Coordinates2D<ModelCT> ConvertFromOivToModel(Coordinates2D<OivCT> oivCoord);
        Coordinates3D<ModelCT> ConvertFromOivToModel(Coordinates3D<OivCT> oivCoord);     
    }
}
