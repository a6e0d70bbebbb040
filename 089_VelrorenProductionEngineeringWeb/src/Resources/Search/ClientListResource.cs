/*
 * Requests the list operation of the search resource and turns its JSON reply into an old-style
 * search response. The base resource class drives the call; this class supplies the resource and
 * operation identifiers and builds the result through SearchResponseHelper, which receives the
 * same status object.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Search
{
    using global::System;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.Json;
    using Velroren.Production.Engineering.WebApiClient.Server;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.System;

    /// <summary>
    /// Helper class for resource-related activity via WebAPI service
    /// </summary>
    internal class ClientListResource : ResourceBase<IOldSearchResponse>
    {
        public ClientListResource(INetworkFacade networkFacade) : base(networkFacade) {}

        /// <summary>
        /// Shares the search resource identifier with FindResource but selects the list operation
        /// rather than the filter operation.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.SearchResourceListOperationPersistentId; }
        }

        protected override IStrictOption<IOldSearchResponse> ConstructResponse(
            IJsonMapFacade responseContent,
            IStatus status,
            IWebApiInternalMetadata metadata)
        {
            // The metadata argument is not used here; only the JSON content and the status reach
            // the helper.
            return StrictOption.Apply(SearchResponseHelper.ConstructSearchResponse(responseContent, status));
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.SearchResourcePersistentId; }
        }
    }
}
