/*
 * Sets the final model-space position of the item with the given Id, receiving an IDisposable
 * finished marker.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IUpdateNodeStrategy
   {
      void SetPosition(Id id, Coordinates2D<ModelCT> finalPosition, System.IDisposable finishedMarker);
   }
}
