/*
 * Immutable one-to-many map from a node id to connection ids; each edit returns the resulting map,
 * and AsReadOnly gives the query view.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutableVisualsMap
    {
        IImmutableVisualsMap RemoveKey(Id nodeId);
        IImmutableVisualsMap RemoveMapping(Id nodeId, Id connectionId);
        IImmutableVisualsMap AddMapping(Id nodeId, Id connectionId);

        IReadOnlyVisualsMap AsReadOnly();
    }
}
