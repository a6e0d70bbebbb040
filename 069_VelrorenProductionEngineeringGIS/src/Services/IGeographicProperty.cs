namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Name that identifies the property in a geographic entity.
    /// </summary>
    public interface IGeographicProperty
    {
        string Name { get; }
    }
}
