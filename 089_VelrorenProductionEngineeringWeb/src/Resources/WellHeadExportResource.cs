/*
 * Sends a prepared body to the wellhead export endpoint and wraps the reply in a
 * WellHeadExportResponse. The constructor strips the export marker from the wellhead URI, and
 * InjectQueryInResourceUrl passes that trimmed URI to the base helper.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using System;
using System.Net.Http;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
	internal class WellHeadExportResource : ResourceBase<IWellHeadExportResponse>
	{
		private Uri _wellHeadUri;
        private HttpContent _requestBody;

		public WellHeadExportResource(INetworkFacade networkFacade, Uri wellheadUri, HttpContent body) : base(networkFacade)
		{
            // Replace removes every occurrence, so Wells/W1$WellExport becomes Wells/W1.
            // wellheadUri must not be null because ToString is called on it, and the result must
            // be relative or the Uri constructor throws.
            wellheadUri = new Uri(wellheadUri.ToString().Replace("$WellExport", ""), UriKind.Relative);
			_wellHeadUri = wellheadUri;
            _requestBody = body;
        }

		protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellheadExportPersistentId;

		protected override Uri OperationPersistentIdentifier => ServerProtocol.WellExportResourceOperationPersistentId;

		protected override IStrictOption<IWellHeadExportResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
		{
			// A null map is reported on status and gives None. Any other map is handed to the
			// response constructor.
			if (responseContent != null)
			{
                return StrictOption.Some<WellHeadExportResponse>(new WellHeadExportResponse(responseContent));
			}

			status.SignalError("The facaded response is null. Further processing impossible");
			return StrictOption.None<IWellHeadExportResponse>();
		}

        /// <summary>
        /// Returns the same caller-supplied content on every read; this class neither builds nor
        /// disposes it.
        /// </summary>
        protected override HttpContent RequestContent => _requestBody;

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
		{
			var uri = InjectQueryInResourceUrlHelper(proposedResourceUrl, _wellHeadUri, status);
			return uri;
		}
	}
}
