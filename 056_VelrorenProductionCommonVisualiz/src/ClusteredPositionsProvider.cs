/*
 * Gives nodes their physical location. A cluster member's clustered position comes from the
 * endpoint position of its cluster anchor.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	internal sealed class ClusteredPositionsProvider : PositionsProvider
	{
		public override Coordinates2D<ModelCT> GetNodePosition(IReadOnlyNode node, IReadOnlyModel queryable)
		{
			return node.PhysicalLocation;
		}

		protected override bool TryGetClusteredPosition(IReadOnlyNode clusterMember, IReadOnlyModel queryable, ref Coordinates2D<ModelCT> fallback, out Id connectedId)
		{
			connectedId = default(Id);
			var anchorId = clusterMember.ClusterAnchorId;

			// A node that is its own anchor returns false and keeps connectedId at default. Any
			// other node looks up its anchor's endpoint.
			return anchorId != clusterMember.Id
				&& this.TryGetEndpointPosition(anchorId, queryable, ref fallback, out connectedId);
		}
	}
}
