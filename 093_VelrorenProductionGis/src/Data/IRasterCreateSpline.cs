namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Settings to create a raster by spline interpolation of a field.
    /// </summary>
    public interface IRasterCreateSpline : IRasterCreateOperation, IRasterCreateField
    {
    }
}
