/*
 * Event holding what is needed to redraw a polygon: its id, the filtered point lines, its color,
 * the dash flag and an untyped root object passed through from the polygon. All properties are
 * assigned once in the constructor.
 */
using System.Collections.Immutable;
using System.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class PolygonUpdated : IPolygonUpdated
    {
        public PolygonUpdated(Id visualId, IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> lines, Color color, bool isDashed, object root)
        {
            VisualId = visualId;
            Lines = lines;
            Color = color;
            IsDashed = isDashed;
            Root = root;
        }

        public Id VisualId { get; private set; }

        public IImmutableList<ImmutableList<Coordinates2D<ModelCT>>> Lines { get; private set; }

        public Color Color { get; private set; }

        public bool IsDashed { get; private set; }

        public object Root { get; private set; }
    }
}
