/*
 * Checks that an ArcGIS Server or Portal map service can be used. It requests a token with the
 * stored credentials and fetches the service catalog. It accepts the service only if the catalog's
 * WKID is supported and its capabilities include Map. The constructor builds two sorted WKID lists
 * once: projected plus geographic for any service, and projected only for tiled services; these
 * lists also supply the text of the projection errors. Failures come out as exceptions, and a
 * passing check returns true with an empty error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;

#pragma warning disable CS1591

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Tester for Map Services, either Portal or ArcGIS Server.
    /// </summary>
    internal class MapServiceValidator : MapServiceValidatorBase
    {
        private const string MapCapability = "MAP";

        /// <summary>
        /// Projected and geographic WKIDs; every service must use one of these.
        /// </summary>
        private readonly List<Int32> _serverSupportedWkids = new List<Int32>();
        /// <summary>
        /// Projected WKIDs only; a tiled service must also appear in this list.
        /// </summary>
        private readonly List<Int32> _serverSupportedTiledMapServiceWkids = new List<Int32>();
        private readonly ServerSettings _serviceSettings;
        private readonly IWebClientFactory _webClientFactory;

        public MapServiceValidator(ServerSettings serviceSettings, IWebClientFactory factory)
        {
            _serviceSettings = serviceSettings;
            _webClientFactory = factory;
            InitializeSupportedWkids();
        }

        protected override bool IsValidInternal(out string error)
        {
            if (string.IsNullOrWhiteSpace(_serviceSettings.Url))
            {
                // A missing Url fails before any network call; each failure thrown directly in
                // this method uses the Text21 message.
                throw new Exception(Resources.Text21);
            }

            var tokenGeneration = new TokenGenerator(_serviceSettings.Url, _serviceSettings.User,
                                                     _serviceSettings.Password, _webClientFactory);
            var catalogRetriever = new MapServiceClient(_serviceSettings.Url, _webClientFactory);

            try
            {
                // Try to generate for cases where esri server has token based security.
                // If no credentials were passed in, we should attempt layer details retrieval 
                // (in case layer is configured for anonymous access).
                var tokenResponse = tokenGeneration.GenerateToken();
                // A null response, or one without an Error, carries on, so Fetch may receive a
                // null token response.
                tokenResponse?.Error?.ThrowOnError();

                var serviceCatalog = catalogRetriever.Fetch(tokenResponse);
                if (serviceCatalog == null)
                {
                    throw new Exception(Resources.Text21);
                }

                // Errors reported in the catalog reply are raised before its projection or
                // capabilities are checked.
                serviceCatalog.Error?.ThrowOnError();

                // Check for a supported projection
                CheckForSupportedProjection(serviceCatalog);

                if (IsSupportedServer(serviceCatalog))
                {
                    error = string.Empty;
                    return true;
                }
                else
                {
                    throw new Exception(Resources.Text21);
                }
            }
            catch (SerializationException)
            {
                // The layerdetails url does not support Json.
                throw new Exception(Resources.Text21);
            }
        }

        /// <summary>
        /// Determine if the server supports our Esri raster dependencies.
        /// </summary>
        /// <remarks>
        /// Our layer creation for ArcGIS Server requires...
        /// * `Map` capability
        /// </remarks>
        private static bool IsSupportedServer(MapServiceInfo esriServiceCatalog)
        {
            // Null or blank capabilities mean the service is rejected.
            if (string.IsNullOrWhiteSpace(esriServiceCatalog.Capabilities))
            {
                return false;
            }
            // For example, "Query,Map,Data" gives true through its "Map" entry, and "Query,Data"
            // gives false.
            return esriServiceCatalog.Capabilities.Split(',').Any(
                x => string.Equals(x, MapCapability, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// For three ids a, b, c, the result is a, the comma separator, b, then Text23 and c. Two
        /// ids are joined by Text23 alone, a single id is printed bare, and an empty list gives an
        /// empty string.
        /// </summary>
        private string ToDisplayString(List<Int32> wkidList)
        {
            if (wkidList.Count > 2)
            {
                var firstPart = string.Join(TokenConstants.SEPARATOR_COMMA, wkidList.Take(wkidList.Count - 1));
                return $"{firstPart}{Resources.Text23}{wkidList.Last()}";
            }
            return string.Join(Resources.Text23, wkidList);
        }

        /// <summary>
        /// Prepare a list of supported server-side WKIDs for display in the Add/Edit Esri Server dialog.
        /// </summary>
        private void InitializeSupportedWkids()
        {
            _serverSupportedWkids.AddRange(CoordinateSystem.SupportedProjectedWKIDs);
            _serverSupportedWkids.AddRange(CoordinateSystem.SupportedGeographicWKIDs);
            // Sorting puts the WKIDs in ascending order in the error text.
            _serverSupportedWkids.Sort();

            _serverSupportedTiledMapServiceWkids.AddRange(CoordinateSystem.SupportedProjectedWKIDs);
            _serverSupportedTiledMapServiceWkids.Sort();
        }

        private void CheckForSupportedProjection(MapServiceInfo esriServiceCatalog)
        {
            // The reason names the catalog's WKID in invariant culture and is shared by both
            // checks below.
            var reason = string.Format(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.MapService_UnsupportedWKID, esriServiceCatalog.SpatialReference.Wkid.ToString(CultureInfo.InvariantCulture));

            // Tiled services are checked first against the projected-only list, so a tiled service
            // with a geographic WKID fails here even though the second check would accept it.
            if (ServiceInfoExtensions.IsTiled(esriServiceCatalog) && !_serverSupportedTiledMapServiceWkids.Contains(esriServiceCatalog.SpatialReference.Wkid))
            {
                var wkidsAsString = ToDisplayString(_serverSupportedTiledMapServiceWkids);
                var validProjectionIds = string.Format(Resources.Text20, wkidsAsString);
                throw new Exception(string.Format(Resources.OperationLogView_Info_BasemapFileToLargeFmtStr, reason, validProjectionIds));
            }

            // Every service that reaches this point must appear in the combined projected and
            // geographic list.
            if (!_serverSupportedWkids.Contains(esriServiceCatalog.SpatialReference.Wkid))
            {
                var wkidsAsString = ToDisplayString(_serverSupportedWkids);
                var validProjectionIds = string.Format(Resources.Text19, wkidsAsString);
                throw new Exception(string.Format(Resources.OperationLogView_Info_BasemapFileToLargeFmtStr, reason, validProjectionIds));
            }
        }
    }
}
