/*
 * One get-only collection of EmulsionPoint objects; the collection reference cannot be replaced
 * through this interface.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IEmulsionCollection
    {
        IDomainObjectCollection<EmulsionPoint> Points { get; }
    }
}
