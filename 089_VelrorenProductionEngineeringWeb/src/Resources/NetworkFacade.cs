/*
 * Sends HTTP requests synchronously for the web API client, with a per-facade nonce header on each
 * request, and turns failures into status values instead of exceptions. Every public send path
 * calls LogRequest before sending and TraceRequest once a response arrives. The two share an
 * instance stopwatch, so the trace line reports the time between them. GetNetworkResponse is the
 * JSON path the resources use: it parses success bodies into a JSON map and reports errors through
 * an IStatus and a failed status option. Get, Head, Delete, Post and Patch instead hand the raw
 * response to the caller. Two static fields, set through disposable scopes, apply to every
 * instance: a timeout read at construction and a switch that mutes trace output.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.IO;
    using global::System.Net;
    using global::System.Net.Http;
    using global::System.Net.Http.Headers;
    using global::System.Threading;
    using global::System.Web;
    using Common.Diagnostics;
    using Common.Diagnostics.JsonStream;
    using Common.Diagnostics.Serialization;
    using Common.Radix;
    using DataModels.Public;
    using JetBrains.Annotations;
    using Json;

    public class NetworkFacade : INetworkFacade, ICloneable
    {
        /// <summary>
        /// Sent in the nonce header on every request; set once in the constructor and carried into
        /// facades made by GetSourcedObject and Clone.
        /// </summary>
        private readonly string _nonce;
        private readonly HttpClient _httpClient;
        private const string NonceHeader = "x-pipesim-nonce";

        /// <summary>
        /// Readonly and initialized to true, so LogRequest always builds a trace string and
        /// restarts the stopwatch.
        /// </summary>
        private readonly bool TraceEnabled = true;
        /// <summary>
        /// Restarted by LogRequest and stopped by TraceRequest; one stopwatch serves every request
        /// made through this facade.
        /// </summary>
        private Stopwatch _requestStopwatch = null;
        /// <summary>
        /// Static, so it applies to every facade; TimeSpan.MinValue means no override, and the
        /// HttpClient keeps its default timeout.
        /// </summary>
        private static TimeSpan _minutesTimeout = TimeSpan.MinValue;
        /// <summary>
        /// Static switch read only by TraceRequest; false mutes trace lines from all facades, while
        /// LogRequest still runs.
        /// </summary>
        private static bool _needTrace = true;

        /// <summary>
        /// Runs the given action on Dispose, so the static settings can be scoped with a using
        /// block; a null action does nothing.
        /// </summary>
        private class DisposableTimeout : IDisposable
        {
            private readonly Action _disposeAction;

            public DisposableTimeout(Action disposeAction)
            {
                _disposeAction = disposeAction;
            }

            public void Dispose()
            {
                _disposeAction?.Invoke();
            }
        }

        private static void ResetNeedTrace()
        {
            _needTrace = true;
        }

        private static void ResetTimeout()
        {
            _minutesTimeout = TimeSpan.MinValue;
        }

        /// <summary>
        /// Only facades constructed while the scope is open take the new timeout, because the
        /// constructor copies it into its own HttpClient; existing facades keep theirs. Disposing
        /// resets the value to MinValue rather than to an earlier one, so nested scopes do not
        /// restore the outer timeout. Example: inside using (SetTimeoutInMinutes(10)), new
        /// NetworkFacade(n) gets a 10-minute timeout.
        /// </summary>
        public static IDisposable SetTimeoutInMinutes(int minutes)
        {
            _minutesTimeout = TimeSpan.FromMinutes(minutes);
            return new DisposableTimeout(ResetTimeout);
        }

        /// <summary>
        /// Until the returned object is disposed, no facade writes trace lines; disposing sets the
        /// switch back to true even if an outer scope had suspended tracing.
        /// </summary>
        public static IDisposable SuspendTrace()
        {
            _needTrace = false;
            return new DisposableTimeout(ResetNeedTrace);
        }

        public NetworkFacade(string nonce)
        {
            _nonce = nonce;
            _httpClient = new HttpClient();
            // Leaves the HttpClient default in place when no timeout scope is open.
            if (_minutesTimeout != TimeSpan.MinValue)
            {
                _httpClient.Timeout = _minutesTimeout;
            }
            _requestStopwatch = new Stopwatch();
        }

        [NotNull]
        public IStrictOption<IJsonMapFacade> GetNetworkResponse(Uri resourcePersistentIdentifier, string operationPersistentIdentifier, out IFallibleOption<HttpStatusCode> statusCode, HttpContent requestContent, IStatus localStatus)
        {
            // The operation identifier string is used directly as the HTTP verb text, such as GET
            // or POST.
            var operationPersistentIdValue = new HttpMethod(operationPersistentIdentifier);
            var request = new HttpRequestMessage(operationPersistentIdValue, resourcePersistentIdentifier)
            {
                Content = requestContent
            };
            // Nonce
            request.Headers.Add(NonceHeader, _nonce);

            var traceInfo = LogRequest(request.Method, request.RequestUri, request.Content);

            var serverTask = _httpClient.SendAsync(request, CancellationToken.None);

            HttpResponseMessage response;
            try
            {
                // Blocks until the send completes; a network error or timeout surfaces here and
                // becomes a failed status option that carries only the exception message, with no
                // trace line.
                serverTask.Wait();
            }
            catch (Exception serverException)
            {
                statusCode = FallibleOption.Failed<HttpStatusCode>(new HttpException(serverException.Message));
                return StrictOption.None<IJsonMapFacade>();
            }
            response = serverTask.Result;
            var tempCode = (int) response.StatusCode;
            // Traced before the success check, so error responses are logged with their code too.
            TraceRequest(traceInfo, tempCode);
            if (!IsSuccessStatusCode(response))
            {
                // Server status entries are copied into localStatus before the failed option is
                // built; for a 404 the message reads 'Request for <uri> using GET failed with code
                // 404(...)', with the server's reason phrase in the brackets.
                HandleFailRequest(localStatus, response);
                var failedMessage = $"Request for {resourcePersistentIdentifier} using {operationPersistentIdentifier} failed with code {(int) response.StatusCode}({response.ReasonPhrase})";
                statusCode = FallibleOption.Failed<HttpStatusCode>(new HttpException(tempCode, failedMessage));
                return StrictOption.None<IJsonMapFacade>();
            }
            var contentString = response.Content.ReadAsStringAsync();
            // A success body is parsed as JSON and the response is disposed here, so the caller
            // receives only the parsed map.
            var json = JsonFacade.Parse(contentString.Result);
            statusCode = FallibleOption.Some(response.StatusCode);
            response.Dispose();
            return StrictOption.Some(json);
        }

        /// <summary>
        /// On a send failure this returns an empty response with status 503 and no trace line.
        /// </summary>
        public HttpResponseMessage Get(Uri connectionUrl)
        {
            // Unlike GetNetworkResponse, the response is returned unparsed and undisposed, so the
            // caller owns it.
            var traceInfo = LogRequest(HttpMethod.Get, connectionUrl, null);
            var request = new HttpRequestMessage(HttpMethod.Get, connectionUrl);
            // Nonce
            request.Headers.Add(NonceHeader, _nonce);

            var serverTask = _httpClient.SendAsync(request);
            try
            {
                serverTask.Wait();
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }

            var response = serverTask.Result;

            TraceRequest(traceInfo, (int)response.StatusCode);

            return response;
        }

        /// <summary>
        /// Uses the same send-and-wait pattern as Get with the HEAD verb; a send failure gives an
        /// empty 503 response that is not traced.
        /// </summary>
        public HttpResponseMessage Head(Uri requestUri)
        {
            var traceInfo = LogRequest(HttpMethod.Head, requestUri, null);
            var request = new HttpRequestMessage(HttpMethod.Head, requestUri);
            // Nonce
            request.Headers.Add(NonceHeader, _nonce);

            var serverTask = _httpClient.SendAsync(request, CancellationToken.None);
            try
            {
                serverTask.Wait();
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }

            var response = serverTask.Result;

            TraceRequest(traceInfo, (int)response.StatusCode);

            return response;
        }

        /// <summary>
        /// Uses the same pattern with the DELETE verb; the caller checks the status code and
        /// disposes the response.
        /// </summary>
        public HttpResponseMessage Delete(Uri connectionUrl)
        {
            var traceInfo = LogRequest(HttpMethod.Delete, connectionUrl, null);
            var request = new HttpRequestMessage(HttpMethod.Delete, connectionUrl);
            // Nonce
            request.Headers.Add(NonceHeader, _nonce);

            var serverTask = _httpClient.SendAsync(request);
            try
            {
                serverTask.Wait();
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }

            var response = serverTask.Result;

            TraceRequest(traceInfo, (int)response.StatusCode);

            return response;
        }

        public HttpResponseMessage Post(Uri connectionUrl)
        {
            // An empty body is still created so the POST carries a JSON content type and the
            // nonce.
            var stringContent = new StringContent(string.Empty);
            stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            // PostAsync builds the request itself, so the nonce goes on the content headers rather
            // than the request headers.
            stringContent.Headers.Add(NonceHeader, _nonce);

            return PostMethod(connectionUrl, stringContent);
        }

        public HttpResponseMessage Post(Uri connectionUrl, StringContent content)
        {
            // The caller's content object is changed in place: its content type is overwritten
            // with JSON and the nonce header is added to it.
            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            content.Headers.Add(NonceHeader, _nonce);
            return PostMethod(connectionUrl, content);
        }

        public HttpResponseMessage Patch(Uri connectionUrl, StringContent content)
        {
            // JSON Patch media type; as with Post, the nonce goes on the content headers.
            content.Headers.ContentType = new MediaTypeHeaderValue("application/json-patch+json");
            content.Headers.Add(NonceHeader, _nonce);

            var method = new HttpMethod("PATCH");
            var traceInfo = LogRequest(method, connectionUrl, content);

            var request = new HttpRequestMessage(method, connectionUrl)
            {
                Content = content
            };
            var serverTask = _httpClient.SendAsync(request);
            try
            {
                serverTask.Wait();
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
            HttpResponseMessage response = serverTask.Result;
            TraceRequest(traceInfo, (int)response.StatusCode);
            return response;

        }

        /// <summary>
        /// Shared by both Post overloads; unlike the other verbs, a send failure also writes the
        /// exception message to the console before the 503 response is returned.
        /// </summary>
        private HttpResponseMessage PostMethod(Uri connectionUrl, StringContent stringContent)
        {
            var traceInfo = LogRequest(HttpMethod.Post, connectionUrl, stringContent);
            var serverTask = _httpClient.PostAsync(connectionUrl, stringContent);
            try
            {
                serverTask.Wait();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
            HttpResponseMessage response = serverTask.Result;
            TraceRequest(traceInfo, (int)response.StatusCode);
            return response;
        }

        /// <summary>
        /// Adds up to two error entries: first the server's own status, when the body carries one,
        /// then a generic entry whose StatusCode property holds the enum name, such as NotFound for
        /// 404.
        /// </summary>
        private static void HandleFailRequest(IStatus status, HttpResponseMessage responseOption)
        {
            AddStatusEntry(status, responseOption);
            var sc = new[] { new KeyValuePair<string, string>("StatusCode", responseOption.StatusCode.ToString()) };
            status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "HTTP request unsuccessful.", null, sc);
        }

        private static void AddStatusEntry([NotNull] IStatus status, [NotNull] HttpResponseMessage responseOption)
        {
            // Only bodies of the vendor status media type are parsed; any other or missing content
            // type adds nothing.
            if ( responseOption.Content.Headers.ContentType==null || responseOption.Content.Headers.ContentType.MediaType != "application/vnd.velroren.merak.status+json" ) return;
            var statusInfo = responseOption.Content.ReadAsStringAsync().Result;
            var statusj = new JsonReader(new StringReader(statusInfo));
            // The body is deserialized into a hierarchical status and then realized into a single
            // entry, whose message, description and extra properties are copied as an error.
            var s = new Status.TestingImplementation();
            var ser = new HierarchicalStatusJsonSerializer();
            var stat = ser.ReadFromJson(statusj, s, Status.DoNothing());
            var responseJsonContent = StatusReader.Realize(stat);
            // Realize may return null, and then nothing is copied; the realized object is disposed
            // after its fields are copied.
            if (responseJsonContent!=null)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, responseJsonContent.Message, responseJsonContent.Description, responseJsonContent.AdditionalProperties);
                responseJsonContent.Dispose();
            }
        }

        private bool IsSuccessStatusCode(HttpResponseMessage message)
        {
            // True for status codes 200 to 299.
            return message.IsSuccessStatusCode;
        }

        public NetworkFacade GetSourcedObject()
        {
            // The new facade keeps the same nonce but gets its own HttpClient and stopwatch, and
            // it takes whatever timeout scope is open at this moment.
            return new NetworkFacade(_nonce);
        }

        public object Clone()
        {
            // A shallow copy: the clone shares this facade's HttpClient, stopwatch and nonce.
            return MemberwiseClone();
        }

        /// <summary>
        /// A send or read failure, or an error status, gives an empty JSON map instead of an error.
        /// </summary>
        public IJsonMapFacade GetTopLevelResources(Uri connectionUrl)
        {
            var callResponse = Get(connectionUrl);
            // A send failure already arrives from Get as a 503 response, so it takes this branch
            // too.
            if (callResponse.Content == null || !IsSuccessStatusCode(callResponse))
            {
                return JsonFacade.Parse("{}");
            }
            var responseContent = callResponse.Content.ReadAsStringAsync();
            try
            {
                responseContent.Wait();
            }
            catch
            {
                return JsonFacade.Parse("{}");
            }
            var result = responseContent.Result;

            // The response is disposed only on the success path, after its body has been read.
            callResponse.Dispose();
            var json = JsonFacade.Parse(result);
            return json;
        }
        private string LogRequest(HttpMethod method, Uri connectionUrl, HttpContent content)
        {
            if (TraceEnabled)
            {
                string logRequest = method.Method + " " + connectionUrl.AbsoluteUri;
                if (content != null)
                {
                    // Reads the whole request body synchronously so it can be included in the
                    // trace.
                    string contentString = content.ReadAsStringAsync().Result;
                    logRequest += contentString;
                }
                _requestStopwatch.Restart();
                return logRequest;

            }
            else
            {
                return null;
            }
        }

        private void TraceRequest(string logRequest, int httpStatusCode)
        {
            // Checked before the stopwatch is stopped, so while tracing is suspended the stopwatch
            // keeps running until the next LogRequest restarts it.
            if (!_needTrace) return;

            if (logRequest != null)
            {
                _requestStopwatch.Stop();
                string paddedTime = _requestStopwatch.ElapsedMilliseconds.ToString().PadLeft(6, ' ');
                string formattedLog = $"[{paddedTime}ms] {httpStatusCode} {logRequest}";

                Trace.WriteLine(formattedLog);
            }
        }
    }
}
