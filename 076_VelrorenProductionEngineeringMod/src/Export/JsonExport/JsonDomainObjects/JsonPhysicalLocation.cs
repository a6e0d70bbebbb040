/*
 * Turns a latitude and longitude into the lat/long JSON pair, passing each value through the
 * coordinate conversion service found in ServiceDirectory. The service is looked up on first use
 * and kept in a static field shared by every instance.
 */
using JetBrains.Annotations;

using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonPhysicalLocation
    {
        public static JsonPhysicalLocation Create(object latitude, object longitude)
        {
            var result = new JsonPhysicalLocation();

            var Lat = System.Convert.ToDouble(latitude);
            var Long = System.Convert.ToDouble(longitude);
            result.Lat = JsonValueAndMeasurement.Create(GisCoordinateConversionService.ConvertLatitude(Lat));
            result.Long = JsonValueAndMeasurement.Create(GisCoordinateConversionService.ConvertLongitude(Long));

            return result;
        }

        #region Private Fields

        [CanBeNull]
        private static IGisCoordinateConversionService _gisCoordinateConversionService;

        #endregion

        #region Properties

        [CanBeNull]
        private static IGisCoordinateConversionService GisCoordinateConversionService
        {
            get
            {
                // If the lookup gives null, nothing is cached, and the lookup runs again on the
                // next access.
                return _gisCoordinateConversionService ?? (_gisCoordinateConversionService = ServiceDirectory.GetService<IGisCoordinateConversionService>());
            }
        }

        [JsonProperty(PropertyName = "lat")]
        public JsonValueAndMeasurement Lat { get; set; }

        [JsonProperty(PropertyName = "long")]
        public JsonValueAndMeasurement Long { get; set; }

        #endregion
    }
}
