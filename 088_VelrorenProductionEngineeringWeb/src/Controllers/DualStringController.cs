using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Json;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Provide access to Dual String resources.
    /// </summary>
    public class DualStringController : PipesimController
    {
        private readonly IDualStringEncoder _encoder;
        private readonly IBasicResourceEncoder _resourceEncoder;
        private readonly IModelItemProvider _modelItemProvider;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public DualStringController(IDualStringEncoder encoder,
            IBasicResourceEncoder resourceEncoder,
            IDomainObjectMetadataProvider provider, 
            IModelItemProvider modelItemProvide,
            IContextController contextController,
            IControllerExtensions controllerExtensions)
        {
            _encoder = encoder;
            _resourceEncoder = resourceEncoder;
            _provider = provider;
            _modelItemProvider = modelItemProvide;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        /// <summary>
        /// Returns true only when the body has a "ResetAll" member holding a JSON boolean true. A
        /// null body, a missing member, or a value of any other type such as the string "true" all
        /// give false.
        /// </summary>
        /// <summary>
        /// The wells the body lists under the key (links {"@id": ..., "@type": ...}); None when the
        /// body has no such array. A link that names no item stops the request with 400.
        /// </summary>
        private IStrictOption<List<IdTypePair>> GetListOfIdTypes(string key, IStatus status)
        {
            var wells = JsonFacade.GetJson(Request.Content.ReadAsStringAsync(), status)?[key] as JArray;
            if (wells == null)
            {
                return StrictOption.None<List<IdTypePair>>();
            }

            var idTypePairs = new List<IdTypePair>();
            foreach (var well in wells)
            {
                var idTypePair = Utility.ExtractTypeAndIdFromLink(status, well as JObject);
                idTypePair.ThrowIfFailed();
                idTypePairs.Add(idTypePair.Value);
            }

            return StrictOption.Some(idTypePairs);
        }

        internal static bool GetResetAllFromBody(JObject jsonBody)
        {            
            bool resetAll = false;
            JToken jtoken = jsonBody?["ResetAll"];
            if (jtoken != null && jtoken.Type == JTokenType.Boolean)
            {
                resetAll = jtoken.ToObject<bool>();
            }
            return resetAll;
        }

        /// <summary>
        /// Controller method to provide encodable data containing a Dual String Resource for the specified string
        /// idType and Id combination.
        /// </summary>
        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try<HttpResponseMessage>(this, PostImpl);
        }
        /// <summary>
        /// Resetting comes first and returns at once. When ResetAll is true, any Pairs or UnPairs
        /// in the same body are ignored.
        /// </summary>
        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Checking header for content type");
            _controllerExtensions.CheckContentType(this, status, "application/json");

            // The read task is handed to the JSON facade without waiting on it here.
            var content = Request.Content.ReadAsStringAsync();
            var jsonBody = JsonFacade.GetJson(content, status);

            // determine the operation type and id
            var idTypePair = Helpers.Utility.ExtractOperationFromHttpRequest(status, Request);
            idTypePair.ThrowIfFailed();
            
            // get the operation object associated with the id and type
            var operationHandle = idTypePair.Value.GetOperation(_provider, status);
            operationHandle.ThrowIfFailed();
            
            bool resetAll = GetResetAllFromBody(jsonBody);
            if (resetAll)
            {
                var result = _encoder.ResetAll(Request.Content, operationHandle.Value, _modelItemProvider, _provider, status);
                result.ThrowIfFailed();
                var encodedResult = _controllerExtensions.EncodeMessage(this, result, status, _provider, _resourceEncoder, _contextController);
                return encodedResult;
            }

            // extract the pair wells filter options from JSON content                 
            status.SignalMessage("Extracting id and type from the request");
            idTypePair.ThrowIfFailed();
            var pairsOption = GetListOfIdTypes("Pairs", status);
            var unpairsOption = GetListOfIdTypes("UnPairs", status);

            // At least one list is required. When both are given, wells are paired first and then
            // unpaired, and only the unpair result is encoded in the response.
            if(unpairsOption.IsNone && pairsOption.IsNone)
            {
                status.SignalError("Either Pairs or UnPairs must be supplied ");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            IFallibleOption<DualStringResource> response=null;
            // pair or unpair the wells specified by the filter
            if (pairsOption.IsSome)
            {
                response = _encoder.PairWells(Request.Content, operationHandle.Value, pairsOption.Value, _modelItemProvider, _provider, status);
                response.ThrowIfFailed();
            }
            
            if (unpairsOption.IsSome)
            {
                response = _encoder.UnPairWells(Request.Content, operationHandle.Value, unpairsOption.Value, _modelItemProvider, _provider, status);
                response.ThrowIfFailed();
            }

            var encodedResponse = _controllerExtensions.EncodeMessage(this, response, status, _provider, _resourceEncoder, _contextController);
            return encodedResponse;
        }
    }
}
