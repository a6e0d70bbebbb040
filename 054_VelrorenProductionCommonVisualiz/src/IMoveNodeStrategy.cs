/*
 * Node drag contract: read a movable visual's model-space position, update it with new positions,
 * and then finalize the position by Id with a completion marker.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IMoveNodeStrategy
   {
      Coordinates2D<ModelCT> GetPosition(IMovableVisual node);

      void UpdatePosition(IMovableVisual node, Coordinates2D<ModelCT> updatedPosition);

      void FinalizePosition(Id id, Coordinates2D<ModelCT> finalPosition, System.IDisposable completionMarker);
   }
}
