using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    /// <summary>
    ///   Represents a persistently identifiable resource in the form of an id.
    /// </summary>
    internal class SimulateResource : ResourceBase<ISimulateResponse>
    {
        private Uri _operationUri;
        private global::System.Net.Http.HttpContent _requestBody;

        public SimulateResource(INetworkFacade networkFacade, Uri operationUri, global::System.Net.Http.HttpContent body)
            : base(networkFacade)
        {
            // Strips the "$Simulate" marker from the operation URI, e.g. "Studies/1$Simulate"
            // becomes "Studies/1", before it is folded into the resource URL.
            if (operationUri.ToString().Contains("$Simulate"))
            {
                operationUri = new Uri(operationUri.ToString().Replace("$Simulate", String.Empty), UriKind.Relative);
            }

            _operationUri = operationUri;
            _requestBody = body;
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.SimulateResourceSimulateDefaultOperationPersistentId; }
        }

        /// <summary>
        ///   Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.SimulatePersistentId; }
        }

        /// <summary>
        ///   Gets the request content.
        /// </summary>
        protected override global::System.Net.Http.HttpContent RequestContent
        {
            get
            {
                // The same HttpContent instance is returned on every read.
                return _requestBody;
            }
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            var url = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
            return url;
        }

        /// <summary>
        /// Constructor for the response type that is derived from the proposed meta data web api type.
        /// </summary>
        /// <returns>A strict option web api type.</returns>
        protected override IStrictOption<ISimulateResponse> ConstructResponse(
            IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // The response must carry Progress with an @id; its id becomes the relative URI used
            // later to poll and delete that simulation.
            var progressDictionary = responseContent.Get<Dictionary<string, object>>("Progress");
            var simulationIdString = progressDictionary["@id"];
            var response = new SimulateResponse()
            {
                SimulationId = new Uri(simulationIdString.ToString(), UriKind.Relative)
            };

            return StrictOption.Some(response);
        }
    }

    /// <summary>
    /// Class to hold finished results for a simulate call.
    /// </summary>
    internal class SimulateResponse : ISimulateResponse
    {
        public Uri SimulationId { get; set; }
    }
}
