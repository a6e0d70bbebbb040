/*
 * Converts projected X and Y values to longitude and latitude in SI units through the coordinate
 * conversion service looked up at construction. Values that DataHelper.IsNaN reports as NaN are
 * passed back unchanged, without calling the service.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class GisCoordinateConversionService : IGisCoordinateConversionService
    {
        private readonly ICoordinateConversionService _coordinateConversionService;

        /// <summary>
        /// The service is looked up once, and the instance keeps whatever the directory returned.
        /// </summary>
        public GisCoordinateConversionService() => _coordinateConversionService = ServiceDirectory.GetService<ICoordinateConversionService>();

        public double ConvertLongitude(double value) => DataHelper.IsNaN(value) ? value : _coordinateConversionService.ConvertProjectedXToLongitudeSIUnit(value);

        public double ConvertLatitude(double value) => DataHelper.IsNaN(value) ? value : _coordinateConversionService.ConvertProjectedYToLatitudeSIUnit(value);
    }
}
