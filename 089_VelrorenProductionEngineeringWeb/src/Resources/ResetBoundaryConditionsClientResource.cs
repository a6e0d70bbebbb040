/*
 * Asks the server to reset boundary conditions and turns the JSON it returns into a list of typed
 * links. The query of the operation URI is copied onto the resource URL through the base helper.
 * ConstructResponse resolves each returned condition's type through the service's metadata type
 * store and wraps the condition in a WebApiLink bound to that service.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    using global::System;
    using global::System.Collections.Generic;
    using Common.Diagnostics;
    using Common.Radix;
    using DataModels.Public;
    using Json;
    using Node;
    using Server;
    using Server.Metadata;

    /// <summary>
    /// An implementation of the base class to be used for requests to reset boundary conditions.
    /// </summary>
    internal class ResetBoundaryConditionsClientResource : ResourceBase<IResetBoundaryConditionsClientResponse>
    {
        private readonly Uri _operationUri;
        private readonly IPipesimWebService _service;

        public ResetBoundaryConditionsClientResource(IPipesimWebService service, INetworkFacade networkFacade, Uri operationUri) : base(networkFacade)
        {
            _operationUri = operationUri;
            _service = service;
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            Uri modifiedUri = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
            return modifiedUri;
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.ResetBoundaryConditionsId;

        protected override Uri OperationPersistentIdentifier => ServerProtocol.ResetBoundaryConditionsPostOperationId;

        protected override IStrictOption<IResetBoundaryConditionsClientResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // A null map is an error and yields no response, unlike a map without Conditions,
            // which yields a response with an empty list.
            if (responseContent == null)
            {
                status.SignalError("The facaded response is null. Further processing impossible");
                return StrictOption.None<IResetBoundaryConditionsClientResponse>();
            }
            var clientResponse = new ResetBoundaryConditionsClientResponse
            {
                BoundaryConditions = new List<IWebApiLink>()

            };

            if (responseContent.TokenExists("Conditions"))
            {
                var conditionIds = responseContent.Get("Conditions");
                if (conditionIds != null)
                {
                    var conditionIdsEnum = conditionIds.Enumerate();
                    foreach (var conditionId in conditionIdsEnum)
                    {
                        // Entries lacking either @id or @type are skipped without a status
                        // message. Both values become relative URIs, and the type URI is looked up
                        // to build the link.
                        if (conditionId.TokenExists("@id") && conditionId.TokenExists("@type"))
                        {
                            var id = conditionId.Get("@id").ToString();
                            var type = conditionId.Get("@type").ToString();

                            var typeId = new Uri(type, UriKind.Relative);
                            var webApiType = _service.Metadata.TypeStore.GetWebApiType(typeId);
                            var newConditionId = new WebApiLink(_service, new Uri(id, UriKind.Relative), webApiType);
                            clientResponse.BoundaryConditions.Add(newConditionId);
                        }
                    }
                }
            }
            return StrictOption.Some<IResetBoundaryConditionsClientResponse>(clientResponse);
        }
    }

    /// <summary>
    /// Plain holder; the resource sets BoundaryConditions to a new list before filling it, so the
    /// responses it builds never carry null.
    /// </summary>
    public class ResetBoundaryConditionsClientResponse : IResetBoundaryConditionsClientResponse
    {
        private ICollection<IWebApiLink> _boundaryConditions;
        public ICollection<IWebApiLink> BoundaryConditions
        {
            get { return _boundaryConditions; }
            set { _boundaryConditions = value; }
        }
    }
}
