namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A set of records with fields, whose records the map can select by a field value.
    /// </summary>
    public interface IFieldSelectableSet : IFieldSet, ISelectableSet
    {
    }
}
