/*
 * Sends a prepared body to the wellhead import endpoint and returns a link to the wellhead the
 * server reports. The constructor strips the import marker from an optional wellhead URI, which
 * InjectQueryInResourceUrl uses when it is present. ConstructResponse reads the wellhead entry of
 * the reply and resolves its @type through the service's type store into a WebApiLink.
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
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
	internal class WellHeadImportResource : ResourceBase<IWellHeadImportResponse>
	{
		private Uri _wellHeadUri;
		private readonly HttpContent _requestBody;
		private readonly IPipesimWebService _service;

		public WellHeadImportResource(IPipesimWebService service, INetworkFacade networkFacade, Uri wellheadUri, HttpContent body) : base(networkFacade)
		{
		    _service = service;
		    _requestBody = body;
		    // A null wellheadUri is allowed: _wellHeadUri then stays null and the resource URL is
		    // used unchanged. Otherwise Wells/W1$WellImport becomes Wells/W1, which must be a
		    // relative URI.
		    if (wellheadUri != null)
		    {
                wellheadUri = new Uri(wellheadUri.ToString().Replace("$WellImport", ""), UriKind.Relative);
                _wellHeadUri = wellheadUri;
            }
		}

		protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellheadImportPersistentId;

		protected override Uri OperationPersistentIdentifier => ServerProtocol.WellImportResourceOperationPersistentId;

		protected override IStrictOption<IWellHeadImportResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
		{
			if (responseContent == null)
			{
				status.SignalError("The facaded response is null. Further processing impossible");
				return StrictOption.None<IWellHeadImportResponse>();
			}

		    // The reply is read as a wellhead map with @type and @id strings. The type resolves
		    // through the type store and the id becomes the link's relative URI, so the result
		    // refers to the wellhead without loading it.
		    var wellHeadMap = responseContent.Get("wellhead");

            var type = new Uri(wellHeadMap.Get<string>("@type"), UriKind.Relative);
            IWebApiType webApiType = _service.Metadata.TypeStore.GetWebApiType(type);

            var assignLink = new WebApiLink(_service, new Uri(wellHeadMap.Get<string>("@id"), UriKind.Relative), webApiType);
            
            return StrictOption.Some<WellHeadImportResponse>(new WellHeadImportResponse(StrictOption.Some(assignLink)));
        }

		/// <summary>
		/// Hands back the caller's content object itself on every read.
		/// </summary>
		protected override HttpContent RequestContent => _requestBody;

		protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
		{
			if (_wellHeadUri != null)
			{
				var uri = InjectQueryInResourceUrlHelper(proposedResourceUrl, _wellHeadUri, status);
				return uri;
			}

			return proposedResourceUrl;
		}
	}
}
