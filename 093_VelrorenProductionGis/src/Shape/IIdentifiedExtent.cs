using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// An extent that also carries an id, a name and a category.
    /// </summary>
    public interface IIdentifiedExtent : IIdentifiedShape, IExtent, IIdentifier
    {
    }
}
