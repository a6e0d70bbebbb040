using System;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiCommon.Responses;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The ipr points client resource.
    /// </summary>
    internal class IprPointsClientResource : ResourceBase<IIprPointsClientResponse>
    {
        private readonly Uri _perforationUri;
        private readonly IPipesimWebService _service;

        /// <summary>
        /// Initializes a new instance of the <see cref="IprPointsClientResource"/> class.
        /// </summary>
        /// <param name="service">
        /// The service.
        /// </param>
        /// <param name="networkFacade">
        /// The network facade.
        /// </param>
        /// <param name="perforationUri">
        /// The perforation uri.
        /// </param>
        public IprPointsClientResource(IPipesimWebService service, INetworkFacade networkFacade, Uri perforationUri)
            : base(networkFacade)
        {
            _perforationUri = perforationUri;
            _service = service;
        }

        /// <summary>
        /// Injects the query in resource url.
        /// </summary>
        /// <param name="proposedResourceUrl">
        /// The proposed resource url.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <returns>
        /// The <see cref="Uri"/>.
        /// </returns>
        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            // The perforation URI is injected into the query so the points returned belong to that
            // perforation.
            var queryInResourceUrl = InjectQueryInResourceUrlHelper(proposedResourceUrl, _perforationUri, status);
            return queryInResourceUrl;
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get
            {
                return ServerProtocol.IprPointsId;
            }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get
            {
                return ServerProtocol.IprPointsGetOperationId;
            }
        }

        /// <summary>
        /// The construct response.
        /// </summary>
        /// <param name="responseContent">
        /// The response content.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="metadata">
        /// The metadata.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        protected override IStrictOption<IIprPointsClientResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            if (responseContent == null)
            {
                status.SignalError("The facaded response is null. Further processing impossible");
                return StrictOption.None<IIprPointsClientResponse>();
            }

            // The facade is serialised back to text and parsed again into the typed IPR model. A
            // null result means the format did not match.
            var deserializedResponse = JsonIprPointsResponse.Deserialize(responseContent.ToString());
            if (deserializedResponse == null)
            {
                status.SignalError("The facaded response is of the wrong format. Further processing impossible");
                return StrictOption.None<IIprPointsClientResponse>();
            }

            var etpJsonOutflowResponse = new IprPointsClientResponse(deserializedResponse);

            return StrictOption.Some(etpJsonOutflowResponse);
        }
    }

    /// <summary>
    /// The ipr point.
    /// </summary>
    public class IprPoint : IIprPoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IprPoint"/> class.
        /// </summary>
        /// <param name="point">
        /// The point.
        /// </param>
        public IprPoint(JsonIprPoint point)
        {
            Pressure = point.Pressure;
            Rate = point.Rate;
            Index = point.Index;
        }

        /// <summary>
        /// Gets the pressure.
        /// </summary>
        public double Pressure { get; }

        /// <summary>
        /// Gets the rate.
        /// </summary>
        public double Rate { get; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        public int Index { get; }
    }

    /// <summary>
    /// The ipr points client response.
    /// </summary>
    public class IprPointsClientResponse : IIprPointsClientResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IprPointsClientResponse"/> class.
        /// </summary>
        /// <param name="response">
        /// The response.
        /// </param>
        public IprPointsClientResponse(JsonIprPointsResponse response)
        {
            // Messages is never null. It is empty unless the reply carries at least one message.
            Messages = new List<string>();

            if (response.Messages != null && response.Messages.Any())
            {
                Messages = new List<string>(response.Messages);
            }

            // A missing or empty list of values yields None rather than an empty Some. IsGasModel
            // then keeps its default of false, because it is copied only when points exist.
            if (response.Values == null || !response.Values.Any())
            {
                IprPoints = StrictOption.None<IEnumerable<IIprPoint>>();
            }
            else
            {
                var iprPoints = new List<IIprPoint>();
                foreach (var point in response.Values)
                {
                    iprPoints.Add(new IprPoint(point));
                }

                IprPoints = StrictOption.Some(iprPoints);
                IsGasModel = response.IsGasModel;
            }
        }

        /// <summary>
        /// Gets the messages
        /// </summary>
        public IEnumerable<string> Messages { get; }

        /// <summary>
        /// Gets or sets the IPR points.
        /// </summary>
        public IStrictOption<IEnumerable<IIprPoint>> IprPoints { get; set; }

        /// <summary>
        /// Gets a value indicating if it is a gas model
        /// </summary>
        public bool IsGasModel { get; }
    }
}
