using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using Unity;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;

namespace Velroren.Production.Engineering.WebApi.WebServer
{
    /// <summary>
    /// The host's web server: an HttpListener on 127.0.0.1 that hands each request to Web API's
    /// HttpServer, with the controllers from the host's container, the routes of the resources
    /// ("api" for the entry point, "api/{controller}/{id}" for the rest) and the nonce check. It
    /// reports its address in the status entry the client waits for (its "href").
    /// </summary>
    public static class Server
    {
        public static readonly Guid AddressEntry = new Guid("311FD0D8-CC33-4B5E-B47E-7077C0851A61");

        /// <summary>
        /// Starts the server on the port (a free one for 0). On success the handle stops it and
        /// the out text is the address of the API; otherwise None, and the out text the reason.
        /// </summary>
        public static IStrictOption<IDisposable> StartServer(IUnityContainer container, IStatus status, int port, out string errors, string nonce)
        {
            try
            {
                if (port == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }

                var baseAddress = "http://127.0.0.1:" + port + "/";
                var configuration = new HttpConfiguration();
                configuration.Routes.MapHttpRoute(LinkCreator.RootRoute, "api", new { controller = "Root" });
                configuration.Routes.MapHttpRoute(LinkCreator.DefaultRoute, "api/{controller}/{id}", new { id = RouteParameter.Optional });
                configuration.Services.Replace(typeof(IHttpControllerActivator), container.Resolve<IHttpControllerActivator>());
                configuration.MessageHandlers.Add(new NonceHandler(nonce));
                configuration.EnsureInitialized();

                var handle = new ServerHandle(new HttpServer(configuration), baseAddress);
                errors = baseAddress + "api/";
                status.AddStatusEntry(StatusEntryKind.Marker, DateTime.UtcNow, AddressEntry, "PIPESIM SERVER ADDRESS", errors,
                    new Dictionary<string, string> { { "href", errors } });
                return StrictOption.Some<IDisposable>(handle);
            }
            catch (Exception ex)
            {
                errors = ex.Message;
                status.SignalException(ex);
                status.SignalError("The web server could not start: " + ex.Message);
                return StrictOption.None<IDisposable>();
            }
        }

        private sealed class ServerHandle : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly HttpMessageInvoker _invoker;

            public ServerHandle(HttpServer server, string baseAddress)
            {
                _invoker = new HttpMessageInvoker(server);
                _listener.Prefixes.Add(baseAddress);
                _listener.Start();
                Task.Run(Listen);
            }

            private async Task Listen()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await _listener.GetContextAsync().ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    var _ = Task.Run(() => Answer(context));
                }
            }

            private async Task Answer(HttpListenerContext context)
            {
                try
                {
                    using (var request = ToRequest(context.Request))
                    using (var response = await _invoker.SendAsync(request, CancellationToken.None).ConfigureAwait(false))
                    {
                        context.Response.StatusCode = (int)response.StatusCode;
                        foreach (var header in response.Headers)
                        {
                            context.Response.Headers.Add(header.Key, string.Join(", ", header.Value));
                        }

                        if (response.Content != null)
                        {
                            foreach (var header in response.Content.Headers.Where(h => h.Key != "Content-Length"))
                            {
                                context.Response.Headers.Add(header.Key, string.Join(", ", header.Value));
                            }

                            var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                            context.Response.ContentLength64 = body.Length;
                            await context.Response.OutputStream.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
                        }
                    }
                }
                catch (Exception)
                {
                    context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                }
                finally
                {
                    context.Response.Close();
                }
            }

            private static HttpRequestMessage ToRequest(HttpListenerRequest listenerRequest)
            {
                var request = new HttpRequestMessage(new HttpMethod(listenerRequest.HttpMethod), listenerRequest.Url);
                if (listenerRequest.HasEntityBody)
                {
                    var body = new MemoryStream();
                    listenerRequest.InputStream.CopyTo(body);
                    body.Position = 0;
                    request.Content = new StreamContent(body);
                }

                foreach (var name in listenerRequest.Headers.AllKeys)
                {
                    var values = listenerRequest.Headers.GetValues(name);
                    if (!request.Headers.TryAddWithoutValidation(name, values) && request.Content != null)
                    {
                        request.Content.Headers.TryAddWithoutValidation(name, values);
                    }
                }

                return request;
            }

            public void Dispose()
            {
                _listener.Close();
                _invoker.Dispose();
            }
        }
    }
}
