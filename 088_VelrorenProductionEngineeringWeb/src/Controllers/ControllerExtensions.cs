using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using JsonWriter = Velroren.Production.Common.Diagnostics.JsonStream.JsonWriter;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// What every controller does around its work: each request runs with a status of its own
    /// (kept in the request's properties); a failure becomes an error reply whose body is that
    /// status in the status media type the client reads; a resource becomes a JSON-LD reply with
    /// the link to the API documentation and the controller's caching headers.
    /// </summary>
    public class ControllerExtensions : IControllerExtensions
    {
        public const string JsonLdMediaType = "application/ld+json";
        public const string StatusMediaType = "application/vnd.velroren.merak.status+json";
        private const string StatusProperty = "Velroren.Production.Engineering.WebApi.Status";
        private const string ApiDocumentationRelation = "http://www.w3.org/ns/hydra/core#apiDocumentation";

        public HttpResponseMessage JsonLdEncode(PipesimController controller, object obj, HttpStatusCode code = HttpStatusCode.OK)
        {
            var response = controller.Request.CreateResponse(code);
            response.Content = new StringContent(JsonConvert.SerializeObject(obj), System.Text.Encoding.UTF8, JsonLdMediaType);
            response.Headers.Add("Link", "<" + LinkCreator.GetAbsoluteDocumentationLink(controller.Url).TrimEnd('#') + ">; rel=\"" + ApiDocumentationRelation + "\"");
            SetCachingHeaders(controller, controller.Request, response);
            return response;
        }

        /// <summary>
        /// The JSON-LD term of a resource: its class, whose values are links.
        /// </summary>
        public Dictionary<string, object> PrimaryResourceBoilerplate(string resourceName)
        {
            return new Dictionary<string, object> { { "@id", resourceName }, { "@type", "@id" } };
        }

        public HttpResponseMessage Try<T>(PipesimController controller, Func<IStatus, T> implementation) where T : HttpResponseMessage
        {
            using (var status = new Status.ApiScopedImplementation())
            {
                controller.Request.Properties[StatusProperty] = status;
                var cacheable = PipesimController.IsCachingEnabled && controller.ServerCacheableSeconds > 0 && controller.Request.Method == HttpMethod.Get;
                try
                {
                    if (IsNotModified(controller))
                    {
                        return controller.Request.CreateResponse(HttpStatusCode.NotModified);
                    }

                    if (cacheable)
                    {
                        lock (controller.SyncRoot)
                        {
                            var cached = controller.ReadCachedResponse();
                            if (cached == null || !cached.IsValid)
                            {
                                cached = new CachedPipesimResponse(Run(controller, implementation, status), controller.ServerCacheableSeconds);
                                controller.SetCachedResponse(cached);
                            }

                            var response = cached.ToResponse(controller.Request);
                            SetCachingHeaders(controller, controller.Request, response);
                            return response;
                        }
                    }

                    return Run(controller, implementation, status);
                }
                catch (HttpResponseException ex)
                {
                    return ErrorResponse(controller, ex.Response.StatusCode, status);
                }
                catch (Exception ex)
                {
                    status.SignalException(ex);
                    status.SignalError(ex.Message);
                    return ErrorResponse(controller, HttpStatusCode.InternalServerError, status);
                }
            }
        }

        public HttpResponseMessage EncodeMessage(PipesimController controller, IFallibleOption<ResourceBase> resource, IStatus status,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder, IContextController contextController)
        {
            resource.ThrowIfFailed();
            var encoded = encoder.Encode(contextController, resource.Value, new UrlHelperImpl(controller.Url), provider, status, this);
            encoded.ThrowIfFailed();
            var response = JsonLdEncode(controller, encoded.Value, resource.Value.Code == 0 ? HttpStatusCode.OK : resource.Value.Code);
            if (resource.Value.HeaderLocation != null)
            {
                response.Headers.Location = resource.Value.HeaderLocation;
            }
            return response;
        }

        public void ThrowIfErrorStatusCode(PipesimController controller, HttpStatusCode statusCode)
        {
            if ((int)statusCode >= 400)
            {
                throw new HttpResponseException(statusCode);
            }
        }

        public void ThrowIfStatusHasErrors(PipesimController controller, HttpStatusCode statusCode = HttpStatusCode.InternalServerError)
        {
            object status;
            if (controller.Request.Properties.TryGetValue(StatusProperty, out status) && ((IStatus)status).HasErrors)
            {
                throw new HttpResponseException(statusCode);
            }
        }

        public void CheckContentType(PipesimController controller, IStatus status, string contentType = "application/json")
        {
            var mediaType = controller.Request.Content?.Headers.ContentType?.MediaType;
            if (!string.Equals(mediaType, contentType, StringComparison.OrdinalIgnoreCase))
            {
                status.SignalError("Expected content of type " + contentType + ", not " + (mediaType ?? "none"));
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
        }

        /// <summary>
        /// A controller with an ETag lets clients keep its reply for ClientCacheableSeconds and
        /// ask again with If-None-Match; every other reply, and all replies when caching is off,
        /// must not be kept.
        /// </summary>
        public void SetCachingHeaders(PipesimController controller, HttpRequestMessage request, HttpResponseMessage response)
        {
            if (PipesimController.IsCachingEnabled && controller.ETag != null && controller.ClientCacheableSeconds > 0)
            {
                response.Headers.ETag = controller.ETag;
                response.Headers.CacheControl = new CacheControlHeaderValue { Public = true, MaxAge = TimeSpan.FromSeconds(controller.ClientCacheableSeconds) };
            }
            else
            {
                response.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true, NoStore = true };
            }
        }

        private static bool IsNotModified(PipesimController controller)
        {
            return PipesimController.IsCachingEnabled && controller.ETag != null && controller.Request.Method == HttpMethod.Get
                && controller.Request.Headers.IfNoneMatch.Any(tag => tag.Tag == controller.ETag.Tag);
        }

        private HttpResponseMessage Run<T>(PipesimController controller, Func<IStatus, T> implementation, IStatus status) where T : HttpResponseMessage
        {
            var response = implementation(status);
            return response ?? ErrorResponse(controller, status.HasErrors ? HttpStatusCode.BadRequest : HttpStatusCode.NoContent, status);
        }

        /// <summary>
        /// The reply of a failed request: its code, and the request's status as the body.
        /// </summary>
        private static HttpResponseMessage ErrorResponse(PipesimController controller, HttpStatusCode code, IStatus status)
        {
            var response = controller.Request.CreateResponse(code);
            var reader = StatusReader.Realize(status);
            if (reader != null)
            {
                var text = new StringWriter();
                StatusJsonSerializer.WriteToJson(reader, new JsonWriter(text), Status.DoNothing());
                response.Content = new StringContent(text.ToString(), System.Text.Encoding.UTF8, StatusMediaType);
            }
            return response;
        }
    }
}
