/*
 * Asks the well calibration endpoint to reset the boundary conditions of one named test. It sends
 * the operation URI and test name in a JSON body and reads back a Success flag.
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
    internal class WellCalibrationResetBCResource : ResourceBase<bool>
    {
        private readonly DataModels.Public.IPipesimWebService _service;
        private readonly Uri _operationUri;
        private readonly string _testName;

        public WellCalibrationResetBCResource(
            INetworkFacade networkFacade,
            DataModels.Public.IPipesimWebService service,
            Uri operationUri,
            string testName) : base(networkFacade)
        {
            _service = service;
            _operationUri = operationUri;
            _testName = testName;
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellCalibrationId;
        protected override Uri OperationPersistentIdentifier => ServerProtocol.WellCalibrationPostOperationId;

        /// <summary>
        /// Defaults to success: a null map or one without a Success token returns Some(true), so
        /// only an explicit false from the server reports failure. None is never returned.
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
                // With test name T1 the body is {"Operation":"<operation
                // uri>","ResetBoundaryConditions":true,"TestName":"T1"}. Unlike the publish
                // request, it carries no normalization flag, and a null test name is written as
                // JSON null.
                var body = new global::System.Collections.Generic.Dictionary<string, object>
                {
                    {"Operation", _operationUri.ToString()},
                    {"ResetBoundaryConditions", true},
                    {"TestName", _testName}
                };
                // Serialized anew on every read, so each request gets its own StringContent
                // instance.
                var jsonb = JsonConvert.SerializeObject(body);
                var c = new StringContent(jsonb);
                return c;
            }
        }
    }
}
