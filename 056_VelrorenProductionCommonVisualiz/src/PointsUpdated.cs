/*
 * Event carrying a visual's id, its point list in ModelCT coordinates and its color; the
 * properties have private setters and are assigned only in the constructor.
 */
using System.Collections.Immutable;
using System.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class PointsUpdated : IPointsUpdated
    {
        public PointsUpdated(Id visualId, IImmutableList<Coordinates2D<ModelCT>> points, Color color)
        {
            VisualId = visualId;
            Points = points;
            Color = color;
        }

        public Id VisualId { get; private set; }

        public IImmutableList<Coordinates2D<ModelCT>> Points { get; private set; }

        public Color Color { get; private set; }
    }
}
