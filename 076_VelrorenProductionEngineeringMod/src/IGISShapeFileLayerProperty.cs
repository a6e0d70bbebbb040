/*
 * A shapefile layer stored only as a read-write path string.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISShapeFileLayerProperty
    {
        string ShapeFilePath { get; set; }
    }
}
