using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>Moves a node in the schematic display: its schematic location.</summary>
    public sealed class SchematicMoveNodeStrategy : MoveNodeStrategyBase
    {
        public SchematicMoveNodeStrategy(IUpdateNodeStrategy updateStrategy)
            : base(updateStrategy)
        {
        }

        public override Coordinates2D<ModelCT> GetPosition(IMovableVisual node) => node.SchematicLocation;

        public override void UpdatePosition(IMovableVisual node, Coordinates2D<ModelCT> updatedPosition) => node.SchematicLocation = updatedPosition;
    }
}
