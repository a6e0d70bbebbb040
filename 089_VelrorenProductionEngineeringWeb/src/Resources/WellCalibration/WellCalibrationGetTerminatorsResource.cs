/*
 * Asks the well calibration endpoint for the terminators of an operation and returns them as name
 * and link pairs. RequestContent builds the JSON body from the operation URI, and
 * ConstructResponse reads the Terminators array into TerminatorEntry objects.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.WellCalibration
{
    /// <summary>
    /// Element type that the Terminators array is read into.
    /// </summary>
    internal class TerminatorEntry
    {
        public string Name { get; set; }
        public string Link { get; set; }
    }

    internal class WellCalibrationGetTerminatorsResource : ResourceBase<List<TerminatorEntry>>
    {
        private readonly DataModels.Public.IPipesimWebService _service;
        private readonly Uri _operationUri;

        public WellCalibrationGetTerminatorsResource(INetworkFacade networkFacade, DataModels.Public.IPipesimWebService service, Uri operationUri) : base(networkFacade)
        {
            _service = service;
            _operationUri = operationUri;
        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.WellCalibrationId;
        protected override Uri OperationPersistentIdentifier => ServerProtocol.WellCalibrationPostOperationId;

        /// <summary>
        /// Never returns None: a null map, a missing Terminators token or a null value all give
        /// Some with an empty list. Callers therefore cannot tell an empty result from a reply
        /// without terminators.
        /// </summary>
        protected override IStrictOption<List<TerminatorEntry>> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            if (responseContent != null && responseContent.TokenExists("Terminators"))
            {
                var list = responseContent.Get<List<TerminatorEntry>>("Terminators");
                return StrictOption.Some(list ?? new List<TerminatorEntry>());
            }
            
            return StrictOption.Some(new List<TerminatorEntry>());
        }

        protected override HttpContent RequestContent
        {
            get
            {
                // Serializes to {"Operation":"<operation uri>","GetTerminators":true}. Each read
                // of the property builds a new StringContent, which is sent as text/plain in UTF-8
                // because no media type is given.
                var body = new global::System.Collections.Generic.Dictionary<string, object>
                {
                    {"Operation", _operationUri.ToString()},
                    {"GetTerminators", true}
                };
                var jsonb = JsonConvert.SerializeObject(body);
                var c = new StringContent(jsonb);
                return c;
            }
        }
    }
}
