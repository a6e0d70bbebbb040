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

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// A property of a geographic entity whose values are of type T.
    /// </summary>
    public interface IGeographicProperty<T> : IGeographicProperty
    {
    }
}
