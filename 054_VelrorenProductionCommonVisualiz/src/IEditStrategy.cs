/*
 * Declares a strategy that edits the item with the given id.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IEditStrategy
    {
        void Edit(Id id);
    }
}
