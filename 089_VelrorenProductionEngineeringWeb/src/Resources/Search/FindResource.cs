/*
 * Sends a filter query to the search resource and turns the reply into a list of entries, each
 * either a fully built node or a link to one. The request is encoded and serialized into the body;
 * after the base class sends it, ConstructResponse walks the 'members' array of the reply. The
 * request's prefetch flag chooses between nodes and links, and the service supplies the type store
 * and is passed into every node or link built.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Search
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Net.Http;
    using global::System.Reflection;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Json;
    using Velroren.Production.Engineering.WebApiClient.Resources.Node;
    using Velroren.Production.Engineering.WebApiClient.Server;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.System;

    internal class FindResource : ResourceBase<IFindResponse>
    {
        /// <summary>
        /// Supplies the metadata type store and is passed into every node and link built from the
        /// reply.
        /// </summary>
        private readonly IPipesimWebService _service;
        private readonly IFindRequest _request;

        public FindResource(IPipesimWebService service, IFindRequest request, INetworkFacade networkFacade) : base(networkFacade)
        {
            _service = service;
            _request = request;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get
            {
                return ServerProtocol.SearchResourcePersistentId;
            }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get
            {
                return ServerProtocol.SearchResourceFilterOperationPersistentId;
            }
        }

        protected override HttpContent RequestContent
        {
            get
            {
                // Each read of this property re-encodes the current request and creates a new
                // StringContent.
                var filter = FindRequest.Encode(_request);
                var serializedValue = JsonConvert.SerializeObject(filter);
                var content = new StringContent(serializedValue);

                return content;
            }
        }

        protected override IStrictOption<IFindResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // A missing facade or a missing 'members' property is reported on the status and
            // yields None rather than an empty response.
            if (responseContent == null)
            {
                status.SignalError("Internal error: no JSON facade");
                return StrictOption.None<IFindResponse>();
            }

            var jsonMembers = responseContent.Get("members");
            if (jsonMembers == null)
            {
                status.SignalError("The server response does not contain a 'members' property");
                return StrictOption.None<IFindResponse>();
            }

            var entries = new List<IFindResponseEntry>();

            var internalizePrefetches = _request.IsPrefetchRequested;

            foreach (var jsonMember in jsonMembers.Enumerate())
            {
                // Each member must carry an '@type' string; it is read as a relative URI and
                // resolved to a web API type before either branch runs.
                var typeIdentifier = new Uri(jsonMember.Get<string>("@type"), UriKind.Relative);
                IWebApiType type = _service.Metadata.TypeStore.GetWebApiType(typeIdentifier);

                if (internalizePrefetches)
                {
                    // A member that cannot be built into a node makes the whole result None,
                    // discarding entries already collected.
                    IWebApiNode node;
                    try
                    {
                        node = new WebApiNode(_service, jsonMember, status);
                    }
                    catch (Exception)
                    {
                        return StrictOption.None<IFindResponse>();
                    }

                    entries.Add(new FindResponseEntry(node));
                }
                else
                {
                    // Without prefetch only the member's '@id' is kept, as a relative link that
                    // carries the resolved type.
                    var link = new WebApiLink(_service, new Uri(jsonMember.Get<string>("@id"), UriKind.Relative), type);

                    entries.Add(new FindResponseEntry(link));
                }
            }

            return StrictOption.Some<IFindResponse>(new FindResponse(entries));
        }
    }
}
