using System;

using Newtonsoft.Json;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Net.Http;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The multi well head export resource.
    /// </summary>
    internal class MultiWellHeadExportResource : ResourceBase<IExportedWellsResponse>
    {
        private readonly IWellExportRequest _request;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiWellHeadExportResource"/> class.
        /// </summary>
        /// <param name="networkFacade">
        /// The network facade.
        /// </param>
        /// <param name="request">
        /// The request.
        /// </param>
        public MultiWellHeadExportResource(INetworkFacade networkFacade, IWellExportRequest request)
            : base(networkFacade)
        {
            _request = request;
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.MultiWellExportPersistentId; }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.MultiWellExportResourceOperationPersistentId; }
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
        protected override IStrictOption<IExportedWellsResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            if (responseContent != null)
            {
                // The facade text is deserialised directly into the concrete response type. Any
                // exception from malformed JSON escapes this method.
                var str = responseContent.ToString();
                var multiWellExport = JsonConvert.DeserializeObject<ExportedWellsResponse>(str);
                return StrictOption.Some(multiWellExport);
            }

            // This is reached only when the reply is null.
            status.SignalError("The facaded response is null. Further processing impossible");
            return StrictOption.None<IExportedWellsResponse>();
        }

        /// <summary>
        /// Gets the request content.
        /// </summary>
        protected override global::System.Net.Http.HttpContent RequestContent
        {
            get
            {
                // The caller's request object supplies the body as is, so its content type and
                // format are set there.
                return _request.RequestContent;
            }
        }
    }
}
