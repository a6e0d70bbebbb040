/*
 * Posts a mapping between an entity and a cloud model as JSON to the service's entity-mappings
 * endpoint. The request carries bearer, data-partition and contract headers taken from the launch
 * data, and the result is either logged or passed to AddError. HttpClientLogging supplies
 * synchronous POST, GET and DELETE extension methods that block on the async calls and write
 * timestamped debug lines. When the PIPESIM_LOG_HTTP_DETAILS environment variable is set to a
 * non-blank value, they also log request headers and string bodies, and response status, content
 * type and text bodies. Any exception raised while writing these details is caught, so detailed
 * logging cannot fail the request.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    public class EntityMappingService : BaseCloudService
    {
        public EntityMappingService(LaunchData launchData) : base(launchData)
        {
        }

        /// <summary>
        /// Get the post URL.
        /// </summary>
        /// <returns></returns>
        private string GetEntityPostUrl()
        {
            return Url.TrimEnd('/') + "/entity-mappings";
        }      
        
        public void Post(CloudModel model, string entityId)
        {            
            NuLogger.Info($"Linking the new model to entity ...");
            var em = new EntityMapping
            {
                EntityId = entityId,
                ModelId = model.Id,
                ValidFrom =  System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            };
            
            NuLogger.Info($"Creating a new entity mapping ...");
            var body = new StringContent(JsonConvert.SerializeObject(em), Encoding.UTF8, "application/json");

            // A new client is created and disposed for each post, so the headers added to
            // DefaultRequestHeaders below apply only to this request.
            using (var httpClient = GetHttpClient())
            {
                HttpClientUtility.AddBearer(httpClient.DefaultRequestHeaders, _launchData.AccessToken);
                HttpClientUtility.AddDataPartitionId(httpClient.DefaultRequestHeaders, _launchData.DataPartitionId);
                HttpClientUtility.AddContractId(httpClient.DefaultRequestHeaders, _launchData.ContractId);
                // Blocks until the response arrives; a failure status does not throw here.
                HttpResponseMessage response = httpClient.LoggingPost(GetEntityPostUrl(), body);
                if (response.IsSuccessStatusCode)
                {
                    // Reading .Result blocks again until the response body has been read as a
                    // string.
                    NuLogger.Info($"Entity mapping created successfully: {response.Content.ReadAsStringAsync().Result}");
                }
                else
                {
                    AddError(response);
                }
            }
        }
    }

    internal static class HttpClientLogging
    {
        public static string DetailedLogHeader { get { return "DETAILED LOG - "; } }

        public static HttpResponseMessage LoggingPost(this HttpClient client, string requestUri, HttpContent content)
        {
            string logMessage = "HTTP posting " + requestUri;
            if (content!=null)
            {
                // There is a problem that we need specific content type for PipeSim POST request to work properly.
                // So we removed the default ContentType from request.
                // Now header list doesn't have content type, so we need to parse it from content.Headers instead.
                string headers = string.Join(" ", PipesimRequestHeadersManager.CurrentHeaders(content.Headers));
                logMessage += " " + headers + " ...";
            }
            NuLogger.Debug(AddTimeStamp(logMessage));

            LogStringContent(content);

            // Task.Result blocks the caller, and any exception from the send surfaces wrapped in
            // an AggregateException.
            var response = client.PostAsync(requestUri, content).Result;
            NuLogger.Debug(AddTimeStamp("HTTP response received"));

            LogStringResponse(response);

            return response;
        }

        public static HttpResponseMessage LoggingGet(this HttpClient client, string requestUri)
        {
            NuLogger.Debug(AddTimeStamp("HTTP getting " + requestUri + " ..."));

            var response = client.GetAsync(requestUri).Result;
            NuLogger.Debug(AddTimeStamp("HTTP response received"));

            LogStringResponse(response);
            return response;
        }

        public static HttpResponseMessage LoggingDelete(this HttpClient client, string requestUri)
        {
            NuLogger.Debug(AddTimeStamp("HTTP deleting " + requestUri + " ..."));

            var response = client.DeleteAsync(requestUri).Result;
            NuLogger.Debug(AddTimeStamp("HTTP response received"));

            LogStringResponse(response);
            return response;
        }

        /// <summary>
        /// The variable is read on every call, so changing it while the program runs takes effect
        /// on the next request. An unset, empty or whitespace-only value disables detailed logging.
        /// </summary>
        public static bool IsDetailedLogEnabled()
        {
            return !String.IsNullOrWhiteSpace(System.Environment.GetEnvironmentVariable("PIPESIM_LOG_HTTP_DETAILS"));
        }

        public static string AddTimeStamp(string message)
        {
            // Produces, for example, "<UTC time> (UTC) HTTP response received", using the current
            // culture's date format.
            return $"{System.DateTime.UtcNow} (UTC) {message}";
        }

        /// <summary>
        /// Logs more details (status code, headers, content), if enabled. Silently ignores exceptions.
        /// </summary>
        /// <param name="response"></param>
        private static void LogStringResponse(HttpResponseMessage response)
        {
            if (!IsDetailedLogEnabled() || response == null) return;

            try
            {
                NuLogger.Debug($"{DetailedLogHeader}Status code: {response.StatusCode}");

                // Responses without content or without a content type log only their status code.
                if (response.Content?.Headers?.ContentType != null)
                {
                    string contentType = response.Content.Headers.ContentType.ToString();
                    NuLogger.Debug(DetailedLogHeader + "ContentType: " + contentType);

                    // For now only log strings.
                    if (contentType.Contains("application/json") || contentType.Contains("text/plain"))
                    {
                        string content = HttpResponseMessageHelper.GetString(response);
                        NuLogger.Debug(DetailedLogHeader + "String: " + content);
                    }
                }
            }
            catch (System.Exception ex)
            {
                NuLogger.Debug($"{DetailedLogHeader}Failed to log details, exception: {ex}");
            }
        }

        /// <summary>
        /// Logs more details (headers, content), if enabled. Silently ignores exceptions.
        /// </summary>
        /// <param name="content"></param>
        private static void LogStringContent(HttpContent content)
        {
            if (!IsDetailedLogEnabled() || content == null) return;

            try
            {
                NuLogger.Debug($"{DetailedLogHeader}Headers: {content.Headers}");
                
                // Only StringContent bodies are read back; other content types have just their
                // headers logged.
                if (content is StringContent s)
                {
                    var body = s.ReadAsStringAsync().Result;
                    NuLogger.Debug(DetailedLogHeader + "Content: " + body);
                }
            }
            catch (System.Exception ex)
            {
                NuLogger.Debug($"{DetailedLogHeader}Failed to log details, exception: {ex}");
            }
        }
    }
}
