/*
 * Builds a four-point OIV coordinate node for an axis-aligned rectangle at one depth. The corners
 * run bottom-left, bottom-right, top-right, top-left, so bottomLeft (1,2,0) with dimensions (3,4)
 * gives (1,2), (4,2), (4,6) and (1,6). Each double is narrowed to float.
 */
using System;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class OivElementFactory : IOivElementFactory
	{
		public SoCoordinate3 CreateSoCoordinate3(Coordinates3D<OivCT> bottomLeft, Coordinates2D<OivCT> dimensions)
		{
			var boundingRect = new SoCoordinate3();
			boundingRect.point.Set1Value(0, Convert.ToSingle(bottomLeft.X), Convert.ToSingle(bottomLeft.Y), Convert.ToSingle(bottomLeft.Z));
			boundingRect.point.Set1Value(1, Convert.ToSingle(bottomLeft.X + dimensions.X), Convert.ToSingle(bottomLeft.Y), Convert.ToSingle(bottomLeft.Z));
			boundingRect.point.Set1Value(2, Convert.ToSingle(bottomLeft.X + dimensions.X), Convert.ToSingle(bottomLeft.Y + dimensions.Y), Convert.ToSingle(bottomLeft.Z));
			boundingRect.point.Set1Value(3, Convert.ToSingle(bottomLeft.X), Convert.ToSingle(bottomLeft.Y + dimensions.Y), Convert.ToSingle(bottomLeft.Z));

			return boundingRect;
		}
	}
}
