/*
 * Builds a point-set node at a fixed depth, shown as colored dots with white rims. The points go
 * into one vertex property at the rendering Z given to the constructor. The same point set is
 * added to the separator twice: first drawn white at size 8, then in the requested color at size
 * 6. The colored dots therefore sit inside a one-pixel white ring. The point set, the overlay
 * color and the separator are tagged with named user data entries.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Primitives;
using OIV.Inventor.Nodes;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	internal class PointViewObjectFactory : IPointViewObjectFactory
	{
		private readonly float _renderingZ;

		public PointViewObjectFactory(float z)
		{
			_renderingZ = z;
		}

		public IViewObject Create(IViewObject root, List<Coordinates2D<OivCT>> points, System.Drawing.Color color)
		{
			var rootNode = root.Create();

			CreateOIV(rootNode, points, color);
			return rootNode;
		}

		private void CreateOIV(IViewObject viewObject, List<Coordinates2D<OivCT>> points, System.Drawing.Color color)
		{
			SoSeparator rootSep = viewObject.GetSoSeparator() as SoSeparator;

			var whiteLayer = new SoPointSet();
			var pointVertexProperty = new SoVertexProperty();
			whiteLayer.vertexProperty.Value = pointVertexProperty;

			for (var i = 0; i < points.Count; i++)
			{
				// Every vertex takes _renderingZ and ignores any depth the points carry.
				pointVertexProperty.vertex[i] = new OIV.Inventor.SbVec3f((float)points[i].X, (float)points[i].Y, _renderingZ);
			}

			whiteLayer.numPoints.Value = points.Count;
			UserDataUtility.SetUserData(whiteLayer, "PointSetShapeCountProperty", string.Empty, string.Empty);

			var whiteColor = new SoBaseColor();
			whiteColor.rgb.SetValue(1.0f, 1.0f, 1.0f);

			var whiteDrawStyle = new SoDrawStyle();
			whiteDrawStyle.pointSize.Value = 8.0f;

			rootSep.AddChild(whiteColor);
			rootSep.AddChild(whiteDrawStyle);
			rootSep.AddChild(whiteLayer);

			var overlayColor = new SoBaseColor();
			overlayColor.rgb.SetValue(ColorUtility.GetOivColor(color));
			UserDataUtility.SetUserData(overlayColor, "ColorProperty", string.Empty, string.Empty);
			var overlayDrawStyle = new SoDrawStyle();
			overlayDrawStyle.pointSize.Value = 6.0f;
			rootSep.AddChild(overlayColor);
			rootSep.AddChild(overlayDrawStyle);
			// This adds the same node again rather than a copy, so it renders a second time with
			// the overlay color and size.
			rootSep.AddChild(whiteLayer);

			UserDataUtility.SetUserData(rootSep, "PointViewObject", string.Empty, string.Empty);
		}
	}
}
