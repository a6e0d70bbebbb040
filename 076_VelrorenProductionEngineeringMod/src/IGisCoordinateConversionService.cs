/*
 * Converts latitude and longitude values, one coordinate per call.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGisCoordinateConversionService
	{
		double ConvertLatitude(double value);

		double ConvertLongitude(double value);
	}
}
