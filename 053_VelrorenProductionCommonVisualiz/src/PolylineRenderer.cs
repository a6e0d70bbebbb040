/*
 * Draws polylines: each update's lines are converted from model to OIV coordinates and passed with
 * the event's color and dashed flag to a polyline view-object factory.
 */
using System.Linq;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class PolylineRenderer : PolygonRendererBase
    {
        private readonly IPolylineViewObjectFactory _factory;

        public PolylineRenderer()
            : this(new PolylineViewObjectFactory())
        {
        }

        internal PolylineRenderer(
            IPolylineViewObjectFactory factory)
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
            // Produces one list of converted points per input line, in input order.
            var lines = updateEvent.Lines.Select(
                line => line.Cast<Primitives.Coordinates2D<Primitives.ModelCT>>()
                        .Select(mPoint => converter.ConvertFromModelToOiv(mPoint))
                        .ToList())
                        .ToList();
            return _factory.Create(polygonRoot, lines, updateEvent.Color, updateEvent.IsDashed);
        }
    }
}
