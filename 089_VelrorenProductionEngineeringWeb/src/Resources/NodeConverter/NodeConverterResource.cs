/*
 * Posts a node-conversion request and turns the JSON reply into the resulting node. It matches
 * LoadFromCatalogResource except for the NodeConvert resource and operation identifiers. The base
 * class runs the request, the query comes from the URI given at construction, and the reply
 * becomes a WebApiNode wrapped in NodeCreateResponse.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using JetBrains.Annotations;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Resources.NodeConverter
{
    internal class NodeConverterResource : ResourceBase<INodeCreateResponse>
    {
        [NotNull] private readonly IPipesimWebService _service;
        [NotNull] private readonly Uri _uri;

        public NodeConverterResource([NotNull]INetworkFacade networkFacade, [NotNull] IPipesimWebService service, [NotNull]Uri uri):base(networkFacade)
        {
            _service = service;
            _uri = uri;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.NodeConvertId; }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.NodeConvertPostOperationId; }
        }

        protected override IStrictOption<INodeCreateResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            IWebApiNode converted;
            try
            {
                // Any exception while building the node yields None without writing to status, so
                // the cause is not passed on to the caller.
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
            // The query parameters come from the _uri given at construction rather than from a
            // node identity as in NodeResourceBase.
            var remainder = InjectQueryInResourceUrlHelper(proposedResourceUrl, _uri, status);

            return remainder;
        }
    }
}
