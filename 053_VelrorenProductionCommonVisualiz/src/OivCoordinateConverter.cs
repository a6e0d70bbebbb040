/*
 * Converts points and lengths between the model coordinate system and a scaled OIV system derived
 * from it. Model-to-OIV conversion first subtracts ReferencePoint from X and Y and then
 * translates, and OIV-to-model translates back and then adds ReferencePoint, so the two directions
 * undo each other. For example, with ReferencePoint (10,5), the model point (12,7) is translated
 * as (2,2). Z values are translated but never shifted by the reference point.
 */
using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
	internal sealed class OivCoordinateConverter : IDrawingCoordinateConverter
	{
		// Coordinate system definition ( with base var definition should use this one ) 
		public readonly CoordinateSystem ModelCoordinateSystem;             // This is default coordinate for the canvas.
		public readonly CoordinateSystem OivCoordinateSystem;               // Convert into Oiv coordinate which use this one.

		/// <summary>
		/// Starts at the origin, so until it is set the conversions apply no shift.
		/// </summary>
		public Coordinates2D<ModelCT> ReferencePoint { get; set; }

		public OivCoordinateConverter(CoordinateSystem modelSystem, double scale)
		{
			ModelCoordinateSystem = modelSystem;
			OivCoordinateSystem = new CoordinateSystem(ModelCoordinateSystem, scale);
			ReferencePoint = new Coordinates2D<ModelCT>(0.0, 0.0);
		}

		public double ConvertFromModelToOiv(double length)
		{
			// A length is converted as the Y of the point (0,length), which bypasses the
			// ReferencePoint shift that point conversions apply.
			var pointOne = new Coordinates2D<ModelCT>(0, length);
			var pointOiv = new Coordinates2D<OivCT>(ModelCoordinateSystem.TranslateTo(pointOne.GetCoordinates(), OivCoordinateSystem));
			return pointOiv.Y;
		}

		public Coordinates2D<OivCT> ConvertFromModelToOiv(Coordinates2D<ModelCT> modelCoord)
		{
			var adjustModelCoord = AdjustedModelCoord(modelCoord, (x, y) => x - y);
			return new Coordinates2D<OivCT>(ModelCoordinateSystem.TranslateTo(adjustModelCoord.GetCoordinates(), OivCoordinateSystem));
		}

		public Coordinates3D<OivCT> ConvertFromModelToOiv(Coordinates3D<ModelCT> modelCoord)
		{
			var z = modelCoord.Z;
			var adjustModelCoord = AdjustedModelCoord(new Coordinates2D<ModelCT>(modelCoord.X, modelCoord.Y), (x, y) => x - y);
			return new Coordinates3D<OivCT>(ModelCoordinateSystem.TranslateTo(new Coordinates3D<ModelCT>(adjustModelCoord, z).GetCoordinates(), OivCoordinateSystem));
		}

		public Coordinates3D<ModelCT> ConvertFromOivToModel(Coordinates3D<OivCT> oivCoord)
		{
			var modelCoord = new Coordinates3D<ModelCT>(OivCoordinateSystem.TranslateTo(oivCoord.GetCoordinates(), ModelCoordinateSystem));
			var adjustedModelCoord = AdjustedModelCoord(new Coordinates2D<ModelCT>(modelCoord.X, modelCoord.Y), (x, y) => x + y);
			return new Coordinates3D<ModelCT>(adjustedModelCoord, modelCoord.Z);
		}

		public Coordinates2D<ModelCT> ConvertFromOivToModel(Coordinates2D<OivCT> oivCoord)
		{
			var modelCoord = new Coordinates2D<ModelCT>(OivCoordinateSystem.TranslateTo(oivCoord.GetCoordinates(), ModelCoordinateSystem));
			return AdjustedModelCoord(modelCoord, (x, y)=> x + y);
		}

		private Coordinates2D<ModelCT> AdjustedModelCoord(Coordinates2D<ModelCT> modelCoord, Func<double, double, double> adjustFunction)
		{
			return new Coordinates2D<ModelCT>(adjustFunction(modelCoord.X, ReferencePoint.X), adjustFunction(modelCoord.Y, ReferencePoint.Y));
		}
	}
}
