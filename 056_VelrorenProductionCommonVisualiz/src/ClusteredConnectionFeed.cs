/*
 * A connection feed that gets endpoint positions from ClusteredPositionsProvider. When a node
 * changes, it re-emits events for the connections of the node and of every member of its cluster.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using System.Collections.Generic;
	using System.Linq;
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	public sealed class ClusteredConnectionFeed : ConnectionFeed
	{
		public ClusteredConnectionFeed()
			: this(new ConnectionChangeFactory())
		{
		}

		internal ClusteredConnectionFeed(IConnectionChangeFactory factory)
			: base(new ClusteredPositionsProvider(), factory)
		{
		}

		protected override IEnumerable<IConnectionFeedEvent> GetNodeEvents(IReadOnlyNode node, IReadOnlyModel queryable)
		{
			// Union keeps the node's id only once. Connections are not deduplicated after
			// SelectMany, so a connection between two members produces one event per member.
			return queryable.GetClusterMembers(node.Id)
					.Union(new[] { node.Id })
					.SelectMany(queryable.GetConnections)
					.Select(id => this.GetConnectionEvent(id, queryable));
		}
	}
}
