using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.WebApiClient.Tests
{
    /// <summary>
    /// A web API host on 127.0.0.1 (a free port) for the client: it serves the Hydra entry point and
    /// API documentation (JSON-LD) and answers the resources the tests register.
    /// </summary>
    internal sealed class FakeWebApi : IDisposable
    {
        public const string Nonce = "test-nonce";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Func<string, Reply>> _routes = new Dictionary<string, Func<string, Reply>>();

        public sealed class Reply
        {
            public int Code = 200;
            public string ContentType = "application/json";
            public string Body = "{}";
        }

        public sealed class Request
        {
            public string Method, Path, Query, Body, Nonce;
        }

        public FakeWebApi(params string[] resources)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = new Uri($"http://127.0.0.1:{port}/pipesim/");
            _listener.Prefixes.Add(BaseUri.ToString());

            // Entry point: each resource's address under the resource's metadata id.
            var root = new StringBuilder("{\"@context\":{\"@vocab\":\"" + BaseUri + "\"},\"@id\":\"" + BaseUri + "\"");
            // API documentation: the operations (id, HTTP method) of each resource.
            foreach (var resource in resources)
            {
                // "Units_2017.1 GET get_units units"
                var part = resource.Split(' ');
                root.Append($",\"metadata#{part[0]}\":{{\"@id\":\"{part[3]}\"}}");
                Documentation.Add($"{{\"@id\":\"metadata#{part[0]}\",\"hydra:supportedOperation\":{{\"@id\":\"metadata#{part[2]}\",\"hydra:method\":\"{part[1]}\"}}}}");
            }
            Route("GET", "", _ => new Reply { Body = root + "}", ContentType = "application/ld+json" });
            Route("GET", "metadata", _ => new Reply
            {
                Body = "{\"@context\":{\"@vocab\":\"" + BaseUri + "\",\"hydra\":\"http://www.w3.org/ns/hydra/core#\",\"rdfs\":\"http://www.w3.org/2000/01/rdf-schema#\"},\"@graph\":[" + string.Join(",", Documentation) + "]}",
                ContentType = "application/ld+json"
            });

            _listener.Start();
            Task.Run(Serve);
        }

        public Uri BaseUri { get; }

        /// <summary>
        /// The nodes of the API documentation (JSON-LD, relative to the documentation's address).
        /// </summary>
        public List<string> Documentation { get; } = new List<string>();

        public ConcurrentQueue<Request> Requests { get; } = new ConcurrentQueue<Request>();

        public void Route(string method, string path, Func<string, Reply> reply)
        {
            _routes[method + " " + path] = reply;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var path = context.Request.Url.AbsolutePath.Substring(BaseUri.AbsolutePath.Length);
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                var request = new Request { Method = context.Request.HttpMethod, Path = path, Query = context.Request.Url.Query, Body = body, Nonce = context.Request.Headers["x-pipesim-nonce"] };
                Requests.Enqueue(request);

                var reply = request.Nonce != Nonce ? new Reply { Code = 403 }
                    : _routes.TryGetValue(request.Method + " " + path, out var route) ? route(body)
                    : new Reply { Code = 404 };
                if (path == "")
                {
                    context.Response.AddHeader("Link", $"<{BaseUri}metadata>; rel=\"http://www.w3.org/ns/hydra/core#apiDocumentation\"");
                }
                if (path == "metadata")
                {
                    context.Response.AddHeader("Cache-Control", "public, max-age=600");
                    context.Response.AddHeader("ETag", "\"1\"");
                }
                context.Response.StatusCode = reply.Code;
                context.Response.ContentType = reply.ContentType;
                var bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
