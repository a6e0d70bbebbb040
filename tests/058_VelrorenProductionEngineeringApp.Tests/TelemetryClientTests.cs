using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.AppMetricsCommon;
using Xunit;

namespace Velroren.Production.Engineering.AppMetricsCommon.Tests
{
    // One class: the tests put a host program beside the client and set process environment variables.
    // The host program is a script that writes down the arguments it was started with; the test then
    // answers the client's calls on the port the client handed it.
    public class TelemetryClientTests : IDisposable
    {
        static readonly string ClientFolder = Path.GetDirectoryName(typeof(TelemetryServiceFactory).Assembly.Location);
        static readonly string HostFolder = Path.Combine(ClientFolder, TelemetryConstants.FolderTelemetryBinX64Release);
        static readonly string HostPath = Path.Combine(HostFolder, TelemetryConstants.FileTelemetryHost);
        static readonly string EnvDataPath = Path.Combine(ClientFolder, TelemetryConstants.FileEnvDataLauncher);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, null);
            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsEnabled, null);
            File.Delete(EnvDataPath);
            if (Directory.Exists(HostFolder)) Directory.Delete(HostFolder, true);
        }

        [Fact]
        public void Factory_WithoutHost_GivesNullService_AndSaysSo()
        {
            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, "true");

            var service = TelemetryServiceFactory.CreateTelemetryService(new TelemetryAppInfo(null, null), out var message);

            Assert.Equal("NullTelemetryService", service.GetType().Name);
            Assert.Contains("dotnetHostPath:False | IsTelemetryEnabled:False | IsCollectionEnabled:True", message);
        }

        [Fact]
        public async Task Factory_WithHost_StartsIt_AndActivitiesReachIt()
        {
            var service = CreateServiceWithHost(out var message);
            Assert.Equal("TelemetryService", service.GetType().Name);
            Assert.Contains("dotnetHostPath:True | IsTelemetryEnabled:False | IsCollectionEnabled:True", message);

            var args = HostArguments(); // request id, port, parent process, application name and version
            Assert.Equal(new[] { "", Process.GetCurrentProcess().Id.ToString(), "Tests", "1.0" }, new[] { args[0], args[2], args[3], args[4] });

            using (var host = new Host(int.Parse(args[1]), HttpStatusCode.OK))
            {
                var request = new ActivityRequest { Name = "Op", StartTime = DateTimeOffset.Now };
                request.AddTags(new Dictionary<string, string> { { "Case", "Well 1" } });
                var id = await service.StartActivity(request);
                Assert.Equal(host.ActivityId, id);
                Assert.True(await service.StopActivity(id));

                var report = new ActivityRequest { Name = "Unhandled Exception" };
                report.AddTag(TelemetryConstants.Exception, "boom");
                Assert.True(await service.AddActivity(report));
                Assert.True(await service.Shutdown());

                Assert.Equal(new[] { "/activity/start", $"/activity/{id}/stop", "/activity/", "/shutdown/" }, host.Paths.ToArray());
                Assert.All(host.RequestIds, value => Assert.Equal(TelemetryConstants.GetPipGuid(), value));
                Assert.Equal("Op", (string)host.Bodies[0]["Name"]);
                Assert.Equal("Well 1", (string)host.Bodies[0]["Tags"]["Case"]);
                Assert.Equal("boom", (string)host.Bodies[2]["Tags"][TelemetryConstants.Exception]);
            }
        }

        [Fact]
        public void Factory_WithHost_CollectsOnlyWhenAskedOrLaunchedAndNotDisabled()
        {
            WriteHost();
            var appInfo = new TelemetryAppInfo("Tests", "1.0");
            Assert.Equal("NullTelemetryService", TelemetryServiceFactory.CreateTelemetryService(appInfo).GetType().Name);

            File.WriteAllText(EnvDataPath, "AppDelivery\r\n");
            Assert.Equal("TelemetryService", TelemetryServiceFactory.CreateTelemetryService(appInfo, out var message).GetType().Name);
            Assert.Contains("IsPtsVelrorenEnv:True", message);
            HostArguments();

            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsEnabled, "TRUE");
            Assert.Equal("NullTelemetryService", TelemetryServiceFactory.CreateTelemetryService(appInfo).GetType().Name);
        }

        [Fact]
        public async Task CallsToHostThatDoesNotAnswer_FailQuietly()
        {
            var service = CreateServiceWithHost(out _);
            HostArguments();

            Assert.Equal(Guid.Empty, await service.StartActivity(new ActivityRequest { Name = "Op" }));
            Assert.False(await service.StopActivity(Guid.NewGuid()));
            Assert.False(await service.AddActivity(new ActivityRequest { Name = "Run" }));
            Assert.False(await service.Shutdown());
        }

        [Fact]
        public async Task CallsTheHostRefuses_FailQuietly()
        {
            var service = CreateServiceWithHost(out _);
            using (var host = new Host(int.Parse(HostArguments()[1]), HttpStatusCode.BadRequest))
            {
                Assert.Equal(Guid.Empty, await service.StartActivity(new ActivityRequest { Name = "Op" }));
                Assert.False(await service.StopActivity(Guid.NewGuid()));
                Assert.False(await service.AddActivity(new ActivityRequest { Name = "Run" }));
                Assert.Equal(3, host.Paths.Count);
            }
        }

        static ITelemetryService CreateServiceWithHost(out string message)
        {
            WriteHost();
            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, "true");
            return TelemetryServiceFactory.CreateTelemetryService(new TelemetryAppInfo("Tests", "1.0"), out message);
        }

        static void WriteHost()
        {
            Directory.CreateDirectory(HostFolder);
            File.WriteAllText(HostPath, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.args\"\n");
            Process.Start(new ProcessStartInfo("chmod", $"+x \"{HostPath}\"") { UseShellExecute = false }).WaitForExit();
        }

        // The arguments the client started its host with; waits until the host has run.
        static string[] HostArguments()
        {
            var file = HostPath + ".args";
            for (var i = 0; i < 100 && !File.Exists(file); i++) Thread.Sleep(100);
            var args = File.ReadAllLines(file);
            File.Delete(file);
            return args;
        }

        // Answers the client's calls as the host does, with the given status.
        sealed class Host : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            readonly HttpStatusCode status;

            public Host(int port, HttpStatusCode status)
            {
                this.status = status;
                listener.Prefixes.Add($"http://localhost:{port}/");
                listener.Start();
                Task.Run(Serve);
            }

            public Guid ActivityId { get; } = Guid.NewGuid();
            public List<string> Paths { get; } = new List<string>();
            public List<string> RequestIds { get; } = new List<string>();
            public List<JObject> Bodies { get; } = new List<JObject>();

            async Task Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }

                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream)) body = reader.ReadToEnd();
                    Paths.Add(context.Request.Url.AbsolutePath);
                    RequestIds.Add(context.Request.Headers[TelemetryConstants.RequestIdName]);
                    Bodies.Add(body.Length == 0 ? null : JObject.Parse(body));

                    var answer = status != HttpStatusCode.OK ? "Invalid request ID."
                        : context.Request.Url.AbsolutePath.EndsWith("/start") ? new JObject { ["ActivityId"] = ActivityId }.ToString() : string.Empty;
                    var bytes = System.Text.Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = (int)status;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
