/*
 * Posts a client validation request and turns the server's JSON reply into a
 * ClientValidationResponse. The request body comes from the IClientValidationRequest given to the
 * constructor. ConstructResponse checks the reply first: null content is reported as an error, and
 * a reply with no "Issues" token gives an empty response. Otherwise each element of "Issues" is
 * handed to CreateIssue. CreateIssue reads three strings and builds two links through CreateLink,
 * which resolves the "@type" through the service's metadata type store. Any exception thrown along
 * the way is passed to the status and yields None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Validation
{
    /// <summary>
    /// The service is needed after construction because CreateLink uses its metadata and passes it
    /// into every link it builds.
    /// </summary>
    internal class ClientValidationResource : ResourceBase<IValidationResponse>
    {
        /// <summary>
        /// The validation request
        /// </summary>
        private readonly IClientValidationRequest _validationRequest;

        /// <summary>
        /// The webservice
        /// </summary>
        private readonly IPipesimWebService _service;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="service"></param>
        /// <param name="request"></param>
        /// <param name="networkFacade"></param>
        public ClientValidationResource(IPipesimWebService service, IClientValidationRequest request, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            // Neither argument is checked for null here. A null request only fails when
            // RequestContent is read, and a null service only fails when CreateLink runs.
            _validationRequest = request;
            _service = service;
        }

        /// <summary>
        /// Gets the the resource identifier used by WebAPI for 'ClientValidationResource'
        /// </summary>
        /// <value>
        /// The resource identifier.
        /// </value>
        protected override Uri ResourcePersistentIdentifier => ServerProtocol.ValidatePersistentId;

        /// <summary>
        /// Gets the operation identifier used by WebAPI
        /// </summary>
        protected override Uri OperationPersistentIdentifier => ServerProtocol.ValidateResourceOperationPersistentId;

        /// <summary>
        /// The result is None only when content is null, when "Issues" is present but null, or when
        /// something throws. In every other case it is Some, even when there are no issues.
        /// </summary>
        protected override IStrictOption<IValidationResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            ClientValidationResponse validationResponse;
            try
            {
                if (responseContent == null)
                {
                    status.SignalError("The response is null. Further processing impossible");
                    return StrictOption.None<IValidationResponse>();
                }

                validationResponse = new ClientValidationResponse();

                // A missing "Issues" key counts as success with no issues, which is different from
                // a key that is present but null.
                if (!responseContent.TokenExists("Issues"))
                {
                    // The API is allowed to return no issues; an empty response is returned then.
                    return StrictOption.Some(validationResponse);
                }

                var membersOfIssues = responseContent.Get("Issues");
                // This path covers a token that exists yet maps to null, and it is treated as an
                // error.
                if (membersOfIssues == null)
                {
                    status.SignalError("The server response does not contain a 'members' property");
                    return StrictOption.None<IValidationResponse>();
                }

                // Issues are gathered in a local list first. If CreateIssue throws partway
                // through, the catch block returns None and the partly built response is
                // discarded.
                var listOfIssues = new List<IClientValidationIssue>();
                foreach (var membership in membersOfIssues.Enumerate())
                {
                    listOfIssues.Add(CreateIssue(membership));
                }
                validationResponse.AddRange(listOfIssues);

                return StrictOption.Some(validationResponse);
            }
            catch (Exception e)
            {
                // This catch is reached, for example, when an issue lacks "@type" or "@id",
                // because Uri throws ArgumentNullException on a null string.
                status.SignalException(e);
                return StrictOption.None<IValidationResponse>();
            }
        }

        /// <summary>
        /// Creates an issue from its json description
        /// </summary>
        /// <param name="jsonMapFacade">The json map facade.</param>
        /// <returns></returns>
        private IClientValidationIssue CreateIssue(IJsonMapFacade jsonMapFacade)
        {
            string path;
            string message;
            string property;
            IJsonMapFacade jsonLNK;
            IJsonMapFacade jsonLink2;
            WebApiLink context;
            WebApiLink propertyOwner;

            path = jsonMapFacade.Get<string>("Path");
            message = jsonMapFacade.Get<string>("Message");
            property = jsonMapFacade.Get<string>("Property");

            // "RootItem" becomes the issue's Context, and "PropertyOwner" becomes its
            // PropertyOwner.
            jsonLNK = jsonMapFacade.Get("RootItem");
            jsonLink2 = jsonMapFacade.Get("PropertyOwner");
            context = CreateLink(jsonLNK);
            propertyOwner = CreateLink(jsonLink2);
            // The constructor takes context before propertyOwner, so swapping these two arguments
            // would silently mix up the links.
            return new ClientValidationIssue(path, message, property, context, propertyOwner);
        }

        /// <summary>
        /// Creates the WebApiLink
        /// </summary>
        /// <param name="jsonMapFacade">The json map facade.</param>
        /// <returns></returns>
        private WebApiLink CreateLink(IJsonMapFacade jsonMapFacade)
        {
            // Both "@type" and "@id" are read as relative URIs, so an absolute or malformed string
            // throws a UriFormatException, which ConstructResponse catches.
            Uri typeUri = new Uri(jsonMapFacade.Get<string>("@type"), UriKind.Relative);
            // The link's type comes from the service's metadata type store, so that metadata must
            // be loaded before any issue can be parsed.
            IWebApiType webApiType = _service.Metadata.TypeStore.GetWebApiType(typeUri);
            WebApiLink webApiLink = new WebApiLink(_service, new Uri(jsonMapFacade.Get<string>("@id"), UriKind.Relative), webApiType);
            return webApiLink;
        }

        /// <summary>
        /// The base class sends this content, taken from the validation request, as the request
        /// body.
        /// </summary>
        protected override HttpContent RequestContent => _validationRequest.RequestContent;
    }
}
