using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// A response a controller keeps for later requests: its status code, body and media type,
    /// and when it expires.
    /// </summary>
    public class CachedPipesimResponse
    {
        private readonly HttpStatusCode _code;
        private readonly byte[] _content;
        private readonly MediaTypeHeaderValue _contentType;

        public CachedPipesimResponse(HttpResponseMessage response, int seconds)
        {
            _code = response.StatusCode;
            _content = response.Content?.ReadAsByteArrayAsync().Result;
            _contentType = response.Content?.Headers.ContentType;
            Expires = DateTime.UtcNow.AddSeconds(seconds);
        }

        public DateTime Expires { get; }

        public bool IsValid
        {
            get { return DateTime.UtcNow < Expires; }
        }

        public HttpResponseMessage ToResponse(HttpRequestMessage request)
        {
            var response = request.CreateResponse(_code);
            if (_content != null)
            {
                response.Content = new ByteArrayContent(_content);
                response.Content.Headers.ContentType = _contentType;
            }
            return response;
        }
    }
}
