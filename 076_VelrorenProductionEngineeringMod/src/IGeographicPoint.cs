/*
 * Declares a located point: its DurableId, X, Y and Z values, validity flags, and category, CRS
 * and unit strings. It compares against other points, surface locations, surveys or raw
 * coordinates. Tolerance for these comparisons is left to implementations.
 */
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGeographicPoint
	{
		DurableId Id { get; set; }

		bool HasValidXYCoordinates { get; }

		bool HasValidZCoordinate { get; }

		double X { get; set; }

		double Y { get; set; }

		double Z { get; set; }

		string Category { get; set; }

		string Crs { get; set; }

		string Unit { get; set; }

		bool EqualXY(IGeographicPoint geographicPoint);

		bool EqualXY(SurfaceLocation location, bool useClusteredPosition = false);

		bool EqualXYZ(IGeographicPoint geographicPoint);

		bool EqualXYZ(double xValue, double yValue, double zValue);

		bool EqualXYZ(SurfaceLocation location, bool useClusteredPosition = false);

		bool EqualXY(SimpleGeographicSurvey survey);

		bool EqualXYZ(SimpleGeographicSurvey survey);

		/// <summary>
		/// System.Windows.Point holds only X and Y, so Z is lost in the result.
		/// </summary>
		Point ToPoint();

		/// <summary>
		/// Returns object, so callers must cast the copy back.
		/// </summary>
		object Clone();

		bool IsVertex();
	}
}
