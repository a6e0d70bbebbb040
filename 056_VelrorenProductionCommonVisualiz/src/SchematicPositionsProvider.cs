/*
 * Places each node at its schematic location and never redirects an endpoint to a cluster.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class SchematicPositionsProvider : PositionsProvider
    {
        public SchematicPositionsProvider()
        {
        }

        public override Coordinates2D<ModelCT> GetNodePosition(IReadOnlyNode node, IReadOnlyModel queryable) => node.SchematicLocation;

        protected override bool TryGetClusteredPosition(IReadOnlyNode clusterMember, IReadOnlyModel queryable, ref Coordinates2D<ModelCT>  fallback, out Id  connectedId)
        {
            // Always false, so TryGetEndpointPosition falls through to the node's own schematic
            // position.
            connectedId = default;

            return false;
        }
    }
}
