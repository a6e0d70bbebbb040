/*
 * Declares the drawing view model contract: the draw-mode contract plus figure deletion, zooming
 * to a geography polygon, a lock flag, a scaling factor and the units shown for length and area.
 */
using System.Data.Spatial;
using Velroren.Production.Ofm.Charts.Mapping.Drawing;

namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    public interface IDrawingViewModel :IDrawMode
    {
        void DeleteFigure(Figure figure);
        bool ZoomToFit(DbGeography polygon);
        bool IsLocked { get; set; }
        double XYFactor { get; set; }
        bool UseGeoMap { get; set; }
        string DisplayLengthUnit { get; set; }
        string DisplayAreaUnit { get; set; }
    }
}
