namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    /// <summary>
    /// Names the kind (table or entity) of the objects a dictionary cache holds.
    /// </summary>
    public interface IDataModelType
    {
    }
}
