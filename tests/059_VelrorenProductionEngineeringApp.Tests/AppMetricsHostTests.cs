using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Velroren.Production.Engineering.AppMetricsCommon;
using Xunit;

namespace Velroren.Production.Engineering.AppMetricsHost.Tests
{
    // One class: the tests set process environment variables that the host inherits.
    public class AppMetricsHostTests
    {
        static readonly string HostPath = Path.Combine(AppContext.BaseDirectory, TelemetryConstants.FileTelemetryHost);

        [Fact]
        public async Task ClientStartsHost_SendsActivities_AndHostWritesThemToAppLogFolder()
        {
            var data = Directory.CreateTempSubdirectory().FullName; // the app data folder of the host
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            Environment.SetEnvironmentVariable("AE_FILE_LOGGING", "true");
            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, "true");
            try
            {
                var service = TelemetryServiceFactory.CreateTelemetryService(new TelemetryAppInfo("Tests", "1.0"));
                Assert.Equal("TelemetryService", service.GetType().Name);

                var sent = false; // the host takes a moment to listen
                for (var i = 0; i < 60 && !sent; i++)
                {
                    sent = await service.AddActivity(new ActivityRequest { Name = "Run" });
                    if (!sent) await Task.Delay(500);
                }
                Assert.True(sent);
                var id = await service.StartActivity(new ActivityRequest { Name = "Op", StartTime = DateTimeOffset.Now });
                Assert.NotEqual(Guid.Empty, id);
                Assert.True(await service.StopActivity(id));
                Assert.False(await service.StopActivity(id));
                Assert.True(await service.Shutdown());

                string[] lines = null;
                for (var i = 0; i < 60 && (lines == null || !lines.Any(l => l.Contains("\"EventType\":\"Op\""))); i++)
                {
                    await Task.Delay(250);
                    var file = Directory.GetFiles(data, "*AppEvents*.json", SearchOption.AllDirectories).SingleOrDefault();
                    lines = file == null ? null : File.ReadAllLines(file);
                }
                Assert.NotNull(lines);
                Assert.Contains(lines, l => l.Contains("\"EventType\":\"Initialized\""));
                Assert.Contains(lines, l => l.Contains("\"EventType\":\"Run\""));
                Assert.Contains(lines, l => l.Contains("\"EventType\":\"Op\"") && l.Contains("\"Duration\""));
                Assert.Single(Directory.GetFiles(data, "AppMetricsHost*.log", SearchOption.AllDirectories));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                Environment.SetEnvironmentVariable("AE_FILE_LOGGING", null);
                Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, null);
            }
        }

        [Fact]
        public void Factory_GivesNullServiceWhenDisabledOrNotCollecting()
        {
            Assert.Equal("NullTelemetryService", TelemetryServiceFactory.CreateTelemetryService(new TelemetryAppInfo("Tests", "1.0")).GetType().Name);

            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, "true");
            Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsEnabled, "true");
            try
            {
                Assert.Equal("NullTelemetryService", TelemetryServiceFactory.CreateTelemetryService(new TelemetryAppInfo("Tests", "1.0")).GetType().Name);
            }
            finally
            {
                Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsCollect, null);
                Environment.SetEnvironmentVariable(TelemetryConstants.EnvAppMetricsEnabled, null);
            }
        }

        [Fact]
        public void WrongRequestId_IsRefusedAndHostEnds()
        {
            using var host = StartHost("wrong-id", FreePort().ToString());
            var output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(30000));
            Assert.Contains("Invalid request ID.", output);
        }

        [Fact]
        public async Task HostRefusesCallsWithoutRequestId_AndEndsWithItsParent()
        {
            using var parent = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
            var port = FreePort();
            using var host = StartHost("", port.ToString(), parent.Id.ToString(), "Tests", "1.0");
            host.BeginOutputReadLine();
            try
            {
                using var client = new HttpClient();
                var url = $"http://localhost:{port}/activity";
                HttpResponseMessage response = null;
                for (var i = 0; i < 60 && response == null; i++)
                {
                    try { response = await client.PostAsync(url, Json("{\"Name\":\"Run\"}")); }
                    catch (HttpRequestException) { await Task.Delay(500); }
                }
                Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
                Assert.Equal("Invalid request ID.", await response.Content.ReadAsStringAsync());

                client.DefaultRequestHeaders.Add(TelemetryConstants.PIPAuthentication, TelemetryConstants.GetPipGuid());
                Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsync($"{url}/{Guid.NewGuid()}/stop", Json(""))).StatusCode);

                parent.Kill();
                Assert.True(host.WaitForExit(30000));
            }
            finally
            {
                if (!parent.HasExited) parent.Kill();
                if (!host.HasExited) host.Kill();
            }
        }

        static StringContent Json(string json) => new StringContent(json, Encoding.UTF8, "application/json");

        static Process StartHost(params string[] args)
        {
            var info = new ProcessStartInfo(HostPath) { UseShellExecute = false, RedirectStandardOutput = true };
            foreach (var arg in args) info.ArgumentList.Add(arg);
            return Process.Start(info);
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
