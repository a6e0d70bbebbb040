/*
 * Exports any item with a surface position: the active flag, converted latitude and longitude, and
 * elevation, added to the id, type and name set by jsonNamedItem. A missing or not-good surface
 * location still produces both objects, filled with NaN, so the JSON keeps the same shape.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonLocation : jsonNamedItem
    {
        #region Constructor(s)

        public JsonLocation()
        {
        }

        public JsonLocation(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
            if (odtDictionary == null)
            {
                return;
            }

            // Copied exactly as stored in the dictionary, with no type conversion.
            IsActive = odtDictionary[StandardProperties.Active];

            var surfaceLocation = odtDictionary[StandardProperties.SurfaceLocation] as SurfaceLocation;
            // Covers a missing entry, a value of another type (the as cast gives null) and a
            // position flagged as not good.
            if (surfaceLocation == null || !surfaceLocation.IsGood)
            {
                PhysicalLocation = JsonPhysicalLocation.Create(double.NaN, double.NaN);
                Elevation = JsonValueAndMeasurement.Create(double.NaN);
                return;
            }

            PhysicalLocation = JsonPhysicalLocation.Create(surfaceLocation.PhysicalLatitude, surfaceLocation.PhysicalLongitude);
            Elevation = JsonValueAndMeasurement.Create(surfaceLocation.Height);
        }

        #endregion

        #region Properties

        [JsonProperty(PropertyName = "physicalLocation")]
        public JsonPhysicalLocation PhysicalLocation { get; set; }

        [JsonProperty(PropertyName = "elevation")]
        public JsonValueAndMeasurement Elevation { get; set; }

        [JsonProperty(PropertyName = "isActive")]
        public object IsActive { get; set; }

        #endregion
    }
}
