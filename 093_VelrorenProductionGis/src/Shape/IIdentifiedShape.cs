using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Shape
{
    /// <summary>
    /// A shape that also carries an id, a name and a category.
    /// </summary>
    public interface IIdentifiedShape : IShape, IIdentifier
    {
    }
}
