using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    /// <summary>
    /// Facade for sending HTTP requests to the WebApi service and reading
    /// its JSON responses.
    /// </summary>
    public interface INetworkFacade : ICloneable
    {
        /// <summary>
        /// Gets the network response back from the web server
        /// </summary>
        /// <param name="resourcePersistentIdentifier">Resource persistent identifier</param>
        /// <param name="operationPersistentIdentifier">Operation persistent identifier</param>
        /// <param name="statusCode">Status code from http response</param>
        /// <param name="requestContent">Any additional content we need to send in the request</param>
        /// <param name="localStatus">Local Status</param>
        /// <returns></returns>
        IStrictOption<IJsonMapFacade> GetNetworkResponse(
            Uri resourcePersistentIdentifier,
            string operationPersistentIdentifier,
            out IFallibleOption<HttpStatusCode> statusCode,
            HttpContent requestContent,
            IStatus localStatus
        );

        /// <summary>
        /// Sends a HTTP GET request to the given URL.
        /// </summary>
        /// <param name="connectionUrl">The URL to GET from.</param>
        /// <returns>The HTTP response.</returns>
        HttpResponseMessage Get(Uri connectionUrl);

        /// <summary>
        /// Sends an HTTP HEAD request to the given URL.
        /// </summary>
        /// <param name="requestUri">The URL to send a HEAD request to.</param>
        /// <returns>The HTTP response.</returns>
        HttpResponseMessage Head(Uri requestUri);

        /// <summary>
        /// Sends an HTTP PATCH request to the given URL.
        /// </summary>
        /// <param name="connectionUrl">The URL to send a PATCH request to.</param>
        /// <param name="content">The content to send in the PATCH request.</param>
        /// <returns>The HTTP response.</returns>
        HttpResponseMessage Patch(Uri connectionUrl, StringContent content);

        /// <summary>
        /// Sends an HTTP POST request to the given URL.
        /// </summary>
        /// <param name="connectionUrl">The URL to send a POST request to.</param>
        /// <param name="content">The content to send in the POST request.</param>
        /// <returns>The HTTP response.</returns>
        HttpResponseMessage Post(Uri connectionUrl, StringContent content);

        /// <summary>
        /// Sends an HTTP POST request to the given URL.
        /// </summary>
        /// <param name="connectionUrl">The URL to send a POST request to.</param>
        /// <returns>The HTTP response.</returns>
        HttpResponseMessage Post(Uri connectionUrl);

        /// <summary>
        /// Gets top-level resources from WebAPI service.
        /// 
        /// <para>This API gets top-level resources from WebAPI service and converts them back to JSON object according to JSON response.
        /// This API does NOT assume that all of these responses are from WebAPI service and search for specific properties that is only used in WebAPI service.</para>
        /// <para>Note that this method will follow re-direction if the server returns a temporary 300 status code</para>
        /// </summary>
        /// <param name="connectionUrl">The connection url.</param>
        /// <returns>Top-level resources.</returns>
        IJsonMapFacade GetTopLevelResources(Uri connectionUrl);
    }
}
