/*
 * Draws a polygon update as points only. Every line's points are flattened in order into one list,
 * each converted to OIV coordinates, so lines [[a,b],[c]] give [a',b',c']. The list goes to a
 * point factory whose depth is 0 when the public constructor is used.
 */
using System.Collections.Concurrent;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{

	public class PolygonPointRenderer : PolygonRendererBase
	{
		private readonly IPointViewObjectFactory _factory;

		public PolygonPointRenderer() : this(new PointViewObjectFactory(0))
		{
		}

		internal PolygonPointRenderer(IPointViewObjectFactory factory)
		{
			_factory = factory;
			_cache = new Dictionary<Id, IViewObject>();
		}

		protected override IViewObject CreatePolygon(IViewObject polygonRoot, IPolygonUpdated updateEvent, IDrawingCoordinateConverter converter)
		{
			var points = updateEvent.Lines.SelectMany(line => line, (line, point) => converter.ConvertFromModelToOiv(point)).ToList();
			return _factory.Create(polygonRoot, points, updateEvent.Color);
		}
	}
}
