/*
 * Exposes model settings over HTTP: GET returns the current settings encoded as a resource, and
 * PATCH applies an array of JSON-Patch-style operations to them. Both entry points run their Impl
 * methods through the controller extensions' Try wrapper, which supplies the status object the
 * Impl methods write diagnostics to. PatchImpl checks the body and content type before parsing. It
 * then passes each operation in turn to the model settings response object and stops at the first
 * one that fails.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// One element of the patch array; the JSON op, path and value properties bind to these by name
    /// when the array is converted.
    /// </summary>
    public class OnePatchModelSettings
    {
        public string Op { get; set; }
        public string Path { get; set; }
        public string Value { get; set; }
    }

    public class ModelSettingsController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IModelSettingsResponse _modelSettingsResponse;
        private readonly IContextController _contextController;

        public ModelSettingsController(IBasicResourceEncoder encoder, IDomainObjectMetadataProvider provider, IModelSettingsResponse modelSettingsResponse, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _encoder = encoder;
            _provider = provider;
            _modelSettingsResponse = modelSettingsResponse;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }

        [HttpPatch]
        [RequireLicense]
        public HttpResponseMessage Patch()
        {
            return _controllerExtensions.Try(this, PatchImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            var modelSettingsResult = _modelSettingsResponse.Get();
            // Throws when the settings could not be read, so encoding runs only on a successful
            // result.
            modelSettingsResult.ThrowIfFailed();

            HttpResponseMessage responseMessage = _controllerExtensions.EncodeMessage(this, modelSettingsResult, status, _provider, _encoder, _contextController);

            return responseMessage;
        }

        internal HttpResponseMessage PatchImpl(IStatus status)
        {
            status.SignalMessage("Reading the request content");

            // Blocks on the asynchronous read to get the whole body as one string.
            var body = Request.Content.ReadAsStringAsync().Result;
            // An empty body is rejected with 400 before the content type is checked.
            if (body.Equals(string.Empty))
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.BadRequest, StringResources.BodyRequired);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            IServerResponseBundle serverResponseBundle = new ServerResponseBundle() { Outcome = false };

            if (Request.Content.Headers.ContentType == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.UnsupportedMedia, StringResources.PostValidRequest);
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            // Compares the full header text, so a media type with parameters, such as
            // "application/json-patch+json; charset=utf-8", does not match and gets 415.
            if (Request.Content.Headers.ContentType.ToString() != "application/json-patch+json")
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.UnsupportedMedia, StringResources.PostValidRequest);
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }

            status.SignalMessage("Executing patch");
            var outcome = true;
            try
            {
                // The body must be a JSON array; a lone object or malformed JSON throws and is
                // handled below as a failed patch.
                var jObject = JArray.Parse(body);
                var patchList = jObject.ToObject<OnePatchModelSettings[]>();
                foreach (var onePatch in patchList)
                {
                    // outcome becomes false at the first failed operation and the loop stops
                    // there; this method does not undo operations handled before it.
                    outcome &= _modelSettingsResponse.HandleOnePatch(onePatch.Op, onePatch.Path, onePatch.Value, status);
                    if (!outcome) break;
                }
            }
            catch (Exception e)
            {
                // Any exception from parsing, conversion or a handler counts as failure, and its
                // message is recorded on the status as an error.
                outcome = false;
                status.SignalError($"Processing of message body failed: {e.Message}");
            }


            if (!outcome)
            {
                // Any failure, whether a rejected operation or an exception, ends in 400.
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Success returns 204 with no body.
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }
    }
}
