/*
 * Immutable model-data index whose PushChange and GarbageCollect return new instances, viewable as
 * a read-only visuals map.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal interface IImmutableClusterMemberIndex
        : IImmutableModelDataIndex<IImmutableClusterMemberIndex>
    {
        IReadOnlyVisualsMap AsReadOnly();
    }
}
