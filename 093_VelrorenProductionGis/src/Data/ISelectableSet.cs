namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// A set whose items the map can select and unselect.
    /// </summary>
    public interface ISelectableSet : ISet
    {
    }
}
