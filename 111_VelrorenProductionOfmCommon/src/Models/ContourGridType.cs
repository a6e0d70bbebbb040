/*
 * Names three contour-grid kinds with explicit values 0, 1 and 2.
 */
namespace Velroren.Production.Ofm.Common.Models
{
    public enum ContourGridType
    {
        NearestNeighbor = 0,
        Kriging = 1,
        Spline = 2
    }
}
