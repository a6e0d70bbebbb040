using System;
using System.Linq;
using System.Net.Http;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Variables
{
    /// <summary>
    /// Wrapper around resource 'VariablesResource'
    /// </summary>
    internal class VariablesResource : ResourceBase<IVariablesResponse>
    {
        /// <summary>
        /// The webservice
        /// </summary>
        private readonly IPipesimWebService service;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="service">The webservice.</param>
        /// <param name="networkFacade"></param>
        public VariablesResource([NotNull] IPipesimWebService service, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            this.service = service;
        }

        /// <summary>
        /// Gets the the resource identifier used by WebAPI for 'VariablesResource'
        /// </summary>
        /// <value>
        /// The resource identifier.
        /// </value>
        protected override Uri ResourcePersistentIdentifier => ServerProtocol.VariablePersistentId;

        /// <summary>
        /// Gets the operation identifier used by WebAPI for 'VariablesResource'
        /// </summary>
        /// <value>
        /// The operation identifier.
        /// </value>
        protected override Uri OperationPersistentIdentifier => ServerProtocol.VariablesOperationPersistentId;

        /// <summary>
        /// Builds the typed reply from the "Variables" array of the server JSON; the status
        /// argument is not used here, so a parse failure surfaces as an exception rather than as a
        /// signalled error.
        /// </summary>
        protected override IStrictOption<IVariablesResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            Preconditions.ArgumentNotNull(responseContent, nameof(responseContent));
            Preconditions.ArgumentNotNull(metadata, nameof(metadata));

            var variableJsonArray = responseContent.Get("Variables");
            // Select is lazy: no VariableInfo is created until VariablesResponse enumerates the
            // sequence in its constructor, which happens once, right below.
            var variables = variableJsonArray.Enumerate().Select(e => new VariableInfo(e, service));
            // Variables that share an id collapse to the first one seen, so the response can hold
            // fewer entries than the JSON array.
            var variablesResponse = new VariablesResponse(variables);
            return StrictOption.Some(variablesResponse);
        }
    }
}
