/*
 * Runs the main well calibration request for an operation and wraps the reply in a
 * WellCalibrationResponse. The operation URI and the optional createTestData flag shape the JSON
 * body. The service is passed to the response constructor along with the reply map.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Resources.WellCalibration
{
    internal class WellCalibrationResource : ResourceBase<DataModels.Public.IWellCalibrationResponse>
    {
        private readonly DataModels.Public.IPipesimWebService _service;
        private readonly Uri _operationUri;
        private readonly bool _createTestData;

        /// <summary>
        /// createTestData defaults to false, in which case the body holds only the operation.
        /// </summary>
        public WellCalibrationResource(INetworkFacade networkFacade, DataModels.Public.IPipesimWebService service, Uri operationUri, bool createTestData = false) : base(networkFacade)
        {
            _service = service;
            _operationUri = operationUri;
            _createTestData = createTestData;
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellCalibrationId;
        protected override Uri OperationPersistentIdentifier => ServerProtocol.WellCalibrationPostOperationId;

        /// <summary>
        /// Any exception thrown while building the response is caught and turned into None without
        /// signalling on status, so the cause of the failure does not reach the caller.
        /// </summary>
        protected override IStrictOption<DataModels.Public.IWellCalibrationResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            try
            {
                var response = new DataModels.Public.WellCalibration.WellCalibrationResponse(responseContent, _service);
                return StrictOption.Some<DataModels.Public.IWellCalibrationResponse>(response);
            }
            catch (Exception)
            {
                return StrictOption.None<DataModels.Public.IWellCalibrationResponse>();
            }
        }

        protected override HttpContent RequestContent
        {
            get
            {
                var body = new global::System.Collections.Generic.Dictionary<string, object>
                {
                    {"Operation", _operationUri.ToString()}
                };
                // With the flag set, the body becomes {"Operation":"<operation
                // uri>","CreateWellTestData":true}. Without it, the key is left out rather than
                // sent as false.
                if (_createTestData)
                {
                    body.Add("CreateWellTestData", true);
                }
                var jsonb = JsonConvert.SerializeObject(body);
                var c = new StringContent(jsonb);
                return c;
            }
        }
    }
}
