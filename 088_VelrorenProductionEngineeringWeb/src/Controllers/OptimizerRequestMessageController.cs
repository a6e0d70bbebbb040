/*
 * Builds and returns an optimizer request message for an operation named by the request. PostImpl
 * extracts the operation from the request, then reads and parses the body into an
 * OptimizerRequestMessageRequestBody. The request-message service encodes a message for that
 * operation and body, and the result goes through the basic resource encoder and JSON-LD encoding
 * to give a 200 response. Each stage's fallible result is checked before the next stage runs.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Metadata;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class OptimizerRequestMessageController : PipesimController
    {
        /// <summary>
        /// The service that builds the optimizer request message from the operation and the parsed
        /// body.
        /// </summary>
        private readonly IRequestMessageResponse _modelApiFacade;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public OptimizerRequestMessageController(IRequestMessageResponse modelApiFacade, IDomainObjectGetter<global::Velroren.Production.Engineering.Model.StandardDomain.Model> modelGetter, IBasicResourceEncoder basicEncoder, IDomainObjectMetadataProvider provider, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _modelApiFacade = modelApiFacade;
            _provider = provider;
            _encoder = basicEncoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var fOperation = Utility.ExtractOperationFromHttpRequest(status, Request);
            fOperation.ThrowIfFailed();

            status.SignalMessage("Get optimizer request message");
            // The body is read by blocking on Result. If ExtractDataFromString returns null, the
            // request ends with 400 and a generic body-error entry.
            string body = Request.Content.ReadAsStringAsync().Result;
            OptimizerRequestMessageRequestBody requestBody = OptimizerRequestMessageRequestBody.ExtractDataFromString(body, status);

            if (requestBody == null)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    "Request body error",
                    "Request body error" );
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Each encoding step gets its own UrlHelperImpl wrapping the controller's Url, so both
            // steps build links from the same routing context.
            var messageEncodingResult = _modelApiFacade.Encode(new UrlHelperImpl(Url), status, fOperation.Value, _provider, requestBody);
            messageEncodingResult.ThrowIfFailed();

            status.SignalMessage("Encode optimizer request message");
            var model = _encoder.Encode(_contextController, messageEncodingResult.Value, new UrlHelperImpl(Url), _provider, status, _controllerExtensions, null);
            model.ThrowIfFailed();

            // The encoded model is written as JSON-LD with 200 OK.
            var message = _controllerExtensions.JsonLdEncode(this, model.Value, HttpStatusCode.OK);
            return message;
        }
    }
}
