/*
 * Adds a pin under a new child of the given root: a red point of size 3 at the position, and a
 * label beside it. If the child has no separator, the child is returned empty. The color, draw
 * style and coordinate nodes are added before the point set, because Inventor applies state to the
 * shapes that follow it. The label sits in its own separator, so its translation does not carry
 * over to later siblings.
 */
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	public class PinViewObjectFactory : IPinViewObjectFactory
	{
		public IViewObject Create(IViewObject root, string label, Coordinates3D<OivCT> position)
		{
			var rootNode = root.Create();
			var separator = rootNode.GetSoSeparator();

			if (separator != null)
			{
				CreateOIV(separator, label, position);
			}

			return rootNode;
		}

		private void CreateOIV(object theSeparator, string label, Coordinates3D<OivCT> position)
		{
			SoSeparator rootSep = theSeparator as SoSeparator;

			var Color = new SoBaseColor();
			Color.rgb.SetValue(1.0f, 0.0f, 0.0f);

			var DrawStyle = new SoDrawStyle();
			DrawStyle.pointSize.Value = 3.0f;

			var Coordinate = new SoCoordinate3();
			Coordinate.point.SetValue((float)position.X, (float)position.Y, (float)position.Z);

			var Points = new SoPointSet();
			Points.numPoints.Value = 1;

			var text = new SoText2();
			// The leading space keeps the label text off the point.
			text.stringField.SetValue(" " + label);

			var textHandle = new SoTranslation();
			textHandle.translation.SetValue((float)position.X, (float)position.Y, (float)position.Z);

			var textRootSep = new SoSeparator();
			// The label is left out of bounding box computation, so text length does not grow the
			// pin's bounds.
			textRootSep.boundingBoxIgnoring.Value = true;
			textRootSep.AddChild(textHandle);
			textRootSep.AddChild(text);

			rootSep.AddChild(Color);
			rootSep.AddChild(DrawStyle);
			rootSep.AddChild(Coordinate);
			rootSep.AddChild(Points);

			rootSep.AddChild(textRootSep); // Represented with text
		}
	}
}
