using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    /// <summary>
    ///   Represents a persistently identifiable resource in the form of an id.
    /// </summary>
    internal class SimulationDeleteResultsResource : ResourceBase<ISimulationDeleteResults>
    {
        /// <summary>
        /// Identifies the simulation whose stored results are deleted; it is folded into the
        /// resource URL.
        /// </summary>
        private readonly Uri simulationId;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationDeleteResultsResource" /> class.
        /// </summary>
        public SimulationDeleteResultsResource([NotNull] Uri id, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            simulationId = id;
        }

        /// <summary>
        ///   Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.SimulationResultsPersistentId; }
        }

        /// <summary>
        ///   Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.SimulationDeleteResultsResourceDefaultOperationPersistentId; }
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            return InjectQueryInResourceUrlHelper(proposedResourceUrl, simulationId, status);
        }

        /// <summary>
        ///   Constructor for the response type that is derived from the proposed meta data web api type.
        /// </summary>
        protected override IStrictOption<ISimulationDeleteResults> ConstructResponse(
            IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // Success is taken from the response as given; a missing Success token is not checked
            // here and the result is always wrapped in Some.
            var response = new SimulationDeleteResults
            {
                Success = responseContent.Get<bool>("Success")
            };

            return StrictOption.Some(response);
        }
    }
}
