namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// An animation made of historical rasters.
    /// </summary>
    public interface IAnimatableRasterSet : IAnimatableSet
    {
    }
}
