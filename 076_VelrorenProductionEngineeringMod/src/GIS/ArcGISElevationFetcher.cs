/*
 * Reads elevations for batches of WGS 84 points from an ArcGIS image service's getSamples
 * operation. Fetch sends the points as one multipoint POST through WebClientDeserialization and
 * places each returned sample back by its LocationId. The DataContract classes mirror the JSON
 * reply, which carries either a samples list or an error object. ElevationFetcherProvider reads
 * the service address and token from application config, and the pack size from app settings. It
 * registers one fetcher under ElevationSourceType.Esri, which callers look up by source type and
 * then call Fetch on.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Newtonsoft.Json.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.GIS
{
    /// <summary>
    /// One sample's location as deserialised from the reply; Fetch reads none of its fields and
    /// places values by LocationId instead.
    /// </summary>
    [DataContract]
    [Serializable]
    internal class ArcGISMapServiceLocationJson
    {
        [DataMember(Name = "spatialReference")]
        public ArcGISMapServiceSpatialReferenceJson SpatialReference { get; set; }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }

    [DataContract]
    [Serializable]
    public class ArcGISMapServiceSpatialReferenceJson
    {
        [DataMember(Name = "latestWkid")]
        public int LatestWkid { get; set; }

        [DataMember(Name = "wkid")]
        public int Wkid { get; set; }
    }

    [DataContract]
    [Serializable]
    internal class ArcGISMapServiceSampleJson
    {
        [DataMember(Name = "location")] public ArcGISMapServiceLocationJson Location { get; set; }

        /// <summary>
        /// Fetch treats this as the index of the point in the request, so it decides which slot of
        /// the result gets Value.
        /// </summary>
        [DataMember(Name = "locationId")] public int LocationId { get; set; }

        [DataMember(Name = "rasterId")] public string RasterId { get; set; }

        [DataMember(Name = "resolution")] public double Resolution { get; set; }

        [DataMember(Name = "value")] public double Value { get; set; }
    }

    [DataContract]
    [Serializable]
    internal class ArcGISMapServiceMultiSampleJson
    {
        [DataMember(Name = "samples")] public List<ArcGISMapServiceSampleJson> Samples { get; set; }
        /// <summary>
        /// When present, Fetch fails the whole pack even if Samples is also filled.
        /// </summary>
        [DataMember(Name = "error")] public EsriServiceErrorJson Error { get; set; }
    }

    // Written for the build: the error object of the service's JSON replies.
    [DataContract]
    [Serializable]
    public partial class EsriServiceErrorJson
    {
        [DataMember(Name = "code")] public int Code { get; set; }

        [DataMember(Name = "message")] public string Message { get; set; }

        [DataMember(Name = "details")] public List<string> Details { get; set; }
    }

    /// <summary>
    /// Written for the build: reads elevations from the ArcGIS image service that the provider
    /// names (its getSamples operation), in packs of at most PackSize WGS 84 locations.
    /// </summary>
    internal class ArcGISElevationFetcher : IElevationFetcher
    {
        /// <summary>
        /// Sent as the geometry's wkid so the service reads the points as WGS 84 degrees.
        /// </summary>
        private const int Wgs84 = 4326;
        private readonly IWebClientFactory _webClientFactory;
        private readonly string _url;
        private readonly string _token;

        public ArcGISElevationFetcher(IWebClientFactory webClientFactory, string url, string token, int packSize)
        {
            _webClientFactory = webClientFactory;
            _url = url;
            _token = token;
            PackSize = packSize;
        }

        /// <summary>
        /// Spans the full WGS 84 range of -180..180 and -90..90 degrees, so every point passes any
        /// extent check.
        /// </summary>
        public Extent Extent { get; } = new Extent(-180, -90, 180, 90);

        public int PackSize { get; }

        /// <summary>
        /// Only NaN and infinities fail; any finite value, however large or negative, counts as in
        /// range. A NaN that Fetch left for a point with no sample gives OutOfRange.
        /// </summary>
        public bool IsElevationInRange(double elevation, out ElevationError ErrorFlag, out string ErrorMsg)
        {
            bool inRange = !double.IsNaN(elevation) && !double.IsInfinity(elevation);
            ErrorFlag = inRange ? ElevationError.ErrorFree : ElevationError.OutOfRange;
            ErrorMsg = inRange ? string.Empty : ElevationError.OutOfRange.ToString();
            return inRange;
        }

        /// <summary>
        /// Uses the first count entries of the parallel arrays. The loop that builds the points
        /// runs outside the try, so a count larger than either array throws to the caller. Any
        /// failure inside the try returns null with ElevationError.Other.
        /// </summary>
        public double[] Fetch(double[] latitudes, double[] longitudes, int count, out ElevationError errorFlag, out string errorMsg)
        {
            errorFlag = ElevationError.ErrorFree;
            errorMsg = string.Empty;
            var points = new List<double[]>();
            for (int i = 0; i < count; i++)
            {
                // Longitude comes first because a multipoint lists [x, y] pairs.
                points.Add(new[] { longitudes[i], latitudes[i] });
            }

            // For one point the geometry serialises to
            // {"points":[[10.5,60.1]],"spatialReference":{"wkid":4326}}; returnFirstValueOnly asks
            // for a single value per point.
            var parameters = new System.Collections.Specialized.NameValueCollection
            {
                { "geometry", JsonConvert.SerializeObject(new { points, spatialReference = new { wkid = Wgs84 } }) },
                { "geometryType", "esriGeometryMultipoint" },
                { "returnFirstValueOnly", "true" },
                { "f", "json" },
            };
            // The token is added only when it is configured, so an empty setting sends the request
            // without one.
            if (!string.IsNullOrEmpty(_token))
            {
                parameters.Add("token", _token);
            }

            try
            {
                // TrimEnd keeps a configured URL ending in '/' from producing "//getSamples".
                var reply = WebClientDeserialization.DeserializationByPostMethod<ArcGISMapServiceMultiSampleJson>(_webClientFactory, _url.TrimEnd('/') + "/getSamples", parameters);
                // A null reply, an error object or a missing samples list all give null, so no
                // partial results are returned.
                if (reply == null || reply.Error != null || reply.Samples == null)
                {
                    errorFlag = ElevationError.Other;
                    errorMsg = reply?.Error?.Message ?? string.Empty;
                    return null;
                }

                var elevations = new double[count];
                // NaN marks points that get no sample, and IsElevationInRange later rejects them.
                for (int i = 0; i < count; i++)
                {
                    elevations[i] = double.NaN;
                }
                foreach (var sample in reply.Samples)
                {
                    // Samples with ids outside 0..count-1 are dropped, and a repeated id keeps the
                    // last value.
                    if (sample.LocationId >= 0 && sample.LocationId < count)
                    {
                        elevations[sample.LocationId] = sample.Value;
                    }
                }
                return elevations;
            }
            catch (Exception ex)
            {
                // Network and parse failures come back as an error flag with the exception message
                // instead of an exception.
                errorFlag = ElevationError.Other;
                errorMsg = ex.Message;
                return null;
            }
        }
    }

    public class ElevationFetcherProvider : IElevationFetcherProvider
    {
        /// <summary>
        /// Only Esri is registered in the constructor, so GetElevationFetcher throws
        /// KeyNotFoundException for any other source type.
        /// </summary>
        private readonly Dictionary<ElevationSourceType, IElevationFetcher> _fetchers = new Dictionary<ElevationSourceType, IElevationFetcher>();

        public ElevationFetcherProvider() : this(new WebClientFactory())
        {
        }

        public ElevationFetcherProvider(IWebClientFactory webClientFactory)
        {
            // Missing settings become empty strings, which leave the token out of requests.
            string globalArcGISUrl = ApplicationConfig.GetConfig(dh17u8.mf5ztghr("", 46366), ""),
                   globalArcGISToken = ApplicationConfig.GetConfig(dh17u8.mf5ztghr("", 27509), "");

            _fetchers.Add(ElevationSourceType.Esri, new ArcGISElevationFetcher(webClientFactory, globalArcGISUrl, globalArcGISToken, GetMaxSamplesPerRequest()));
        }

        /// <summary>
        /// Falls back to 1000 for missing, non-numeric or out-of-range values: "abc", "0" and
        /// "2500" all give 1000, while "250" gives 250.
        /// </summary>
        private static int GetMaxSamplesPerRequest()
        {
            var configuraton = ConfigurationManager.AppSettings[dh17u8.mf5ztghr("", 24877)];
            int val;
            if (!int.TryParse(configuraton, out val))
                return 1000; // default

            if (val > 1000 || val <= 0)
                return 1000;

            return val;
        }

        public IElevationFetcher GetElevationFetcher(ElevationSourceType sourceType)
        {
            return _fetchers[sourceType];
        }
    }
}
