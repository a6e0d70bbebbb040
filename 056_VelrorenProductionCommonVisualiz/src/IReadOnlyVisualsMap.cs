/*
 * Read-only query view that returns the ids mapped to a node id.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IReadOnlyVisualsMap
    {
        IEnumerable<Id> GetMappings(Id nodeId);
    }
}
