/*
 * Checks a WMS map service definition against the server's capabilities document before it is
 * accepted. IsValidInternal fetches the capabilities once and can reject the body on a text search
 * alone. IsValidService then checks that the XML parsed and that any reported version equals the
 * configured one. Finally, CheckLayerValid checks that each configured layer exists and offers the
 * configured EPSG code. Every check stops at its first failure and returns a formatted message
 * through error.
 */
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Provides capabilities for getting information from the remote ArcGIS server 
    /// </summary>
    internal class MapServiceConnectionValidator : MapServiceValidatorBase
    {
        /// <summary>
        /// Represents the capabilities element in WMS response
        /// </summary>
        internal const string CAPABILITIES_ELEMENT = "_Capabilities";

        /// <summary>
        /// Represents the service exception element in WMS response
        /// </summary>
        internal const string ServiceExceptionElement = "ServiceException";

        /// <summary>
        /// Represents the EPSG keyword
        /// </summary>
        internal const string EpsgPrefix = "EPSG:";

        private readonly WmsMapServiceSettings _mapServiceSettings;


        private readonly WmsCapabilitiesFetcher wmsRequest;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapServiceConnectionValidator"/> class.
        /// </summary>
        /// <param name="serviceSettings">The Map service settings.</param>
        /// <param name="webClientFactory">The web client factory.</param>
        public MapServiceConnectionValidator(WmsMapServiceSettings serviceSettings, IWebClientFactory webClientFactory)
        {
            this._mapServiceSettings = serviceSettings;
            // The fetcher receives the Url and Version strings once, here, so it keeps using those
            // values even if the settings are changed later.
            this.wmsRequest = new WmsCapabilitiesFetcher(serviceSettings.Url, serviceSettings.Version, webClientFactory);
        }

        /// <summary>
        /// Checks the service validation.
        /// </summary>
        /// <param name="error">The out error.</param>
        /// <returns>check result true for passing, false otherwise.</returns>
        protected override bool IsValidInternal(out string error)
        {
            var response = this.wmsRequest.Fetch();
            // A plain substring test on the raw body. Any exception report, or a body without the
            // ServesMap marker, gets the generic connection message with no further checks.
            if (response.Content.Contains("ExceptionReport") ||
                !response.Content.Contains("ServesMap"))
            {
                error = String.Format("{0}\n{1}", CoreStrings.Unable_Connect_Remote_Server, CoreStrings.Verify_Map_Service_Input);
                return false;
            }

            return this.IsValidService(response, out error);
        }

        private bool CheckLayerValid(WmsCapabilities response, ref string error)
        {
            // Layer names are split on commas with no trimming, so each piece must match a key in
            // LayerToCrs exactly as written, spaces included.
            var layerNames = this._mapServiceSettings.Layers.Split(',');

            foreach (var layerName in layerNames)
            {
                if (!response.LayerToCrs.ContainsKey(layerName))
                {
                    error = string.Format(CoreStrings.LayerNotExsitingError, this._mapServiceSettings.Name, layerName);
                    return false;
                }

                var supportedCrsIds = response.LayerToCrs[layerName];
                // IsSupportedCrsId compares each advertised code, ignoring case, with the prefix
                // plus CrsId. For example, CrsId 3857 matches epsg:3857.
                if (!supportedCrsIds.Any(IsSupportedCrsId))
                {
                    // Lists the layer's EPSG codes with the prefix removed for the message. For
                    // example, EPSG:4326, CRS:84 and EPSG:3857 aggregate to 4326,3857, and TrimEnd
                    // then gives 4326,3857.
                    var otherSupportedCrsIds = supportedCrsIds
                        .Where(s => s.StartsWith(EpsgPrefix, StringComparison.InvariantCultureIgnoreCase))
                        .Select(s => s.Remove(0, EpsgPrefix.Count()))
                        .Aggregate(string.Empty, (current, candidate) => current + candidate + ",");

                    error = string.Format(CoreStrings.CrsNotSupportingError, this._mapServiceSettings.Name, layerName, this._mapServiceSettings.CrsId, otherSupportedCrsIds.TrimEnd(','));
                    return false;
                }
            }
            return true;
        }

        private bool IsValidService(WmsCapabilities response, out string error)
        {
            error = string.Empty;
            if (response.XmlResult == null)
            {
                error = CoreStrings.LoadServiceError;
                return false;
            }

            // A server that reports no version skips this check; otherwise the reported version
            // must equal the configured one.
            if (response.Version != null && !(response.Version.Equals(this._mapServiceSettings.Version)))
            {
                error = string.Format(CoreStrings.VersionNotMatchingError, this._mapServiceSettings.Version, response.Version);
                return false;
            }

            // error is passed by reference already set to empty, so it stays empty when every
            // layer passes.
            return this.CheckLayerValid(response, ref error);
        }

        private bool IsSupportedCrsId(string u)
        {
            return u.Equals(MapServiceConnectionValidator.EpsgPrefix + this._mapServiceSettings.CrsId, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
