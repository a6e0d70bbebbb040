using System;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Moves a node in one of its two locations (the map's physical one or the schematic one) while
    /// it is dragged, and hands the final position to the update strategy.
    /// </summary>
    public abstract class MoveNodeStrategyBase : IMoveNodeStrategy
    {
        private readonly IUpdateNodeStrategy _updateStrategy;

        protected MoveNodeStrategyBase(IUpdateNodeStrategy updateStrategy)
        {
            _updateStrategy = updateStrategy;
        }

        public abstract Coordinates2D<ModelCT> GetPosition(IMovableVisual node);

        public abstract void UpdatePosition(IMovableVisual node, Coordinates2D<ModelCT> updatedPosition);

        public void FinalizePosition(Id id, Coordinates2D<ModelCT> finalPosition, IDisposable completionMarker)
        {
            _updateStrategy.SetPosition(id, finalPosition, completionMarker);
        }
    }
}
