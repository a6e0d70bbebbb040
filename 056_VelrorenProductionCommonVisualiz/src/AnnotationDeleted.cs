namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	/// <summary>	Event payload for showing that an instance of <see cref="IAnnotation"/> has been deleted. </summary>
	public class AnnotationDeleted : IAnnotationDeleted
	{
		/// <summary>
		/// Identifier of the annotation that was removed; set only through the constructor.
		/// </summary>
		public Id Id { get; private set; }

		public AnnotationDeleted(Id id)
		{
			Id = id;
		}
	}
}
