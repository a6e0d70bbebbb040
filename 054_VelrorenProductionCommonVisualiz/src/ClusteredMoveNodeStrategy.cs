using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>Moves a node on the map: its physical location.</summary>
    public sealed class ClusteredMoveNodeStrategy : MoveNodeStrategyBase
    {
        public ClusteredMoveNodeStrategy(IUpdateNodeStrategy updateStrategy)
            : base(updateStrategy)
        {
        }

        public override Coordinates2D<ModelCT> GetPosition(IMovableVisual node) => node.PhysicalLocation;

        public override void UpdatePosition(IMovableVisual node, Coordinates2D<ModelCT> updatedPosition) => node.PhysicalLocation = updatedPosition;
    }
}
