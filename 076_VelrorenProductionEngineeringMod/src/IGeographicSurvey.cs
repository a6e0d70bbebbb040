/*
 * Declares latitude, longitude and a vertex flag for one survey point.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGeographicSurvey
	{
		bool IsVertex { get; set; }

		double Latitude { get; set; }

		double Longitude { get; set; }
	}
}
