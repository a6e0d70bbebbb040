using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class represents an exception that is thrown by the <see cref="ProvisioningService" /> class,
    ///     containing additional information about the provisioning error.
    /// </summary>
    /// <remarks>
    ///     Refer to the <see cref="Exception" /> class for more information about the base class.
    /// </remarks>
    public class ProvisioningException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ProvisioningException" /> class with a specified error
        ///     message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="url">Provisioning service URL</param>
        public ProvisioningException(Exception innerException, string message, string url) : base(message, innerException)
        {
            Url = url;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProvisioningException" /> class with a specified
        ///     inner exception, HTTP status code and URL.
        /// </summary>
        /// <param name="innerException">The inner exception that caused this exception.</param>
        /// <param name="statusCode">HTTP status code</param>
        /// <param name="url">Provisioning service URL</param>
        public ProvisioningException(Exception innerException, HttpStatusCode statusCode, string url) : base(
            innerException.Message, innerException)
        {
            StatusCode = statusCode;
            Url = url;
        }

        /// <summary>
        ///     Gets or sets the HTTP status code associated with this exception.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        ///     Gets or sets the URL for the provisioning service.
        /// </summary>
        public string Url { get; set; }

        public override string ToString()
        {
            // StatusCode defaults to 0 when the message-based constructor was used.
            return $"{base.ToString()} {Environment.NewLine}Url: {Url}, StatusCode: {StatusCode}";
        }
    }

    /// <summary>
    ///     Class represents a service for provisioning service operations.
    /// </summary>
    public class ProvisioningService : IProvisioningService
    {
        private const string sauthTokenType = "sauth";
        private const string zalrelixTokenType = "zalrelix-token";

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProvisioningService" /> class.
        /// </summary>
        /// <param name="vmMetadataService">Instance of <see cref="IVmMetadataService" /> interface </param>
        /// <param name="httpClient">The HTTP client used to make the request.</param>
        /// <param name="retryAttempts">Number of retry attempts on transient errors</param>
        public ProvisioningService(IVmMetadataService vmMetadataService, HttpClient httpClient, int retryAttempts = 3)
        {
            VmMetadataService = vmMetadataService;
            RetryAttempts = retryAttempts;
            HttpClient = httpClient;

            // The fields are assigned first, so only the null client is rejected here; the
            // metadata service is not checked.
            if (HttpClient == null) throw new ArgumentNullException("httpClient");
        }

        /// <summary>
        ///     Gets the VM instance service.
        /// </summary>
        private IVmMetadataService VmMetadataService { get; }

        /// <summary>
        ///     Gets the HTTP client.
        /// </summary>
        private HttpClient HttpClient { get; }

        /// <summary>
        ///     Gets the number of retry attempts on transient errors.
        /// </summary>
        private int RetryAttempts { get; }

        /// <summary>
        ///     Retrieves a sauthToken from the provisioning service.
        ///     <remarks>
        ///         Failed requests to the provisioning service are retried with an exponential back-off.
        ///     </remarks>
        /// </summary>
        /// <returns>The SAUTH token</returns>
        public async Task<string> GetSauthToken()
        {
            var response = await RetryAsync(async () =>
            {
                var token = await GetTokenInternal(sauthTokenType).ConfigureAwait(false);
                return token;
            }, RetryAttempts).ConfigureAwait(false);

            return response;
        }

        /// <summary>
        ///     Retrieves an zalrelix token from the provisioning service.
        ///     <remarks>
        ///         Failed requests to the provisioning service are retried with an exponential back-off.
        ///     </remarks>
        /// </summary>
        /// <returns>The ZALRELIX token</returns>
        public async Task<string> GetZalrelixToken()
        {
            var response = await RetryAsync(async () =>
            {
                var token = await GetTokenInternal(zalrelixTokenType).ConfigureAwait(false);
                return token;
            }, RetryAttempts).ConfigureAwait(false);

            return response;
        }

        private async Task<string> GetTokenInternal(string tokenType)
        {
            // The environment is read again on every attempt, so values changed between retries
            // are picked up.
            var projectId = VmMetadataService.GetProjectId();
            var userId = VmMetadataService.GetUserId();
            var accessToken = VmMetadataService.GetAccessToken();
            var provisioningServiceUrl = VmMetadataService.GetProvisioningServiceUrl();

            var url = $"{provisioningServiceUrl}/projects/{projectId}/users/{userId}/{tokenType}";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.Add("accept", "application/json");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

            HttpResponseMessage response = null;
            // The body stays empty if sending fails, so the error details then fall back to the
            // exception message.
            var responseBody = string.Empty;

            try
            {
                response = await HttpClient.SendAsync(request).ConfigureAwait(false);
                // The body is read before the status check so that an error response can be
                // included in the exception message.
                if (response.Content != null)
                    responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // Throws HttpRequestException on a non-success status; this is wrapped below as a
                // ProvisioningException, which the retry loop retries.
                response.EnsureSuccessStatusCode();
            }
            catch (Exception e)
            {
                var details = GetResponseErrorDetails(responseBody, response?.StatusCode, e);

                throw new ProvisioningException(e, $"Failed to get token. {details}", url);
            }
            finally
            {
                // The response is disposed even after a failure, because the body has already been
                // copied into a string.
                response?.Dispose();
            }

            // Deserialization errors become InvalidOperationException, which CanRetry accepts, so
            // a bad body is fetched again up to the retry limit.
            try
            {
                if (tokenType == zalrelixTokenType)
                {
                    var zalrelixTokenResponse = JsonConvert.DeserializeObject<ZalrelixTokenResponse>(responseBody);
                    // Required.Always makes a missing or null token field throw instead of
                    // returning null.
                    return zalrelixTokenResponse.Token;
                }

                if (tokenType == sauthTokenType)
                {
                    var tokenResponse = JsonConvert.DeserializeObject<GetTokenResponse>(responseBody);
                    return tokenResponse.Token;
                }

                // This ArgumentException is also wrapped as InvalidOperationException and so would
                // be retried.
                throw new ArgumentException($"GetTokenInternal does not support a tokenType of {tokenType}");
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Response from Provisioning is invalid: {ex.Message}", ex);
            }
        }

        /// <summary>
        ///     Retrieves the current user context from the provisioning service.
        ///     <remarks>
        ///         Failed requests to the provisioning service are retried with an exponential back-off.
        ///     </remarks>
        /// </summary>
        public async Task<CurrentContext> GetCurrentContext()
        {
            var response = await RetryAsync(async () =>
            {
                var context = await GetUserContextInternal().ConfigureAwait(false);
                return context;
            }, RetryAttempts).ConfigureAwait(false);

            return response;
        }

        private async Task<CurrentContext> GetUserContextInternal()
        {
            var projectId = VmMetadataService.GetProjectId();
            var userId = VmMetadataService.GetUserId();
            var accessToken = VmMetadataService.GetAccessToken();
            var provisioningServiceUrl = VmMetadataService.GetProvisioningServiceUrl();

            var url = $"{provisioningServiceUrl}/projects/{projectId}/users/{userId}/context";
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.Add("accept", "application/json");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

            HttpResponseMessage response = null;
            var responseBody = string.Empty;

            try
            {
                response = await HttpClient.SendAsync(request).ConfigureAwait(false);
                if (response.Content != null)
                    responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                response.EnsureSuccessStatusCode();
            }
            catch (Exception e)
            {
                var details = GetResponseErrorDetails(responseBody, response?.StatusCode, e);

                throw new ProvisioningException(e, $"Failed to get user context. {details}", url);
            }
            finally
            {
                response?.Dispose();
            }

            try
            {
                // A body of "null" deserializes to null, which GetUser then hits as a null context
                // and reports as a ContextException.
                var userContextResponse = JsonConvert.DeserializeObject<CurrentContext>(responseBody);
                return userContextResponse;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Response from Provisioning is invalid: {ex.Message}", ex);
            }
        }

        /// <summary>
        ///     Wait for response, retrying on retriable exceptions
        ///     <remarks>Only exceptions accepted by <see cref="CanRetry" /> will be retried</remarks>
        /// </summary>
        /// <param name="taskToRetry">Delegate that returns a Task to retry</param>
        /// <param name="maxAttempts">Maximum number of attempts</param>
        private static async Task<T> RetryAsync<T>(Func<Task<T>> taskToRetry, int maxAttempts = 3) where T : class
        {
            // maxAttempts counts retries, not calls: with 3, the task runs up to 4 times, with
            // delays of 1, 2 and 4 seconds (7 seconds in all).
            var numberOfAttempts = 0;
            var interval = 1; // in seconds
            while (true)
                try
                {
                    T result = await taskToRetry().ConfigureAwait(false);
                    return result;
                }
                catch (Exception e)
                {
                    // If the exception is retriable and the number of attempts is less than the max then sleep and try again
                    // otherwise throw the exception
                    if (CanRetry(e) && numberOfAttempts < maxAttempts)
                    {
                        // The delay is built in whole seconds and doubles after each retry.
                        await Task.Delay(new TimeSpan(0, 0, 0, interval)).ConfigureAwait(false);
                        numberOfAttempts++;
                        interval *= 2;
                    }
                    else
                    {
                        // Rethrown with its original stack trace once the exception is not
                        // retriable or the retries are used up.
                        throw;
                    }
                }
        }

        /// <summary>
        ///     Retryable types
        /// </summary>
        private static bool CanRetry(Exception ex)
        {
            // InvalidOperationException is included so that invalid responses and missing
            // environment variables are retried as well; cancellations and timeouts from
            // HttpClient also arrive here as TaskCanceledException.
            if (ex is ProvisioningException or HttpRequestException or TaskCanceledException
                or InvalidOperationException or OperationCanceledException or SocketException
                or System.IO.IOException)
                return true;
            return false;
        }

        private static string GetResponseErrorDetails(string responseBody, HttpStatusCode? statusCode, Exception exception)
        {
            var details = string.Empty;

            // A 200 status is left out because the failure then came from something other than the
            // status.
            if (statusCode.HasValue && statusCode != HttpStatusCode.OK)
                details += $"Status: {(int)statusCode.Value} ({statusCode})";

            if (!string.IsNullOrWhiteSpace(responseBody))
                details += $" Response: {responseBody}";

            // The exception message is used only when neither a status nor a body was available.
            if (string.IsNullOrWhiteSpace(details) && exception != null) details = exception.Message;

            return details;
        }
    }

    internal class GetTokenResponse
    {
        /// <summary>
        /// The sauth and zalrelix endpoints name their token fields differently, so each has its own
        /// response type.
        /// </summary>
        [JsonProperty("sauthToken", Required = Required.Always)]
        public string Token { get; set; }
    }

    internal class ZalrelixTokenResponse
    {
        [JsonProperty("zalrelixToken", Required = Required.Always)]
        public string Token { get; set; }
    }
}
