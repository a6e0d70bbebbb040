using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    /// <summary>
    /// Sends a request again when the server answers with a server error or is unreachable, up to
    /// MaxAttempts sends in all. The last answer or failure is handed back.
    /// </summary>
    internal class HttpMessageHandlerWithRetry : DelegatingHandler
    {
        internal const int MaxAttempts = 3;

        public HttpMessageHandlerWithRetry(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                    if (response.StatusCode < HttpStatusCode.InternalServerError || attempt == MaxAttempts)
                    {
                        return response;
                    }

                    NuLogger.Info($"{request.Method} {request.RequestUri} answered {(int)response.StatusCode}, attempt {attempt} of {MaxAttempts}");
                    response.Dispose();
                }
                catch (HttpRequestException ex) when (attempt < MaxAttempts)
                {
                    NuLogger.Info($"{request.Method} {request.RequestUri} failed: {ex.Message}, attempt {attempt} of {MaxAttempts}");
                }
            }
        }
    }
}
