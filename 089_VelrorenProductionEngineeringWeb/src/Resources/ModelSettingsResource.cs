using System;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The model settings resource.
    /// </summary>
    internal class ModelSettingsResource : ResourceBase<IModelSettingsResponse>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModelSettingsResource"/> class.
        /// </summary>
        /// <param name="networkFacade">
        /// The network facade.
        /// </param>
        public ModelSettingsResource(INetworkFacade networkFacade)
            : base(networkFacade)
        {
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
        protected override IStrictOption<IModelSettingsResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // The raw facade is passed through unchecked, including null, and
            // ModelSettingsResponse does the reading.
            return StrictOption.Some(new ModelSettingsResponse(responseContent));
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.ModelSettingsPersistentIdentifierId; }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            // This resource shares its resource identifier with the patch resource but uses a
            // different operation identifier.
            get { return ServerProtocol.ModelSettingsOperationPersistentId; }
        }
    }
}
