/*
 * Exposes GET, PATCH, POST and DELETE endpoints for model items. Each public action hands its
 * internal Impl method, which takes an IStatus, to the controller extensions' Try. GET and DELETE
 * take an id/type pair from the request and resolve the item through the model item provider. POST
 * builds a new item from a JSON body whose "@type" names its kind, and it refuses two blocked
 * metanames. PATCH parses a JSON Patch document and passes it to the patch executor. GET and POST
 * results go through the resource encoder and then JSON-LD encoding, and Accept-Patch and Allow
 * headers are added. The only shared state is the injected collaborators, which are assigned once
 * in the constructor.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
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
using Velroren.Production.Engineering.WebApi.JsonPatch;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Json;

#endregion

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Every dependency arrives through the constructor and is held read-only, so the handlers keep
    /// nothing else between calls.
    /// </summary>
    public class NodeController : PipesimController
    {
        /// <summary>
        /// Turns the raw PATCH body into a patch object; only PatchImpl uses it.
        /// </summary>
        private readonly IPatchFactory _patchFactory;
        /// <summary>
        /// Applies a parsed patch to the item named by the request and records the outcome in a
        /// response bundle.
        /// </summary>
        private readonly IPatchExecutor _patchExecutor;
        /// <summary>
        /// Metadata provider that is passed into every model item provider, encoder and patch
        /// executor call.
        /// </summary>
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        /// <summary>
        /// Creates, resolves and deletes the model items that the handlers work on.
        /// </summary>
        private readonly IModelItemProvider _modelItemProvider;
        /// <summary>
        /// Wraps the handlers in Try and also does content-type checks, JSON-LD encoding and the
        /// error-to-exception checks.
        /// </summary>
        private readonly IControllerExtensions _controllerExtensions;

        public NodeController(IPatchFactory patchFactory,
                              IPatchExecutor patchExecutor,
                              IDomainObjectMetadataProvider provider,
                              IBasicResourceEncoder encoder,
                              IContextController contextController,
                              IModelItemProvider modelItemProvider,
                              IControllerExtensions controllerExtensions)
        {
            _patchFactory = patchFactory;
            _patchExecutor = patchExecutor;
            _provider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _modelItemProvider = modelItemProvider;
            _controllerExtensions = controllerExtensions;
        }

        /// <summary>
        /// GET returns the encoded item named by the URL; the work happens in GetImpl.
        /// </summary>
        [System.Web.Http.HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }


        [System.Web.Http.HttpPatch]
        [RequireLicense]
        public HttpResponseMessage Patch()
        {
            return _controllerExtensions.Try(this, PatchImpl);
        }

        [System.Web.Http.HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        [System.Web.Http.HttpDelete]
        [RequireLicense]
        public HttpResponseMessage Delete()
        {
            return _controllerExtensions.Try(this, DeleteImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            var requestHasQueryParameters = this.Request.GetQueryNameValuePairs();
            // A request with any query pair at all is answered with 404, not 400.
            if (requestHasQueryParameters != null && requestHasQueryParameters.Any())
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.QueryParametersNotAllowed,
                                      string.Empty);
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            status.SignalMessage("Extracting the request content");

            if (Request.Content == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.RequestContecntNull,
                                      StringResources.PostValidRequest);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            _controllerExtensions.CheckContentType(this, status, "application/json");

            var fromBodyTask = this.Request.Content.ReadAsStringAsync();
            status.SignalMessage("Extracting json from the content");

            // GetJson receives the read task rather than the finished string.
            var jsonFromBody = JsonFacade.GetJson(fromBodyTask, status);
            if (jsonFromBody == null) 
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.InvalidRequestContent,
                                      StringResources.BodyRequired);
                _controllerExtensions.ThrowIfStatusHasErrors(this, HttpStatusCode.BadRequest);
            }

            // The "as JValue" cast also yields null when "@type" is an object or array, so that
            // case gets the same 400 as a missing key.
            var resourceTypeToken = jsonFromBody["@type"] as JValue;

            if (resourceTypeToken == null)
            {
                // The body was already read for GetJson, so Result returns the same text, which is
                // attached to the error entry as the "Body" detail.
                var dictionary = new Dictionary<string, string> { { "Body", fromBodyTask.Result } };
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.FilterNotFound,
                                      string.Empty,
                                      dictionary);

                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }
            // For example, "@type": "" gives an empty string and "@type": null gives a null value;
            // both reach the 400 below.
            var resourceType = resourceTypeToken.Value<string>();

            if (string.IsNullOrEmpty(resourceType))
            {
                var dictionary = new Dictionary<string, string> { { "Body", fromBodyTask.Result } };
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.FilterNotFound,
                                      string.Empty,
                                      dictionary);

                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // A non-null result is the 403 response for a blocked metaname and is returned as it
            // is, so nothing is created.
            var responseMsg = FilterModelAndNetworkClass(resourceType, status);
            if (responseMsg != null)
            {
                return responseMsg;
            }

            // Every top-level property becomes one entry, including "@type" itself; the values
            // stay JTokens, so nested objects are not converted.
            var from=jsonFromBody.Properties().ToDictionary(prop => prop.Name, prop => (object)prop.Value);

            var fallibleSourceItem = _modelItemProvider.Create(resourceType, from, _provider, status);
            // Stops here if creation failed, before any encoding happens.
            fallibleSourceItem.ThrowIfFailed();

            status.SignalMessage("Encode the response");

            // UrlHelperImpl wraps the controller's Url so the encoder can build resource links.
            var response = _encoder.Encode(_contextController, fallibleSourceItem.Value, new UrlHelperImpl(Url), _provider, status, _controllerExtensions);
            response.ThrowIfFailed();

            var encodedResult = _controllerExtensions.JsonLdEncode(this, response.Value);


            encodedResult.Content.Headers.Add("Accept-Patch", "application/json");

            // The Allow list is added to the content headers.
            var methods = new List<string> { "GET", "PUT", "PATCH", "POST" };

            encodedResult.Content.Headers.Add("Allow", methods);

            // Location is set only when the encoded result carries an "@id". For example, "@id"
            // "nodes/5" becomes the relative URI nodes/5; the status code stays whatever
            // JsonLdEncode produced.
            object id;
            response.Value.TryGetValue("@id", out id);
            if (id != null)
            {
                encodedResult.Headers.Location = new Uri(id.ToString(), UriKind.Relative);
            }
            return encodedResult;
        }


        internal HttpResponseMessage GetImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            // If no id/type pair can be extracted, the request gets 404 without a status entry;
            // otherwise ResolveModelItem decides the outcome.
            var idTypePair = Helpers.Utility.ExtractIdentifierFromHttpRequest(status, this.Request);
            if (idTypePair.IsNone)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            status.SignalMessage("Creating the response");

            // Some leads to encoding; None falls through to the URLNotValid entry and a 404.
            var sourceItem = _modelItemProvider.ResolveModelItem(idTypePair.Value, _provider, status);
            if (sourceItem.IsSome)
            {
                status.SignalMessage("Encoding the response");

                var response = _encoder.Encode(_contextController, sourceItem.Value, new UrlHelperImpl(Url), _provider, status, _controllerExtensions);
                response.ThrowIfFailed();

                var encodedResult = _controllerExtensions.JsonLdEncode(this, response.Value);

                encodedResult.Content.Headers.Add("Accept-Patch", "application/json");

                var methods = new List<string> { "GET", "PUT", "PATCH", "POST" };

                encodedResult.Content.Headers.Add("Allow", methods);
                return encodedResult;
            }
            status.AddStatusEntry(StatusEntryKind.Error,
                                  DateTime.UtcNow,
                                  Guid.Empty,
                                  StringResources.URLNotValid,
                                  string.Empty);
            throw new HttpResponseException(HttpStatusCode.NotFound);
        }

        internal HttpResponseMessage PatchImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var idTypePair = Helpers.Utility.ExtractIdentifierFromHttpRequest(status, this.Request);
            if (idTypePair.IsNone)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            status.SignalMessage("Reading the request content");

            var readResult = this.Request.Content.ReadAsStringAsync();
            // Result blocks until the whole body has been read.
            var payload = readResult.Result;

            // The body is checked before the content type, so an empty body with a wrong type gets
            // 400, not 415.
            if (payload.Equals(string.Empty))
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.BadRequest,
                    StringResources.BodyRequired);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The bundle starts with Outcome false. The factory and executor fill it in, and its
            // StatusCode decides the final answer.
            IServerResponseBundle response = new ServerResponseBundle() { Outcome = false };

            if (this.Request.Content.Headers.ContentType == null)
            {
                status.AddStatusEntry(
                    StatusEntryKind.Error,
                    DateTime.UtcNow,
                    Guid.Empty,
                    StringResources.UnsupportedMedia,
                    StringResources.PostValidRequest);
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            // This is an exact string match on the full header value, so a value with parameters
            // such as "application/json-patch+json; charset=utf-8" gets 415.
            if (this.Request.Content.Headers.ContentType.ToString() != "application/json-patch+json")
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.UnsupportedMedia,
                                      StringResources.PostValidRequest);
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            status.SignalMessage("Executing patch");

            // The factory also receives the bundle; a null patch is reported as a missing path
            // with 400.
            var workingPatch = _patchFactory.PatchFactory(payload, status, response);
            if (workingPatch == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.BadRequest,
                                      StringResources.PathMissing);

                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            if (!workingPatch.Equals(null))
            {
                _patchExecutor.ResolvePatchEntryOperation(
                    idTypePair.Value,
                    workingPatch,
                    _provider,
                    response,
                    status,
                    _modelItemProvider);
                // A patch that touched a read-only property gets 403, and this check runs before
                // the general status-code check.
                if (response.SettingReadOnlyProperty)
                {
                    throw new HttpResponseException(HttpStatusCode.Forbidden);
                }
            }

            // If the bundle's status code does not cause a throw here, the patch succeeded and the
            // reply is 204 with no body.
            _controllerExtensions.ThrowIfErrorStatusCode(this, response.StatusCode);

            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        internal HttpResponseMessage DeleteImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var idTypePair = Helpers.Utility.ExtractIdentifierFromHttpRequest(status, this.Request);
            if (idTypePair.IsNone)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            status.SignalMessage("Retrieving the domain object");

            var sourceItem = _modelItemProvider.ResolveModelItem(idTypePair.Value, _provider, status);
            // The null check guards against the provider returning no option object at all, as
            // well as an empty one.
            if (sourceItem == null || sourceItem.IsNone)
            {
                status.AddStatusEntry(StatusEntryKind.Error,
                                      DateTime.UtcNow,
                                      Guid.Empty,
                                      StringResources.DomainObjectError,
                                      string.Empty);
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }

            status.SignalMessage("Deleting the domain object");

            // A failed delete is thrown before the 204 reply is built.
            var result = _modelItemProvider.Delete(sourceItem.Value, status, _provider);
            result.ThrowIfFailed();

            status.SignalMessage("Success");

            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Both names are lowercased here so the caller can compare case-insensitively; the list is
        /// rebuilt on every call.
        /// </summary>
        private List<String> IgnoreMetanameList()
        {
            return new List<String>
                { "metadata#Network_2017.1".ToLower(), "metadata#Model_2017.1".ToLower() };
        }

        /// <summary>
        /// The comparison lowercases both sides, so "Metadata#Model_2017.1" matches. On a match,
        /// the same message is sent to SignalError and used as the 403 body. Null means the type is
        /// allowed, and that includes a null or empty name.
        /// </summary>
        internal HttpResponseMessage FilterModelAndNetworkClass(string metaName,
                                                                IStatus status)
        {
            if (!string.IsNullOrEmpty(metaName) &&
                IgnoreMetanameList().Contains(metaName.ToLower()))
            {
                var resp = new HttpResponseMessage(HttpStatusCode.Forbidden)
                               {
                                   Content = new StringContent(string.Format("User not allowed to create Node for @type {0}", metaName))
                               };

                status.SignalError(string.Format("User not allowed to create Node for @type {0}", metaName));
                return resp;
            }

            return null;
        }
    }
}
