/*
 * Posts a catalog-load request to the server and turns the JSON reply into a newly created node.
 * The base class runs the request. This class supplies the resource and operation identifiers from
 * ServerProtocol, adds the query taken from the URI given at construction, and maps the reply body
 * into a WebApiNode wrapped in NodeCreateResponse.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Resources.LoadFromCatalog
{
    internal class LoadFromCatalogResource : ResourceBase<INodeCreateResponse>
    {
        /// <summary>
        /// Handed to every WebApiNode built from a reply, so each returned node is tied to this
        /// service.
        /// </summary>
        [NotNull] private readonly IPipesimWebService _service;
        /// <summary>
        /// Source of the query parameters merged into the request URL by InjectQueryInResourceUrl.
        /// </summary>
        [NotNull] private readonly Uri _uri;

        public LoadFromCatalogResource([NotNull] INetworkFacade networkFacade, [NotNull] IPipesimWebService service, [NotNull] Uri uri)
            : base(networkFacade)
        {
            _service = service;
            _uri = uri;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.LoadFromCatalogId; }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.LoadFromCatalogPostOperationId; }
        }

        protected override IStrictOption<INodeCreateResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status,
            IWebApiInternalMetadata metadata)
        {
            IWebApiNode converted;
            // Any exception while building the node, such as one from a malformed body, yields
            // None; unlike NodePropertiesResource, nothing is written to status here.
            try
            {
                converted = new Server.TypeSystemImpl.WebApiNode(_service, responseContent, status);
            }
            catch (Exception)
            {
                return StrictOption.None<INodeCreateResponse>();
            }

            var response = new NodeCreateResponse(converted);

            return StrictOption.Some(response);
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            var remainder = InjectQueryInResourceUrlHelper(proposedResourceUrl, _uri, status);

            return remainder;
        }
    }
}
