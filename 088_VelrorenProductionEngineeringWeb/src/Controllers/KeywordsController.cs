/*
 * Serves the keywords of a network operation through GET and POST. Both read the operation id from
 * the request, fetch the keywords through the model API facade, encode them with the basic encoder
 * and return JSON-LD with 200 OK. POST differs only in that it reads an optional
 * RecalculateFlowpath flag from a JSON body and passes it to the facade. GET uses the facade
 * overload that takes no flag.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Json;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class KeywordsController : PipesimController
    {
        private readonly IModelApiFacade _modelApiFacade;
        private readonly IDomainObjectGetter<Model.StandardDomain.Model> _modelGetter;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public KeywordsController(
            IModelApiFacade modelApiFacade,
            IDomainObjectGetter<Model.StandardDomain.Model> modelGetter,
            IBasicResourceEncoder basicEncoder,
            IDomainObjectMetadataProvider provider,
            IContextController contextController,
            IControllerExtensions controllerExtensions)
        {
            _modelApiFacade = modelApiFacade;
            _modelGetter = modelGetter;
            _provider = provider;
            _encoder = basicEncoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [RequireLicense]
        [HttpGet]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }
        
        [RequireLicense]
        [HttpPost]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var operationId = Utility.ExtractOperationFromHttpRequest(status, Request);
            // The operation id is required, and a failed extraction ends the request before any
            // keywords are fetched.
            operationId.ThrowIfFailed();

            status.SignalMessage("Get network operation keywords");

            // The unresolved body-read task is passed to JsonFacade.GetJson, which produces the
            // JObject that the flag is read from.
            var task = Request.Content.ReadAsStringAsync();
            JObject jobj = JsonFacade.GetJson(task, status);
            var recalculateFromRequestBody = GetRecalculateFromRequestBody(jobj);

            // This is the same call as in GetImpl except for the trailing recalculate argument.
            var networkKeywords = _modelApiFacade.GetNetworkOperationKeywords(_modelGetter,
                new UrlHelperImpl(Url),
                status, operationId.Value, _provider, recalculateFromRequestBody);

            networkKeywords.ThrowIfFailed();

            status.SignalMessage("Encode keywords");

            // A new UrlHelperImpl wraps the controller's Url for the encoder, separate from the
            // one given to the facade.
            var encodedKeywordsResult = _encoder.Encode(_contextController,
                    networkKeywords.Value,
                    new UrlHelperImpl(Url),
                    _provider, status,
                    _controllerExtensions);

            // Encode returns a fallible result, so it is checked before its Value reaches
            // JsonLdEncode.
            encodedKeywordsResult.ThrowIfFailed();

            var response = _controllerExtensions.JsonLdEncode(this, encodedKeywordsResult.Value, HttpStatusCode.OK);
            return response;
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var operationId = Utility.ExtractOperationFromHttpRequest(status, Request);
            operationId.ThrowIfFailed();

            status.SignalMessage("Get network operation keywords");
            // No recalculation flag is passed on GET, so whatever the facade overload does without
            // it applies.
            var networkKeywords = _modelApiFacade.GetNetworkOperationKeywords(_modelGetter,
                new UrlHelperImpl(Url),
                status, operationId.Value, _provider);
            networkKeywords.ThrowIfFailed();
            
            status.SignalMessage("Encode keywords");
            var encodedKeywordsResult = _encoder.Encode(_contextController,
                networkKeywords.Value,
                new UrlHelperImpl(Url),
                _provider, status, _controllerExtensions);

            encodedKeywordsResult.ThrowIfFailed();

            var response = _controllerExtensions.JsonLdEncode(this, encodedKeywordsResult.Value, HttpStatusCode.OK);
            return response;
        }

        /// <summary>
        /// Defaults to false and returns true only for a JSON boolean true under the exact key
        /// RecalculateFlowpath; the JObject indexer is case-sensitive. For example, a null body
        /// gives false, {"RecalculateFlowpath": true} gives true, and {"RecalculateFlowpath":
        /// "true"} gives false because that token is a string. A missing key also gives false.
        /// </summary>
        internal static bool GetRecalculateFromRequestBody(JObject jsonBody)
        {
            var recalculateValue = false;

            // The null-conditional operator makes a null body behave like a body without the key.
            var token = jsonBody?["RecalculateFlowpath"];
            if (token != null && token.Type == JTokenType.Boolean)
            {
                recalculateValue =  token.ToObject<bool>();
            }

            return recalculateValue;
        }
    }
}
