using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    /// <summary>
    ///   Represents a persistently identifiable resource in the form of an id.
    /// </summary>
    internal class AccessSimulationResource : ResourceBase<IAccessSimulationResponse>
    {
        private readonly Uri simulationId;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessSimulationResource" /> class.
        /// </summary>
        public AccessSimulationResource([NotNull] Uri id, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            simulationId = id;
        }

        /// <summary>
        ///   Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.AccessSimulationPersistentId; }
        }

        /// <summary>
        ///   Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.AccessSimulationResourceDefaultOperationPersistentId; }
        }

        /// <summary>
        /// The simulation id passed at construction is folded into the resource URL, so every
        /// access targets that one simulation.
        /// </summary>
        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            return InjectQueryInResourceUrlHelper(proposedResourceUrl, simulationId, status);
        }

        /// <summary>
        ///   Constructor for the response type that is derived from the proposed meta data web api type.
        /// </summary>
        protected override IStrictOption<IAccessSimulationResponse> ConstructResponse(
            IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // Defaults to the empty list so a response without SimulationMessages still yields a
            // usable, non-null message list.
            ISimulationMessageInfoList simulationMessages = SimulationMessageInfoList.Empty;

            var responsetype = responseContent
                .Get<string>("@type");

            if (responseContent.TokenExists("SimulationMessages"))
            {   
                var simulationMessageArray = responseContent.Get("SimulationMessages");
                var simulationMessageInfoBuilder = new SimulationMessageInfoBuilder();
                simulationMessages = simulationMessageInfoBuilder.BuildSimulationMessages(simulationMessageArray, status);
            }

            // Finished is true only when the response type is exactly the SimulationResults type
            // string; any other type, including a missing one, counts as still running.
            var response = new AccessSimulationResponse()
                           {
                               Finished = responsetype == "metadata#SimulationResults_2017.1",
                               SimulationMessages = simulationMessages
                           };

            // Always returns Some; an unfinished simulation is reported through Finished, not
            // through None.
            return StrictOption.Some(response);
        }
    }

    /// <summary>
    /// Class to hold finished results for a simulate call.
    /// </summary>
    internal class AccessSimulationResponse : IAccessSimulationResponse
    {
        public bool Finished { get; set; }

        public ISimulationMessageInfoList SimulationMessages { get; set; }
    }
}
