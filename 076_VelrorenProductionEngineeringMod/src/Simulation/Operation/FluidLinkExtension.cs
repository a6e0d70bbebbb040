/*
 * Finds the well deviation angle at a fluid link's downhole location and classifies the link as
 * horizontal or vertical from that angle.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	/// <summary>
	/// Summary description for FluidLinkExtension.
	/// </summary>
	public static class FluidLinkExtension
	{
		/// <summary>
		/// Returns NaN when the link, its well string or its borehole is a null object, or when its
		/// location is not a DownholeLocation. Otherwise it returns the borehole angle at the
		/// location's top measured depth, which the comparison below treats as radians.
		/// </summary>
		public static double GetDeviationAngleAtLocation(this FluidLink link)
		{
			if ( DataHelper.IsNullObject(link) )
				return double.NaN;

			WellString ws = link.WellString;

			if ( DataHelper.IsNullObject(ws) )
				return double.NaN;

			Borehole bh = ws.Borehole;

			if ( DataHelper.IsNullObject(bh) )
				return double.NaN;

			DownholeLocation locationDHL = link.Location as DownholeLocation;

			if (locationDHL != null)
			{
				double location_md = locationDHL.TopMeasuredDepth;
				double deviationAngle_radian = bh.GetDeviationAngleAtDepth(location_md);
				return deviationAngle_radian;
			}

			return double.NaN;
		}

		public static GeometryProfileType GetGeometryProfileTypeFromDeviationAngle(this FluidLink link)
		{
			var deviationAngle = link.GetDeviationAngleAtLocation();

			var radiansPerDegree = Math.PI / 180;

			// Do not round model inclination or compare to integer values (e.g. 90).

			if (!double.IsNaN(deviationAngle))
			{
				// Horizontal means strictly between 80° (about 1.396 rad) and 100° (about 1.745
				// rad). An angle of 90° gives Horizontal, exactly 80° or 100° gives Vertical, and
				// a NaN angle also falls through to Vertical.
				if (deviationAngle > 80 * radiansPerDegree && deviationAngle < 100 * radiansPerDegree)
					return GeometryProfileType.Horizontal;
			}

			return GeometryProfileType.Vertical;
		}
	}
}
