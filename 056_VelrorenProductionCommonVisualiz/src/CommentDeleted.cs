namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	/// <summary>	Event payload for showing that an instance of <see cref="IComment"/> has been deleted. </summary>
	public class CommentDeleted : ICommentDeleted
	{
		/// <summary>
		/// Identifier of the comment that was removed from the view.
		/// </summary>
		public Id Id { get; private set; }

		public CommentDeleted(Id id)
		{
			Id = id;
		}
	}
}
