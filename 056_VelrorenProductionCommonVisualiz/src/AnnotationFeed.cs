/*
 * Turns a changed id into an annotation event: either an update carrying the annotation and its
 * node's label and locations, or a delete event with the annotation id. Update first treats the id
 * as a node and refreshes that node's annotation, then treats it as an annotation and checks its
 * owning node. Both paths use the same test to choose between update and delete.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using System.Linq;
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	/// <summary>	The feed which is used to show updates to instances of <see cref="IAnnotation"/>. </summary>
	public class AnnotationFeed : Feed<IAnnotationFeedEvent>, IAnnotationFeed
	{
		public override void Update(Id id, IReadOnlyModel queryable)
		{
			// The annotation event carries its node's label and locations, so a change to the node
			// must also refresh the annotation.
			this.HandleNodeUpdate(id, queryable);

			IReadOnlyAnnotation annotation;
			if (!queryable.TryResolve(id, out annotation))
			{
				return;
			}

			IReadOnlyNode node;
			if (!queryable.TryResolve(annotation.NodeId, out node))
			{
				// An annotation whose node cannot be resolved has nowhere to be drawn, so it is
				// removed.
				this.PublishEvent(this.CreateDeleteEvent(id));
				return;
			}

			var evt = this.CanCreateUpdatedEvent(node, annotation) 
			          	? this.CreateUpdateEvent(node, annotation) 
			          	: this.CreateDeleteEvent(id);

			this.PublishEvent(evt);
		}

		private void HandleNodeUpdate(Id nodeId, IReadOnlyModel queryable)
		{
			IReadOnlyNode node;
			if (!queryable.TryResolve(nodeId, out node))
			{
				return;
			}

			IReadOnlyAnnotation annotation;
			if (!queryable.TryResolve(node.AnnotationId, out annotation))
			{
				return;
			}

			var evt = this.CanCreateUpdatedEvent(node, annotation) 
			          	? this.CreateUpdateEvent(node, annotation) 
			          	: this.CreateDeleteEvent(node.AnnotationId);

			this.PublishEvent(evt);
		}

		private IAnnotationFeedEvent CreateUpdateEvent(IReadOnlyNode node, IReadOnlyAnnotation annotation)
		{
			return new AnnotationUpdated(annotation.Id, 
			                             annotation.AnnotationEntries, 
			                             annotation.NodeId, 
			                             annotation.Collapse, 
			                             annotation.IsMoving, 
			                             annotation.MovementOffset,
			                             node.Label,
			                             node.SchematicLocation,
			                             node.PhysicalLocation);
		}

		private IAnnotationFeedEvent CreateDeleteEvent(Id id)
		{
			return new AnnotationDeleted(id);
		}

		private bool CanCreateUpdatedEvent(IReadOnlyNode node, IReadOnlyAnnotation annotation)
		{
			// All four must hold. For example, an annotation with zero entries gets a delete event
			// even when its node is live and well placed.
			return !node.IsDeleted && CoordinatesBounds.IsValid2D(node.SchematicLocation) && annotation.AnnotationEntries.Any() && !annotation.IsDeleted;
		}
	}
}
