namespace Velroren.Production.Engineering.AppMetricsHost
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;
    using Microsoft.Extensions.Primitives;
    using Serilog;

    using Velroren.Production.Engineering.AppMetricsCommon;

    /// <summary>
    /// Program entry to start the host service.
    /// </summary>
    public class Program
    {
        #region Fields
        /// <summary>
        /// The default port.
        /// </summary>
        private const int DefaultPort = 5000;
        #endregion

        #region Methods
        /// <summary>
        /// The entry point into the service.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Host.UseSerilog(
            (context, services, configuration) =>
            {
                configuration
                    .ReadFrom.Configuration(context.Configuration)
                    .WriteTo.Console();

                if (TelemetryUtility.IsVariableTrue("AE_FILE_LOGGING"))
                {
                    // Write log file with some folder.
                    var logFolder = TelemetryUtility.GetAppLogFolder();
                    var logFile = System.IO.Path.Combine(logFolder, "AppMetricsHost.log");

                    configuration
                        .WriteTo.File(
                            logFile,
                            fileSizeLimitBytes: 1024 * 1024 * 1024,
                            outputTemplate: "{Timestamp:HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                            rollingInterval: RollingInterval.Day,
                            retainedFileCountLimit: 31
                            );
                }
            });

            // Validate the calling client first.
            var requestId = GetArgument(args, 0, string.Empty);
            if (HeaderValidator.Verify(requestId))
            {
                var port = GetArgument(args, 1, DefaultPort.ToString());
                var processId = int.Parse(GetArgument(args, 2, "-1"));
                var appName = GetArgument(args, 3, string.Empty);
                var appVersion = GetArgument(args, 4, string.Empty);

                if (int.TryParse(port, out var portNumber) == false)
                {
                    Console.WriteLine($"Invalid port parameter. Use default port {DefaultPort}.");
                    portNumber = DefaultPort;
                }

                builder.WebHost.UseUrls($"http://localhost:{portNumber}");

                builder.Services.AddControllers(options => options.Filters.Add<ValidateHeaderAttribute>());

                var app = builder.Build();

                if (processId != -1)
                {
                    app.Logger.LogInformation($"Parent process ID: {processId}");
                    _ = WaitParentProcessAsync(processId, app);
                }

                // Setup TelemetryManager.
                TelemetryManager.Instance.Initialize(app.Logger);
                TelemetryManager.Instance.Startup(appName, appVersion);

                app.MapControllers();

                app.Run();

                TelemetryManager.Instance.Shutdown();
            }
            else
            {
                Console.WriteLine("Invalid request ID.");
            }
        }

        /// <summary>
        /// Waits for the parent process to exit.
        /// </summary>
        /// <param name="processId">The process id.</param>
        /// <param name="webApplication">The web application.</param>
        private static async Task WaitParentProcessAsync(int processId, WebApplication webApplication)
        {
            // Create an event to signal when the parent has exited or a key has been pressed.
            var parentExitEvent = new ManualResetEvent(false);

            // Wait for the Parent Process to Exit in the background.
            _ = Task.Run(() =>
            {
                WaitForParentExitOrKeyPress(processId);

                // Remember order is important, set Event group first to be available for the wait any
                parentExitEvent.Set();
            });

            // Wait for the Parent Process to Exit.
            var lifetime = webApplication.Services.GetRequiredService<IHostApplicationLifetime>();
            var index = await Task.Run(() => WaitHandle.WaitAny(new WaitHandle[] { parentExitEvent }));
            if (index == 0)
            {
                webApplication.Logger.LogInformation($"Parent process has exited, stopping host in 5 seconds...");
                lifetime.StopApplication();
            }
            else
            {
                webApplication.Logger.LogInformation("Unknown wait index {index}, probably using default value in the parameter list.");
            }
        }

        /// <summary>
        /// Waits for the parent exit or key press.
        /// </summary>
        /// <param name="pid">The Process ID.</param>
        private static void WaitForParentExitOrKeyPress(int pid)
        {
            // Wait for parent process to exit
            try
            {
                Process.GetProcessById(pid).WaitForExit();
            }
            catch (ArgumentException)
            {
                // parent process already exited, move on
            }
        }

        /// <summary>
        /// Gets the argument.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <param name="index">The index.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The argument value.</returns>
        private static string GetArgument(string[] args, int index, string defaultValue)
        {
            return args.Length <= index ? defaultValue : args[index];
        }
        #endregion
    }
}
