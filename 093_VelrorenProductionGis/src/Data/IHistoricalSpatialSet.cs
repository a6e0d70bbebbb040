namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A spatial set that is one time step of an animation.
    /// </summary>
    public interface IHistoricalSpatialSet : ISpatialSet, IHistory
    {
    }
}
