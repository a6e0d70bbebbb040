/*
 * Launches a local helper executable as a child process, then talks to it over HTTP on the
 * loopback interface to record activities. The constructor picks a free port and starts the child
 * with that port, the header value, this process's id and the app name and version, without
 * awaiting the outcome. Every later call builds its URL from the stored port. AddActivity,
 * StartActivity, StopActivity and Shutdown each POST JSON through PostJsonAsync and turn any
 * exception into a console message plus a false or empty result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.AppMetricsCommon
{
    internal class TelemetryService : ITelemetryService
    {
        private readonly TelemetryAppInfo _appInfo;

        /// <summary>
        /// Set synchronously in StartTelemetryServer before its first await, so it is filled in
        /// when the constructor returns unless the port lookup throws.
        /// </summary>
        private string  _portNumber;
        /// <summary>
        /// Held only from Process.Start until both output streams close; after that it is disposed
        /// and nulled, so Kill then does nothing.
        /// </summary>
        private Process _process;

        private const string Host             = "http://localhost";
        private const string ActivityApi      = "activity";

        internal TelemetryService(string hostPath, TelemetryAppInfo appInfo)
        {
            _appInfo = appInfo;
            // The task is discarded: the method runs synchronously up to its first await, which
            // sets the port and starts the process, and then keeps reading output in the
            // background.
            _ = StartTelemetryServer(hostPath);
        }

        public async Task<bool> AddActivity(ActivityRequest activityRequest)
        {
            try
            {
                string url = $"{Host}:{_portNumber}/{ActivityApi}/";
                await PostJsonAsync(url, activityRequest);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public async Task<Guid> StartActivity(ActivityRequest activityRequest)
        {
            try
            {
                string url = $"{Host}:{_portNumber}/{ActivityApi}/start";
                var response = await PostJsonAsync(url, activityRequest);
                string jsonResponse = await response.Content.ReadAsStringAsync();
                var actResponse = JsonConvert.DeserializeObject<ActivityResponse>(jsonResponse);
                var activityId = actResponse.ActivityId;
                return activityId;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Guid.Empty stands for failure, including a non-success status or a body that
                // cannot be deserialized.
                return Guid.Empty;
            }
        }

        public async Task<bool> StopActivity(Guid activityId)
        {
            try
            {
                // The id travels in the path, for example activity/{guid}/stop, so the body is
                // left empty.
                string url = $"{Host}:{_portNumber}/{ActivityApi}/{activityId}/stop";
                await PostJsonAsync(url, null);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public async Task<bool> Shutdown()
        {
            try
            {
                string url = $"{Host}:{_portNumber}/shutdown/";
                await PostJsonAsync(url, null);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public void Kill()
        {
            if (_process != null)
            {
                // Nulling the field after disposal makes repeated calls harmless.
                _process.Kill();
                _process.Dispose();
                _process = null;
            }
        }

        /// <summary>
        /// Uses a new client per call and sends contentObj as JSON, or an empty string when null.
        /// EnsureSuccessStatusCode throws on any non-success status, which the callers' catch
        /// blocks turn into failure results.
        /// </summary>
        private async Task<HttpResponseMessage> PostJsonAsync(string url, object contentObj)
        {
            using (var client = new HttpClient())
            {
                AddDefaultHeader(client);
                var content = new StringContent(contentObj != null ? JsonConvert.SerializeObject(contentObj) : string.Empty, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, content);
                response.EnsureSuccessStatusCode();
                return response;
            }
        }

        private static void AddDefaultHeader(HttpClient client)
        {
            client.DefaultRequestHeaders.Add(TelemetryConstants.PIPAuthentication, TelemetryConstants.GetPipGuid());
        }

        internal async Task<bool> StartTelemetryServer(string hostPath)
        {
            try
            {
                // Must precede Process.Start, since the port is the child's second argument.
                _portNumber = FindAvailablePort().ToString();

                // Arguments come out as, for example, "value" 51234 4812 "name" "version". Shell
                // execution is off because redirecting output requires it.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = hostPath,
                    Arguments = string.Join(" ",  WrapInQuotes(TelemetryConstants.GetPipGuid()), _portNumber, Process.GetCurrentProcess().Id,
                        WrapInQuotes(_appInfo.AppName), WrapInQuotes(_appInfo.AppVersion)),
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };

                _process = Process.Start(startInfo);
                if (_process == null)
                {
                    Console.WriteLine("Telemetry server not started!");
                    return false;
                }

                var outputTask = ReadStreamAsync(_process.StandardOutput);
                var errorTask = ReadStreamAsync(_process.StandardError);

                // Reading both streams at once keeps either pipe from filling and stalling the
                // child; this completes only once the child closes both.
                await Task.WhenAll(outputTask, errorTask);

                _process?.Dispose();
                _process = null;
                await Task.CompletedTask;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        private static async Task ReadStreamAsync(StreamReader reader)
        {
            string line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                Console.WriteLine(line);
            }
        }

        private static int FindAvailablePort()
        {
            // Port 0 asks the OS for any free loopback port. The listener is stopped at once so
            // the child can bind to that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string WrapInQuotes(string argument)
        {
            // Quoting keeps a value that contains spaces, such as an app name, as a single
            // argument.
            return "\"" + argument + "\"";
        }
    }
}
