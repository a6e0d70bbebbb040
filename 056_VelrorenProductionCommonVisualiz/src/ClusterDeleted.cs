namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	/// <summary>	An event to signify that a cluster of nodes has been deleted. </summary>
	internal class ClusterDeleted : IClusterDeleted
	{
		/// <summary>
		/// Identifier of the cluster that was removed from the view.
		/// </summary>
		public Id Id { get; private set; }

		public ClusterDeleted(Id id)
		{
			Id = id;
		}
	}
}
