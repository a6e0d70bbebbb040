/*
 * Exposes a settable ChartDrawing as the current draw mode.
 */
namespace Velroren.Production.Ofm.Charts.Mapping.Drawing
{
    public interface IDrawMode
    {
        ChartDrawing DrawMode { get; set; }
    }
}
