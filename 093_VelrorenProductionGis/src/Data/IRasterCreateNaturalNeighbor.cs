namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Settings to create a raster by natural neighbor interpolation of a field.
    /// </summary>
    public interface IRasterCreateNaturalNeighbor : IRasterCreateOperation, IRasterCreateField
    {
    }
}
