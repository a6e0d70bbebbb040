/*
 * Fetches a GFA value for a URI and wraps it for callers. GFAResource hands its stored URI to the
 * base helper when the resource URL is built. Its ConstructResponse override copies "@id", "@type"
 * and "GFA" from the reply into a GFAClient, which GFAResponse then holds as a non-null Some.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;

namespace Velroren.Production.Engineering.WebApiClient.Resources.GFA
{
    /// <summary>
    /// The properties have no initializers, so with the parameterless constructor each one is null,
    /// not None, until assigned.
    /// </summary>
    public class GFAClient: IGFA
    {
        public IStrictOption<string> Id { get; set; }
        public IStrictOption<string> Type { get; set; }
        public IStrictOption<string> GFA { get; set; }

        public GFAClient()
        {
        }

        public GFAClient(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");
            // Id and Type are always set, to Some("") when their key is absent, but GFA stays null
            // when its key is missing.
            Id = StrictOption.Some(json.TokenExists("@id") ? json.Get<String>("@id") : String.Empty);
            Type = StrictOption.Some(json.TokenExists("@type") ? json.Get<String>("@type") : String.Empty);
            
            if (json.TokenExists("GFA"))
            {
                this.GFA = StrictOption.Some(json.Get<String>("GFA"));
            }
        }
    }

    internal class GFAResource : ResourceBase<IGFAResponse>
    {
        private readonly Uri _gfaUri;
        public GFAResource(Uri gfaUri, INetworkFacade networkFacade) : base(networkFacade)
        {
            _gfaUri = gfaUri;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get
            {
                return ServerProtocol.GFAId;
            }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get
            {
                return ServerProtocol.GFAPersistentId;
            }
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            // The URI given at construction is passed to the shared helper together with the
            // proposed URL and the status.
            Uri uriWithOperation = InjectQueryInResourceUrlHelper(proposedResourceUrl, _gfaUri, status);

            return uriWithOperation;
        }

        protected override IStrictOption<IGFAResponse> ConstructResponse(
          IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // This client is built with the parameterless constructor, so any key missing below
            // leaves its property null rather than Some or None.
            GFAClient client = new GFAClient();
            if (responseContent.TokenExists("@id"))
                client.Id = StrictOption.Some<String>(responseContent.Get("@id").ToString());
            if (responseContent.TokenExists("@type"))
                client.Type = StrictOption.Some<String>(responseContent.Get("@type").ToString());
            if (responseContent.TokenExists("GFA"))
            {
                var GFA = responseContent.Get("GFA").ToString();
                // An empty GFA string is treated like a missing one and leaves GFA unset.
                if (!String.IsNullOrEmpty(GFA))
                {
                    client.GFA = StrictOption.Some(GFA);
                }
            }

            IGFAResponse GFAResponse = new GFAResponse(client);

            return StrictOption.Some(GFAResponse);
        }
    }

    public class GFAResponse : IGFAResponse
    {
        public IStrictOption<IGFA> GFA { get; set; }

        public GFAResponse(IGFA gfa)
        {
            Preconditions.ArgumentNotNull(gfa, "GFA");
            this.GFA = StrictOption.Some(gfa);
        }
    }
}
