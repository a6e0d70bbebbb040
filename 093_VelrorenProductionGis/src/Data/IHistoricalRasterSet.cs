namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A raster that is one time step of an animation.
    /// </summary>
    public interface IHistoricalRasterSet : IRasterSet, IHistoricalSpatialSet
    {
    }
}
