/*
 * Adds to the movable strategy a way to set an item's collapsed state by id.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IAnnotationStrategy : IMovableStrategy
    {
        void Toggle(Id id, bool collapse);
    }
}
