namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A spatial set whose records have a fixed list of fields.
    /// </summary>
    public interface ISpatialFieldSet : ISpatialSet, IFieldSet
    {
    }
}
