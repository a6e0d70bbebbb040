/*
 * Defines the shared request flow for web API resources. A subclass names its resource and
 * operation identifiers, may supply body content and query parameters, and turns the parsed JSON
 * into its own response type. Execute resolves the resource URL through ServerProtocol and lets
 * the subclass inject a query. It then picks the HTTP verb from the metadata, sends through the
 * network facade, reports any warnings in the response and finally calls ConstructResponse.
 * Failures reported by the facade become an error or a warning on the caller's status, together
 * with an empty option.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    using global::System;
    using global::System.Linq;
    using global::System.Net.Http;
    using global::System.Web;
    using Common.Diagnostics;
    using Common.Radix;
    using DataModels.Public;
    using DataModels.Public.TypeSystem;
    using Json;
    using Server;
    using Server.Metadata;

    /// <summary>
    /// An implementation of a get()able proxy object that retrieves and creates network or local class type  from the web.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal abstract class ResourceBase<T>
    {
        public const string Warnings = "Warnings";

        /// <summary>
        /// Gets the url.
        /// </summary>
        /// <value>
        /// The url.
        /// </value>
        protected abstract Uri ResourcePersistentIdentifier { get; }

        protected abstract Uri OperationPersistentIdentifier { get; }

        protected abstract IStrictOption<T> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata);

        public ResourceBase(INetworkFacade networkFacade)
        {
            NetworkFacade = networkFacade;
        }

        /// <summary>
        /// Null by default, so requests carry no body unless a subclass overrides this.
        /// </summary>
        protected virtual HttpContent RequestContent => null;

        internal INetworkFacade NetworkFacade { get; set; }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <param name="metadata">The metadata</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public IStrictOption<T> Execute(IWebApiInternalMetadata metadata, IStatus status)
        {
            IStatus localStatus = status.EnterNestedRegion("Executing the request", "The abstract executor of requests is processing the request.");
            var resourceIdentifierUrl = GetResourceUrl(metadata, ResourcePersistentIdentifier, localStatus);

            var pidMethod = ServerProtocol.GetMethod(ResourcePersistentIdentifier, OperationPersistentIdentifier, metadata, localStatus);
            var response = NetworkFacade.GetNetworkResponse(resourceIdentifierUrl, pidMethod, out var statusCode, RequestContent, localStatus);
            // When there is no response, an HttpException from the facade becomes an error with
            // its code and any other failure only a warning. If the status option did not fail,
            // None is returned with no message.
            if (response.IsNone)
            {
                if (statusCode.IsFailed)
                {
                    HttpException castedObject = statusCode.Exception as HttpException;
                    if (castedObject != null)
                    {
                        string uiStatus = "Failed Request:" + statusCode.Exception.Message + " " + "Status code:" + castedObject.GetHttpCode();
                        status.SignalError(uiStatus);
                    }
                    else
                    {
                        status.SignalWarning(statusCode.Exception.Message);
                    }
                }
                return StrictOption.None<T>();
            }
            // Warnings go to the caller's status, while ConstructResponse reports into the nested
            // localStatus.
            var warnings = GetWarnings(response.Value);
            if (warnings != null)
            {
                    AddWarnings(warnings, status);
            }
            var responseResult = ConstructResponse(response.Value, localStatus, metadata);
            return responseResult;
        }

        /// <summary>
        /// Returns null rather than an empty array when the map is null, has no Warnings token, or
        /// the token enumerates to nothing, so callers test only for null.
        /// </summary>
        public static IJsonMapFacade[] GetWarnings(IJsonMapFacade responseContent)
        {
            // No warnings found
            if ((responseContent == null) || (!responseContent.TokenExists(Warnings)))
            {
                return null;
            }
            var warnings = responseContent.Get(Warnings).Enumerate().ToArray();
            if (warnings.Length == 0)
            {
                return null;
            }
            return warnings;
        }

        /// <summary>
        /// Adds the warnings.
        /// </summary>
        /// <param name="warnings">The warnings.</param>
        /// <param name="status"></param>
        public static void AddWarnings(IJsonMapFacade[] warnings, IStatus status)
        {
            foreach (var warning in warnings)
            {
                // Each warning map is signalled in its text form, one warning per entry.
                var warningString = warning.ToString();
                status.SignalWarning(warningString);
            }
        }

        /// <summary>
        /// The default leaves the URL unchanged; subclasses that carry an operation URI override
        /// this to copy its query.
        /// </summary>
        protected virtual Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            return proposedResourceUrl;
        }

        protected static Uri InjectQueryInResourceUrlHelper(Uri proposedResourceUrl, Uri id, IStatus status)
        {
            // Only relative identities are accepted; an absolute one is signalled as an error and
            // gives a null URL.
            if (id.IsAbsoluteUri)
            {
                status.SignalError($"The identity '{id}' of the object is not relative");
                return null;
            }
            // The placeholder base only makes the relative identity parseable so its Query can be
            // read; its host never reaches the result.
            Uri dummyBase = new Uri("http://example.com");
            var completeUri = new Uri(dummyBase, id);
            var query = completeUri.Query;
            var queryNameValueCollection = HttpUtility.ParseQueryString(query);
            var uriBuilder = new UriBuilder(proposedResourceUrl) { Query = queryNameValueCollection.ToString() };
            return uriBuilder.Uri;
        }

        private Uri GetResourceUrl(IWebApiInternalMetadata metadata, Uri resourcePersistentIdentifier, IStatus localStatus)
        {
            var tryGetSimulateResourceStatus = localStatus.EnterNestedRegion("TryGetSimulateResource", "Trying to get a needle in the haystack.");
            var proposedResourceUrl = ServerProtocol.GetResourceUrl(metadata.BaseUri, resourcePersistentIdentifier, metadata, tryGetSimulateResourceStatus);
            // A null URL from ServerProtocol skips query injection and is returned as null.
            if (proposedResourceUrl == null)
            {
                return null;
            }
            // *** We will assume that the url that was acquired will also contain injected queries. Finally, add them to the url that will be used to re-quest this resource on the server
            proposedResourceUrl = InjectQueryInResourceUrl(proposedResourceUrl,
                tryGetSimulateResourceStatus.EnterNestedRegion("Injecting query",
                    "Only done by the resource who need to."));
            return proposedResourceUrl;
        }
    }
}
