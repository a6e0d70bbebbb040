/*
 * Holds a connection's id and the ids and 3D model positions of its two endpoints. All five fields
 * are readonly and are set only in the constructor.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
	using Velroren.Production.Common.Visualization.Primitives;

	internal class CachedConnection
	{
		public readonly Id ConnectionId;
		public readonly Id StartId;
		public readonly Coordinates3D<ModelCT> StartPosition;
		public readonly Id EndId;
		public readonly Coordinates3D<ModelCT> EndPosition;

		public CachedConnection(Id connectionId, Id startId, Coordinates3D<ModelCT> startPosition, Id endId, Coordinates3D<ModelCT> endPosition)
		{
			this.ConnectionId = connectionId;
			this.StartId = startId;
			this.StartPosition = startPosition;
			this.EndId = endId;
			this.EndPosition = endPosition;
		}
	}
}
