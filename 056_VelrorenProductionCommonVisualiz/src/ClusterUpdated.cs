namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using System.Collections.Immutable;
	using Velroren.Production.Common.Visualization.Model;
	using Velroren.Production.Common.Visualization.Primitives;

	/// <summary>	An event to signify that a Node ( object that represents a piece of equipment ) has been updated. </summary>
	internal class ClusterUpdated : NodeUpdated, IClusterUpdated
	{
		/// <summary>
		/// Number of nodes in the cluster, taken from the anchor's ClusterCount.
		/// </summary>
		public int MemberCount { get; private set; }

		/// <summary>
		/// Adds the member count to the ordinary node update payload.
		/// </summary>
		public ClusterUpdated(Id id, int memberCt, string label, IImageWrapper image, Coordinates2D<ModelCT> position, 
			IImmutableList<Port> ports, bool isSelected, bool isCut, IImmutableList<PortPosition> portMarkerPositions, double angle, bool flipped)
			: base(id, label, image, position, ports, isSelected, isCut, portMarkerPositions, angle, flipped)
		{
			this.MemberCount = memberCt;
		}
	}
}
