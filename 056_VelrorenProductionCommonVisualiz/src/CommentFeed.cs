/*
 * If the changed id resolves to a comment, this publishes CommentUpdated with its entry, selection
 * and cut flags and both locations. A comment flagged deleted gets CommentDeleted instead.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	/// <summary>	The feed which is used to show updates to instances of <see cref="IComment"/>. </summary>
	public class CommentFeed : Feed<ICommentFeedEvent>, ICommentFeed
	{
		public override void Update(Id id, IReadOnlyModel queryable)
		{
			IReadOnlyComment comment;
			if (!queryable.TryResolve(id, out comment))
			{
				// No event is published for ids that are not comments.
				return;
			}

			// Only the IsDeleted flag decides the event. Unlike annotations, there is no location
			// or content check.
			var evt = this.CanCreateUpdatedEvent(comment) 
			          	? this.CreateUpdateEvent(comment) 
			          	: this.CreateDeleteEvent(id);

			this.PublishEvent(evt);
		}

		private ICommentFeedEvent CreateUpdateEvent(IReadOnlyComment comment)
		{
			return new CommentUpdated(comment.Id, 
			                          comment.CommentEntry, 
			                          comment.IsSelected, 
			                          comment.IsCut, 
			                          comment.SchematicLocation,
			                          comment.PhysicalLocation);
		}

		private ICommentFeedEvent CreateDeleteEvent(Id id)
		{
			return new CommentDeleted(id);
		}

		private bool CanCreateUpdatedEvent(IReadOnlyComment comment)
		{
			return !comment.IsDeleted;
		}
	}
}
