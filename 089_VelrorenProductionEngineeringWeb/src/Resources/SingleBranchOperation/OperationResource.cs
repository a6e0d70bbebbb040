using System;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using Velroren.Production.Engineering.WebApiCommon.Requests;

namespace Velroren.Production.Engineering.WebApiClient.Resources.SingleBranchOperation
{
    /// <summary>
    /// Represents a persistently identifiable resource in the form of an id.
    /// </summary>
    internal class OperationResource : ResourceBase<IWebApiNode>
    {
        /// <summary>
        /// The operation arguments to use in the invocation of this operation on the service.
        /// </summary>
        private readonly IOperationRequest _request;

        /// <summary>
        /// A reference to the pipesim web service.
        /// </summary>
        private readonly IPipesimWebService _service;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationResource"/> class.
        /// </summary>
        public OperationResource(IPipesimWebService service, IOperationRequest request, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            _service = service;
            _request = request;
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.OperationPersistentId; }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.OperationOperationPersistentId; }
        }

        /// <summary>
        /// Constructor for the response type that is derived from the proposed meta data web api type.
        /// </summary>
        protected override IStrictOption<IWebApiNode> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            IWebApiNode response;

            // A failure in building the node is reported through the status and returned as None
            // instead of propagating, so the caller must check the option.
            try
            {
                response = new WebApiNode(_service, responseContent, status);
            }
            catch (Exception e)
            {
                status.SignalError(e.Message);
                return StrictOption.None<IWebApiNode>();
            }

            return StrictOption.Some(response);
        }

        protected override global::System.Net.Http.HttpContent RequestContent
        {
            get
            {
                // Enum-valued arguments are sent as their names via ToString, so renaming an enum
                // member changes the wire format.
                var request = new JsonOperationFactoryRequest()
                {
                    OperationType = _request.OperationType.ToString(),
                    NodalPointPosition = _request.NodalPointPosition.ToString(),
                    Name = _request.Name,
                    CollisionPolicy = _request.CollisionPolicy.ToString()
                };

                // Study and InvolvedNode are optional; when null they are left unset on the
                // request object rather than sent as empty id and type pairs.
                if (_request.Study != null)
                {
                    request.Study = new JsonIdAndType()
                    {
                        Id = _request.Study.Id.ToString(),
                        Type = _request.Study.Type.ToString()
                    };
                }

                if (_request.InvolvedNode != null)
                {
                    request.InvolvedNode = new JsonIdAndType()
                    {
                        Id = _request.InvolvedNode.Id.ToString(),
                        Type = _request.InvolvedNode.Type.ToString()
                    };
                }

                // The body is built afresh on every read of this property from the request
                // captured at construction.
                var json = JsonConvert.SerializeObject(request);
                // StringContent is created without an explicit media type or encoding here.
                var stringContent = new global::System.Net.Http.StringContent(json);

                return stringContent;
            }
        }
    }
}
