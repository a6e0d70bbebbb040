using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.WebApi.WebServer
{
    /// <summary>
    /// Refuses, with 403 Forbidden, every request that does not carry the nonce the host was
    /// started with (its PIPESIM_NONCE) in the nonce header; a host started without a nonce lets
    /// every request through.
    /// </summary>
    public class NonceHandler : DelegatingHandler
    {
        public const string NonceHeader = "x-pipesim-nonce";

        private readonly string _nonce;

        public NonceHandler(string nonce)
        {
            _nonce = nonce;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (!string.IsNullOrEmpty(_nonce)
                && !(request.Headers.TryGetValues(NonceHeader, out var values) && values.Contains(_nonce)))
            {
                return Task.FromResult(request.CreateResponse(HttpStatusCode.Forbidden));
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
