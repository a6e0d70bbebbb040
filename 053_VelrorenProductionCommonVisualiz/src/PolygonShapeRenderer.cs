/*
 * Draws filled polygons: each update's lines are converted point by point from model to OIV
 * coordinates and handed, with the event color, to a polygon view-object factory.
 */
using System.Linq;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class PolygonShapeRenderer : PolygonRendererBase
    {
        private readonly IPolygonShapeViewObjectFactory _factory;

        public PolygonShapeRenderer()
            : this(new PolygonShapeViewObjectFactory())
        {
        }

        internal PolygonShapeRenderer(
            IPolygonShapeViewObjectFactory factory)
        {
            _factory = factory;
            // PolygonRendererBase uses this map without a null check, so it is created here.
            _cache = new System.Collections.Generic.Dictionary<
                Primitives.Id, IViewObject>();
        }

        protected override IViewObject CreatePolygon(
            IViewObject polygonRoot,
            IPolygonUpdated updateEvent,
            IDrawingCoordinateConverter converter)
        {
            // Cast assumes every point in a line is a model-space coordinate; any other element
            // makes it throw InvalidCastException.
            var lines = updateEvent.Lines.Select(
                line => line.Cast<Primitives.Coordinates2D<Primitives.ModelCT>>()
                        .Select(mPoint => converter.ConvertFromModelToOiv(mPoint))
                        .ToList())
                        .ToList();
            return _factory.Create(polygonRoot, lines, updateEvent.Color);
        }
    }
}
