/*
 * Sends a publish request for one calibration test to the well calibration endpoint and reports
 * whether the server accepted it. The test name and normalization flag given at construction go
 * into the JSON body built by RequestContent. ConstructResponse reads the Success flag from the
 * reply.
 */
using System;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Net.Http;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.WellCalibration
{
    internal class WellCalibrationPublishResource : ResourceBase<bool>
    {
        private readonly DataModels.Public.IPipesimWebService _service;
        private readonly Uri _operationUri;
        private readonly string _testName;
        private readonly bool _isNormalized;

        public WellCalibrationPublishResource(
            INetworkFacade networkFacade,
            DataModels.Public.IPipesimWebService service,
            Uri operationUri,
            string testName,
            bool isNormalized) : base(networkFacade)
        {
            _service = service;
            _operationUri = operationUri;
            _testName = testName;
            _isNormalized = isNormalized;
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellCalibrationId;
        protected override Uri OperationPersistentIdentifier => ServerProtocol.WellCalibrationPostOperationId;

        /// <summary>
        /// Only an explicit Success token can yield false: {"Success":false} gives Some(false),
        /// while a null map or a reply without Success gives Some(true).
        /// </summary>
        protected override IStrictOption<bool> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            if (responseContent != null && responseContent.TokenExists("Success"))
            {
                var success = responseContent.Get<bool>("Success");
                return StrictOption.Some(success);
            }
            
            return StrictOption.Some(true);
        }

        protected override HttpContent RequestContent
        {
            get
            {
                // For test name T1 with isNormalized false, this serializes to
                // {"Operation":"<operation
                // uri>","PublishCalibration":true,"TestName":"T1","IsNormalized":false}. A null
                // test name is written as JSON null.
                var body = new global::System.Collections.Generic.Dictionary<string, object>
                {
                    {"Operation", _operationUri.ToString()},
                    {"PublishCalibration", true},
                    {"TestName", _testName},
                    {"IsNormalized", _isNormalized}
                };
                // A fresh StringContent is built on every read of the property, so no content
                // object is shared between requests.
                var jsonb = JsonConvert.SerializeObject(body);
                var c = new StringContent(jsonb);
                return c;
            }
        }
    }
}
