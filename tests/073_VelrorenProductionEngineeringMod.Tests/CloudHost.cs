using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Velroren.Production.Engineering.Model.Cloud.Tests
{
    /// <summary>One request the fake service received.</summary>
    internal sealed class ReceivedRequest
    {
        public string Method;
        public string Path;
        public WebHeaderCollection Headers;
        public byte[] Body;
        public string BodyText => Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// A model service on 127.0.0.1 at a free port: answers each request with the reply the test
    /// gives for its method and path, 404 when there is none, and records what it received.
    /// </summary>
    internal sealed class FakeCloudService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Func<int, (int status, string contentType, byte[] body)>> _replies =
            new Dictionary<string, Func<int, (int, string, byte[])>>();
        public readonly List<ReceivedRequest> Requests = new List<ReceivedRequest>();

        public FakeCloudService()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        /// <summary>The reply to the n-th (1-based) request for this method and path.</summary>
        public void Reply(string method, string path, Func<int, (int, string, byte[])> reply) => _replies[method + " " + path] = reply;

        public void Reply(string method, string path, int status, string json) =>
            Reply(method, path, n => (status, "application/json", Encoding.UTF8.GetBytes(json)));

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                var request = new ReceivedRequest
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Headers = (WebHeaderCollection)context.Request.Headers,
                    Body = body.ToArray()
                };
                int count;
                lock (Requests)
                {
                    Requests.Add(request);
                    count = Requests.Count(r => r.Method == request.Method && r.Path == request.Path);
                }

                var (status, contentType, reply) = _replies.TryGetValue(request.Method + " " + request.Path, out var answer)
                    ? answer(count)
                    : (404, "text/plain", Encoding.UTF8.GetBytes("no such resource"));
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>The desktop's folders, kept under a fresh temporary folder.</summary>
    internal sealed class TestDirectoryService : IDirectoryService
    {
        public TestDirectoryService(string root)
        {
            Root = root;
            Directory.CreateDirectory(AppDataPipesimFolder);
        }

        public string Root { get; }
        public string ProjectFolder => GetOrCreateTemporaryFolder("project");
        public string TempDirectoryRoot => Root;
        public void Copy(string sourceDirectory, string targetDirectory, bool deleteExisting = false) => throw new NotSupportedException();
        public void CopyAll(DirectoryInfo source, DirectoryInfo target) => throw new NotSupportedException();

        public bool DeleteDirectory(string target_dir, int secondsToWait = 3)
        {
            Directory.Delete(target_dir, true);
            return true;
        }

        public string GetOrCreateTemporaryFolder(string folderName) =>
            Directory.CreateDirectory(Path.Combine(Root, "temp", folderName ?? "process")).FullName;

        public string AppDataPipesimFolder => Path.Combine(Root, "appdata");
        public string AppDataFennovikPipesimFolder => Path.Combine(Root, "appdata-fennovik");
    }

    /// <summary>
    /// Registers what the desktop registers before it talks to the cloud, each test in a fresh
    /// temporary folder, and a fake model service.
    /// </summary>
    public abstract class CloudHost : IDisposable
    {
        internal readonly FakeCloudService Service = new FakeCloudService();
        internal readonly TestDirectoryService Directories =
            new TestDirectoryService(Path.Combine(Path.GetTempPath(), "cloud-tests-" + Guid.NewGuid().ToString("N")));
        private readonly List<Type> _registered = new List<Type>();

        protected CloudHost()
        {
            Register(typeof(IDirectoryService), Directories);
        }

        protected void Register(Type serviceType, object service)
        {
            ServiceDirectory.RemoveService(serviceType);
            ServiceDirectory.AddService(serviceType, service);
            _registered.Add(serviceType);
        }

        /// <summary>An unsigned token that expires after the given minutes.</summary>
        protected static string Token(double minutes)
        {
            string Encode(string json) => Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            var exp = DateTimeOffset.UtcNow.AddMinutes(minutes).ToUnixTimeSeconds();
            return Encode("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Encode("{\"exp\":" + exp + ",\"email\":\"a@b.c\"}") + ".";
        }

        public void Dispose()
        {
            Service.Dispose();
            _registered.ForEach(ServiceDirectory.RemoveService);
            Directory.Delete(Directories.Root, true);
        }
    }
}
