using System;
using System.Net.Http;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using Velroren.Production.Common;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// The multi well head import resource.
    /// </summary>
    internal class MultiWellHeadImportResource : ResourceBase<IImportedWellsResponse>
    {
        private readonly IMultiWellsImportRequest _request;
        private IPipesimWebService _service;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiWellHeadImportResource"/> class.
        /// </summary>
        /// <param name="networkFacade">
        /// The network facade.
        /// </param>
        /// <param name="request">
        /// The request.
        /// </param>
        public MultiWellHeadImportResource(INetworkFacade networkFacade, IMultiWellsImportRequest request, IPipesimWebService service)
            : base(networkFacade)
        {
            _request = request;
            _service = service;
        }

        /// <summary>
        /// Gets the resource persistent identifier.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.MultiWellImportPersistentId; }
        }

        /// <summary>
        /// Gets the operation persistent identifier.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.MultiWellImportResourceOperationPersistentId; }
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
        protected override IStrictOption<IImportedWellsResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // Deserialisation and Populate run inside the try, so a bad reply is reported through
            // the status rather than thrown.
            if (responseContent != null)
            {                
                var str = responseContent.ToString();
                
                try
                {
                    var multiWellImport = JsonConvert.DeserializeObject<ImportedWellsResponse>(str);                   
                    // Populate needs the service to resolve links in the imported wells, so the
                    // service must be set before a reply arrives.
                    multiWellImport.Populate(_service);
                    return StrictOption.Some(multiWellImport);
                }
                catch(Exception ex)
                {
                    status.SignalException(ex);
                }                
            }

            // This is also reached after a caught exception, so the status then records both the
            // exception and this null-reply error.
            status.SignalError("The facaded response is null. Further processing impossible");
            return StrictOption.None<IImportedWellsResponse>();
        }

        /// <summary>
        /// Gets the request content.
        /// </summary>
        protected override global::System.Net.Http.HttpContent RequestContent
        {
            get
            {
                return _request.RequestContent;
            }
        }
    }
}
