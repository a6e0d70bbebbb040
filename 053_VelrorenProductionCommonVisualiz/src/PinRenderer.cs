/*
 * Draws each added pin by lifting its 2D model position to 3D at a fixed depth of 0.4, converting
 * it to OIV coordinates, and passing it with the label to the pin factory.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Concurrent;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	public class PinRenderer : Renderer<IPinFeed, IPinAdded>
	{
		private readonly IPinViewObjectFactory _factory;

		public PinRenderer(IPinViewObjectFactory factory)
		{
			_factory = factory;
		}

		protected override void Render(IViewObject root, IDrawingCoordinateConverter converter, IPinAdded evt)
		{
			// Sets the depth of pin
			var modelCoord = new Coordinates3D<ModelCT>(evt.Position.X, evt.Position.Y, 0.4);
			var oivCoord = converter.ConvertFromModelToOiv(modelCoord);
			var resultObject = _factory.Create(root, evt.Label, oivCoord);
		}
	}
}
