/*
 * Targets the shutdown resource and operation and reports the call as a plain bool result.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
	internal class ShutdownResource : ResourceBase<bool>
	{
		public ShutdownResource(INetworkFacade networkFacade) : base(networkFacade)
		{
		}

		protected override Uri ResourcePersistentIdentifier => ServerProtocol.ShutdownResourcePersistentId;

		protected override Uri OperationPersistentIdentifier => ServerProtocol.ShutdownResourceOperationPersistentId;


		/// <summary>
		/// Ignores content, status and metadata and returns Some(true) even for a null or empty
		/// reply, so the result carries nothing from the server's body.
		/// </summary>
		protected override IStrictOption<bool> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
		{
			return StrictOption.Some(true);
		}
	}
}
