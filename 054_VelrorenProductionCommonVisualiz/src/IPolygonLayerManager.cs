/*
 * Creates a polygon layer from a style, a color, a visibility flag and a list of model-space point
 * lists rather than a single list, returning the new layer's Id.
 */
using System.Collections.Immutable;
using System.Drawing;

using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IPolygonLayerManager : ILayerManager
   {
      Id Create(PolygonStyle style, IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> points, bool isVisible, Color color);
   }
}
