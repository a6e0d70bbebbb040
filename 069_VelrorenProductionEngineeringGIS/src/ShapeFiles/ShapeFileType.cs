/*
 * Enumerates shapefile geometry type codes.
 */
namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles
{
    public enum ShapeFileType
    {
        NullShape,
        /// <summary>
        /// Point is 1, following NullShape at 0; later members set explicit values, so declaration
        /// order differs from numeric order (PolyLineM 23 precedes PolygonZ 15).
        /// </summary>
        Point,
        PolyLine = 3,
        Polygon = 5,
        Multipoint = 8,
        PointZ = 11,
        PolyLineZ = 13,
        PolyLineM = 23,
        PolygonZ = 15,
        MultipointZ = 18,
        PointM = 21,
        PolygonM = 25,
        MultipointM = 28
    }
}
