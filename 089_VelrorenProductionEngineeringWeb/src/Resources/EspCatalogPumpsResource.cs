using System;
using System.Linq;

using JetBrains.Annotations;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The esp catalog pumps resource.
    /// </summary>
    internal class EspCatalogPumpsResource : ResourceBase<IEspCatalogPumpsResponse>
    {
        private readonly IPipesimWebService service;

        /// <summary>
        /// Initializes a new instance of the <see cref="EspCatalogPumpsResource"/> class.
        /// </summary>
        /// <param name="service">
        /// The service.
        /// </param>
        /// <param name="networkFacade">
        /// The network facade.
        /// </param>
        public EspCatalogPumpsResource([NotNull] IPipesimWebService service, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            this.service = service;
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.EspPumpsPersistentId; }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.EspPumpsOperationPersistentId; }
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
        protected override IStrictOption<IEspCatalogPumpsResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // Unlike the other resources, a null reply fails the precondition instead of being
            // reported through the status.
            Preconditions.ArgumentNotNull(responseContent, "responseContent");
            Preconditions.ArgumentNotNull(metadata, "metadata");
            // "EspPumps" is read unconditionally, so a reply without that token cannot be
            // processed.
            var pumpPerformances = responseContent.Get("EspPumps");
            // The Select is lazy, so each pump response is built when the result is enumerated,
            // not here.
            var pumpsPerf =
                pumpPerformances.Enumerate()
                    .Select(espCatalogPumpResponse => new EspCatalogPumpResponse(espCatalogPumpResponse, service));
            var espCatalogPumpsResponse = new EspCatalogPumpsResponse(pumpsPerf);
            return StrictOption.Some(espCatalogPumpsResponse);
        }
    }
}
