namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using System.Collections.Generic;
	using System.Collections.Immutable;
	using System.Linq;
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	public sealed class ClusteredNodeFeed : NodeFeedBase<IClusterFeedEvent>, IClusterFeed
	{
		public ClusteredNodeFeed()
			: base(new ClusteredPositionsProvider())
		{
		}

		/// <summary>
		/// A dashed connection or a node joining a cluster may also require an event for the
		/// anchor, which is published before the normal node event.
		/// </summary>
		public override void Update(Id id, IReadOnlyModel queryable)
		{
			IClusterFeedEvent evt;
			if (this.HasNonAnchorEvent(id, queryable, out evt))
			{
				this.PublishEvent(evt);
			}

			base.Update(id, queryable);
		}

		protected override bool CanCreateUpdatedEvent(IReadOnlyNode node)
		{
			// Only a cluster anchor, meaning ClusterCount above zero, that has a valid physical
			// location produces an update.
			return base.CanCreateUpdatedEvent(node) && CoordinatesBounds.IsValid2D(node.PhysicalLocation) && node.ClusterCount > 0;
		}

		protected override IClusterFeedEvent CreateUpdatedEvent(IReadOnlyNode anchor, IReadOnlyModel queryable, double angle, bool flipped)
		{
			// Ports are only passed for simple, individual, clusters
			var ports = anchor.Ports == null || anchor.ClusterCount > 1 
							? ImmutableList<Port>.Empty
							: anchor.Ports.ToImmutableList();

			// Include the anchor in the list of nodes to be used for determining the selection and cut states
			var nodes = queryable.GetClusterMembers(anchor.Id)
									.Concat(new[] { anchor.Id })
									.SelectMany(x => this.Resolve<IReadOnlyNode>(queryable, x))
									.ToList();

			// Only dashed connections count toward selection and cut state; Distinct stops a
			// connection shared by two members from being counted twice.
			var connections = nodes.SelectMany(n => queryable.GetConnections(n.Id))
			                       .Distinct()
			                       .SelectMany(x => this.Resolve<IReadOnlyConnection>(queryable, x))
			                       .Where(c => c.IsDashed)
			                       .ToList();

			var isSelected = nodes.Any(n => n.IsSelected)
							 || connections.Any(c => c.IsSelected);

			var isCut = nodes.Any(n => n.IsCut) || connections.Any(c => c.IsCut);

			return new ClusterUpdated(anchor.Id, anchor.ClusterCount, anchor.Label, anchor.Image, anchor.PhysicalLocation, ports, isSelected, isCut, anchor.PortMarkerPositions, angle, flipped);
		}

		/// <summary>
		/// Yields zero or one item, which lets SelectMany skip ids that cannot be resolved.
		/// </summary>
		private IEnumerable<T> Resolve<T>(IReadOnlyModel queryable, Id id) 
			where T : class, IReadOnlyVisual
		{
			T node;
			if (queryable.TryResolve(id, out node))
			{
				yield return node;
			}
		}

		protected override IClusterFeedEvent CreateDeletedEvent(IReadOnlyNode node)
		{
			return new ClusterDeleted(node.Id);
		}

		protected override IEnumerable<Id> GetConnections(IReadOnlyNode node, IReadOnlyModel queryable)
		{
			// Remove all connections when a node joins a cluster.
			if (node.ClusterCount == 0)
			{
				return Enumerable.Empty<Id>();
			}

			// Return the individual node connections as well.
			return new[] { node.Id }
						.Concat(queryable.GetClusterMembers(node.Id))
						.SelectMany(queryable.GetConnections);
		}

		/// <summary>
		/// Returns true with an event for the anchor, either an update or a delete, when id is a
		/// dashed connection or a node that is not itself an anchor.
		/// </summary>
		private bool HasNonAnchorEvent(Id id, IReadOnlyModel queryable, out IClusterFeedEvent evt)
		{
			evt = null;
			Id nodeId = default(Id);

			// Connection updates are cluster events when adding a dashed connection.  The anchor node should be retrieved
			// from the connections start node.
			IReadOnlyConnection connection;
			if (queryable.TryResolve(id, out connection))
			{
				if (!connection.IsDashed || connection.Start == null)
				{
					return false;
				}

				IReadOnlyNode start;
				if (!queryable.TryResolve(connection.Start.Node, out start))
				{
					return false;
				}

				// When the start node is not an anchor, its ClusterAnchorId leads to the anchor.
				nodeId = start.ClusterCount > 0 ? start.Id : start.ClusterAnchorId;
			}

			// Node updates are individual events when adding a node into a cluster
			IReadOnlyNode node;
			if (queryable.TryResolve(id, out node))
			{
				if (node.ClusterCount != 0)
				{
					return false; // Is already in another cluster
				}

				nodeId = node.ClusterAnchorId;
			}

			IReadOnlyNode anchor;
			// If id resolved to neither a connection nor a node, nodeId stays default and the
			// lookup is expected to fail.
			if (!queryable.TryResolve(nodeId, out anchor))
			{
				return false;
			}

			// Angle 0 and no flip are used because this event only refreshes the anchor's
			// membership and state.
			evt = this.CanCreateUpdatedEvent(anchor) 
				? this.CreateUpdatedEvent(anchor, queryable, 0, false) 
				: this.CreateDeletedEvent(anchor);
			
			return true;
		}

		protected override bool CanRotate(IReadOnlyNode node)
		{
			// Only a single-member cluster may rotate or flip.
			return base.CanRotate(node) && node.ClusterCount == 1;
		}

		protected override bool CanFlip(IReadOnlyNode node)
		{
			return base.CanFlip(node) && node.ClusterCount == 1;
		}
	}
}
