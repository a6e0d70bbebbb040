/*
 * Wraps the root endpoint's JSON reply in a RootResponse. The base class gets the root resource
 * and operation identifiers from ServerProtocol, and ConstructResponse turns the returned map into
 * a typed result.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    internal class RootResource : ResourceBase<IRootResponse>
    {
        public RootResource(INetworkFacade networkFacade) : base(networkFacade)
        {
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.RootPersistentId;

        protected override Uri OperationPersistentIdentifier => ServerProtocol.RootOperationPersistentId;

        /// <summary>
        /// A null map returns None without signalling anything on status, unlike the sensitivity
        /// and wellhead resources. Any non-null map, even an empty one, becomes Some.
        /// </summary>
        protected override IStrictOption<IRootResponse> ConstructResponse(IJsonMapFacade responseContent,
            IStatus status, IWebApiInternalMetadata metadata)
        {
            if (responseContent != null)
            {
                return StrictOption.Some(new RootResponse(responseContent) as IRootResponse);
            }
            return StrictOption.None<IRootResponse>();
        }
    }
}
