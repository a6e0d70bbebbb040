/*
 * Applies a model-space offset to the item with the given Id.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IMovableStrategy
   {
      void UpdateOffset(Id id, Coordinates2D<ModelCT> offset);
   }
}
