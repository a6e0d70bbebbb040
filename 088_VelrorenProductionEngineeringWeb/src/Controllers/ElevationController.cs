/*
 * Looks up terrain elevations for points given in radians. A GET with Longitude and Latitude
 * handles one point, and a POST reads a "Locations" array from the JSON body. A GET with no
 * arguments is always rejected. Both lookup paths check latitude within ±π/2 and longitude within
 * ±π, and convert each value to degrees for the GIS elevation service. They then build an
 * ElevationResource whose entries repeat the radian inputs next to each elevation. The coordinate
 * fields carry input from the action method or the body parser into the implementation that Try
 * runs, so they must be filled before that implementation reads them.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Provides elevation lookups for lat-long coordinates.
    /// </summary>
    public class ElevationController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IGISElevationService _elevationService;
        private readonly IContextController _contextController;

        /// <summary>
        /// Get(longitude, latitude) fills these just before GetImpl runs, and GetImpl reads them
        /// instead of taking parameters.
        /// </summary>
        double _longitude = -1;
        double _latitude = -1;

        /// <summary>
        /// GetLongitudeLatitudeFromBody fills these in pairs, one entry per location, so index i in
        /// both lists is the same point. PostImpl and the response entries rely on that pairing.
        /// </summary>
        IList<double> _longitudeList = new List<double>();
        IList<double> _latitudeList = new List<double>();
        
        public ElevationController(IBasicResourceEncoder encoder,
            IDomainObjectMetadataProvider provider,
            IGISElevationService elevationService,
            IContextController contextController,
            IControllerExtensions controllerExtensions)
        {
            _encoder = encoder;
            _provider = provider;
            _elevationService = elevationService;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }



        /// <summary>
        /// Provides the elevations between the lat-long with given latitude and longitude as input
        /// </summary>
        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try<HttpResponseMessage>(this, GetImplNoArguments);
        }

        /// <summary>
        /// Provides the elevations between the lat-long with given latitude and longitude as input
        /// </summary>
        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get(double longitude, double latitude)
        {
            // The coordinates are stored before Try is called, because GetImpl receives only the
            // status.
            _longitude = longitude;
            _latitude = latitude;
            return _controllerExtensions.Try<HttpResponseMessage>(this, GetImpl);
        }

        /// <summary>
        /// Provides the elevations between the lat-long with given JArray of latitude and longitude as input
        /// </summary>
        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try<HttpResponseMessage>(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            // Get Longitude Latitude list
            GetLongitudeLatitudeFromBody(status);

            if(_latitudeList.Count != _longitudeList.Count)
            {
                status.SignalError("Latitude and Longitude arrays needs to be of the same size");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Once hasErrors is true, the || short-circuits, so later values are not validated and
            // add no messages: only the first out-of-range value is reported. Conversion still
            // runs for every point.
            bool hasErrors = false;
            List<double> latitudeList = new List<double>();
            List<double> longitudeList = new List<double>();

            for(int i = 0; i< _latitudeList.Count; i++)
            {
                double latitude = _latitudeList[i];
                double longitude = _longitudeList[i];

                hasErrors = hasErrors || (ValidateLatitude(latitude, status) != string.Empty);
                hasErrors = hasErrors || (ValidateLongitude(longitude, status) != string.Empty);

                // Values are checked in radians and sent in degrees. For example, 0.5 rad becomes
                // 0.5 × 180/π ≈ 28.648 degrees.
                latitudeList.Add(RadianToDegree(latitude));
                longitudeList.Add(RadianToDegree(longitude));
            }

            if(hasErrors)
            {
                // The validators have already signaled their messages, so only the status code is
                // set here.
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The service receives parallel degree arrays, latitudes before longitudes, together
            // with the model from the metadata provider. A None result means no elevations and
            // becomes a 400.
            IStrictOption<IEnumerable<double>> elevationsOption = _elevationService.GetElevations(_provider.Model, status, latitudeList.ToArray(), longitudeList.ToArray());

            if (elevationsOption.IsNone)
            {
                status.SignalError("Failed to look up elevation for the given lat-long coordinates.");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            List<ElevationValueResource> resourceList = new List<ElevationValueResource>();

            // Elevations are matched to the input points by index. Each entry keeps the original
            // radian coordinates, not the degrees sent to the service.
            double[] elevations = elevationsOption.Value.ToArray();
            for (int i = 0; i < elevationsOption.Value.Count(); i++)
            {
                resourceList.Add(new ElevationValueResource(_longitudeList[i], _latitudeList[i], elevations[i]));
            }

            ElevationResource elevationResource = new ElevationResource(resourceList);

            // Success
            IFallibleOption<ElevationResource> argsN = FallibleOption.Some<ElevationResource>(elevationResource);
            argsN.ThrowIfFailed();
            return _controllerExtensions.EncodeMessage(this, argsN, status, _provider, _encoder, _contextController);
        }

        private void GetLongitudeLatitudeFromBody(IStatus status)
        {
            // The body is read by blocking on the async read, and an empty body is rejected before
            // any parsing.
            string jsonString = this.Request.Content.ReadAsStringAsync().Result;

            if (jsonString == string.Empty)
            {
                status.SignalError("Request body is required.");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            Newtonsoft.Json.Linq.JToken token;

            try
            {
                // JObject.Parse accepts only a JSON object, so malformed text and a top-level
                // array both land in the catch and give 400.
                token = JObject.Parse(jsonString);
            }
            catch
            {
                status.SignalError("Invalid json body.");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The expected body is {"Locations": [{"Longitude": ..., "Latitude": ...}, ...]}. A
            // missing key and a value that is not an array get separate messages.
            JToken arrayToken = token["Locations"];

            if(arrayToken == null)
            {
                status.SignalError("Missing 'Locations' array parameter.");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            JArray array = arrayToken as JArray;

            if(array == null)
            {
                status.SignalError("'Locations' parameter is not an array.");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            foreach (JToken loc in array)
            {
                // Each location needs both members. The first missing member ends the whole
                // request with 400.
                JToken longitudeToken = loc["Longitude"];
                if(longitudeToken == null)
                {
                    status.SignalError("Missing Longitude value.");
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }

                JToken latitudeToken = loc["Latitude"];
                if (latitudeToken == null)
                {
                    status.SignalError("Missing Latitude value.");
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }

                double doubleValue;

                // The string cast accepts JSON numbers as well as numeric strings. Parsing uses
                // the invariant culture, so the decimal separator is a dot whatever the server's locale.
                bool success = Double.TryParse((string)longitudeToken, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out doubleValue);

                if (!success)
                {
                    status.SignalError("'Longitude' is not a valid double value.");
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }

                double longitude = doubleValue;

                success = Double.TryParse((string)latitudeToken, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out doubleValue);

                if (!success)
                {
                    status.SignalError("'Latitude' is not a valid double value.");
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }

                double latitude = doubleValue;

                // Both values are appended together, and only after both have parsed, which keeps
                // the two lists the same length.
                _longitudeList.Add(longitude);
                _latitudeList.Add(latitude);

            }
        }

        /// <summary>
        /// Converts radian to degree
        /// </summary>
        /// <param name="angle">radian angle</param>
        /// <returns>angle in degrees</returns>
        double RadianToDegree(double angle)
        {
            // This multiplies by 180/π, so π/2 rad gives 90 degrees and -π gives -180 degrees.
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Rejects a request without coordinates
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        internal HttpResponseMessage GetImplNoArguments(IStatus status)
        {           
                // This runs when the query has no coordinates. It records the expected query form
                // and always answers 400.
                status.SignalError("lat-long coordinates bad format., Suggested format:Elevation?Longitude=xxx&Latitude=xxx");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {

            // Both validators run before the check, so both messages reach the status when both
            // values are out of range.
            string latitudeError = ValidateLatitude(this._latitude, status);
            string longitudeError = ValidateLongitude(this._longitude, status);

            if (latitudeError != string.Empty || longitudeError != string.Empty)
            {
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }



            // The stored radians are converted here, and the service receives one-element arrays.
            double latitudeDegree = RadianToDegree(_latitude);
            double longitudeDegree = RadianToDegree(_longitude);

            var elevationsOption = _elevationService.GetElevations(_provider.Model, status, new double[] { latitudeDegree }, new double[] { longitudeDegree });
            if (elevationsOption.IsNone)
            {
                status.SignalError("Failed to look up elevation for the given lat-long coordinates.");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            List<ElevationValueResource> resourceList = new List<ElevationValueResource>();

            // The service was given one point, so only the first elevation is used. The entry
            // repeats the radian inputs.
            resourceList.Add(new ElevationValueResource(_longitude, _latitude, elevationsOption.Value.ToArray()[0]));
            ElevationResource elevationResource = new ElevationResource(resourceList);

            // Success
            IFallibleOption<ElevationResource> argsN = FallibleOption.Some<ElevationResource>(elevationResource);
            return _controllerExtensions.EncodeMessage(this, argsN, status, _provider, _encoder, _contextController);
        }


        /// <summary>
        /// Validates latitude
        /// </summary>
        /// <param name="latitude">latitude in radians</param>
        /// <param name="status"></param>
        /// <returns>Empty string or error message</returns>
        string ValidateLatitude(double latitude, IStatus status)
        {

            // The bounds are inclusive: exactly ±π/2 (±90 degrees) is accepted. Any value beyond
            // them records the message in the status and returns it.
            if (latitude < -Math.PI / 2 || latitude > Math.PI / 2)
            {
                string msg = string.Format("Latitute values must be between {0} and {1} radians", -Math.PI / 2, Math.PI / 2);
                status.SignalError(msg);
                return msg;
            }
            return string.Empty;

        }

        /// <summary>
        /// Validates longitude
        /// </summary>
        /// <param name="longitude">longitude in radians</param>
        /// <param name="status"></param>
        /// <returns>Empty string or error message</returns>
        string ValidateLongitude(double longitude, IStatus status)
        {
            // Longitude allows the full circle, ±π inclusive, which is ±180 degrees after
            // conversion.
            if (longitude < -Math.PI || longitude > Math.PI)
            {
                string msg = string.Format("Longitude values must be between {0} and {1} radians", -Math.PI, Math.PI);
                status.SignalError(msg);
                return msg;
            }
            return string.Empty;

        }


    }
}
