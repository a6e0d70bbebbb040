/*
 * Sends application telemetry as app events through an IAppEventService that is built once and
 * held in a static field. Startup stores the app name and version, builds the service
 * configuration from environment variables (targets, log file, connection string, metric and
 * disclosure settings), creates the service and then sends an "Initialized" event, so Startup must
 * run before any event is sent. Activities are kept in a static concurrent dictionary from
 * StartActivity until StopActivity, which adds a Duration tag and sends them through AddActivity.
 * Shutdown flushes, stops and disposes the service and clears the field.
 */
using Velroren.AppEvents;
using Velroren.Petrel.Apm;
using Velroren.Production.Engineering.AppMetricsCommon;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Velroren.Production.Engineering.AppMetrics
{
    class AppEventsProvider : ITelemetryProvider
    {
        /// <summary>
        /// Static, so every instance shares one service; AddActivity uses it without a null check,
        /// so sending before Startup or after Shutdown throws NullReferenceException.
        /// </summary>
        static IAppEventService _appEventService;
        /// <summary>
        /// Open activities keyed by the Guid StartActivity returns; only StopActivity removes
        /// entries, so an activity that is never stopped stays here for the life of the process.
        /// </summary>
        static readonly ConcurrentDictionary<Guid, ActivityRequest> ActivityRequests = new ConcurrentDictionary<Guid, ActivityRequest>();

        private string _appName;
        private string _appVersion;
        private readonly ILogger _logger;
        private string _appEventsLogFile;

        public AppEventsProvider(ILogger logger)
        {
            _logger = logger;
        }

        public ILogger Logger => _logger;

        public void Startup(string appName, string appVersion)
        {
            _appName = appName;
            _appVersion = appVersion;
            // The service must exist before AddInitialized, which sends through it.
            StartupServer();
            AddInitialized();
        }

        public void Shutdown()
        {
            if (_appEventService != null)
            {
                // Flushing before Stop gives queued events a chance to be written out, with 3000
                // as the service's flush limit.
                _appEventService.Flush(3000);
                _appEventService.Stop();
                (_appEventService as IDisposable)?.Dispose();
                _appEventService = null;
            }
        }

        public Guid StartActivity(ActivityRequest request)
        {
            LogMsg("EventsProvider::StartActivity()");
            Guid id = Guid.NewGuid();
            // A fresh Guid makes a key clash practically impossible, so the TryAdd result is not
            // checked.
            ActivityRequests.TryAdd(id, request);
            return id;
        }

        public bool AddActivityTags(Guid id, Dictionary<string, string> tags)
        {
            // An unknown or already stopped id leaves everything unchanged and returns false.
            if (!ActivityRequests.TryGetValue(id, out var request))
            {
                return false;
            }
            request.AddTags(tags);
            return true;
        }

        public bool StopActivity(Guid id)
        {
            LogMsg("EventsProvider::StopActivity()");
            // TryRemove lets each id send at most one event; a repeated or concurrent second call
            // finds nothing and returns false.
            if (ActivityRequests.TryRemove(id, out var request))
            {
                // Elapsed seconds formatted with the invariant culture, e.g. 1.5 seconds gives
                // "1.5" in every locale rather than "1,5".
                request.AddTag("Duration", (DateTimeOffset.Now - request.StartTime).TotalSeconds.ToString(CultureInfo.InvariantCulture));

                AddActivity(request);
                return true;
            }
            return false;
        }

        private void StartupServer()
        {
            Velroren.Petrel.Apm.TelemetryConfig config = new Velroren.Petrel.Apm.TelemetryConfig();
            string version = TelemetryUtility.GetAssemblyVersion();
            config.AppVersion = version;
            config.SessionId = Guid.NewGuid().ToString();
            config.TenantName = null;
            LogMsg("AppEventsProvider::StartupServer()::config.SessionId : " + config.SessionId);

            // Metrics stay off unless Application Insights is a target and the variable tested
            // below is not true.
            TelemetryMetricContext metric = new TelemetryMetricContext { Enabled = false };

            TelemetrySessionContext session = new TelemetrySessionContext
            {
                Disclose = false
            };

            config.Target = GetTelemetryTarget(session);
            session.AddProgress("Telemetry.LocalFile", config.Target.ToString());

            // HasFlag is used because the target can combine LocalFile and ApplicationInsights, so
            // both branches may run.
            if (config.Target.HasFlag(TelemetryTarget.LocalFile))
            {
                AppEventsLogFile = GetAppEventsLogFile(version);
                config.FileName = AppEventsLogFile;
            }
            if (config.Target.HasFlag(TelemetryTarget.ApplicationInsights))
            {
                config.ConnectionString = TelemetryConfig.GetConnectionString();
                session.AddProgress("Telemetry.ApplicationInsights", config.ConnectionString);

                // Summation metrics are turned on unless the variable named by the decoded string
                // is set true.
                if (!TelemetryUtility.IsVariableTrue(XorStringDecoder.DecryptString("", 25454)))
                {
                    metric.Enabled = true;
                    metric.MetricNamespace = "AppMetrics";
                    metric.MetricType = "Summation";
                }
                // Machine, OS and user details are disclosed unless this second variable is true;
                // the USERDOMAIN variable is preferred over Environment.UserDomainName.
                if (!TelemetryUtility.IsVariableTrue(XorStringDecoder.DecryptString("", 3934)))
                {
                    session.Disclose = true;
                    session.MachineName = Environment.MachineName;
                    session.OSVersion = Environment.OSVersion.VersionString;
                    session.UserName = Environment.UserName;
                    session.UserDomain = Environment.GetEnvironmentVariable("USERDOMAIN") ?? Environment.UserDomainName;
                }
            }

            TelemetryServiceContext context = new TelemetryServiceContext(config, metric, session);
            _appEventService = Velroren.Petrel.Apm.TelemetryServiceFactory.Create(context);
        }
        /// <summary>
        /// A non-blank override path is returned with %NAME% tokens expanded and its directory is
        /// not created; otherwise the major version is the text before the first '.' (e.g. "5.2.1"
        /// gives "5", "7" stays "7") and the directory of the generated path is created if missing.
        /// </summary>
        private static string GetAppEventsLogFile(string version)
        {
            string path = TelemetryUtility.GetEnvironmentVariable("VELROREN_PETREL_AM_APP_EVENT_PATH");
            if (string.IsNullOrWhiteSpace(path))
            {
                version = version.Split(new char[] { '.' }, 2)[0];
            }
            else
            {
                return Environment.ExpandEnvironmentVariables(path);
            }
            string logFile = GetTelemetryLogFilePath(version);
            string logDir = Path.GetDirectoryName(logFile);
            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }
            return logFile;
        }

        private static string GetTelemetryLogFilePath(string majorVersion)
        {
            // Date and process id make the name differ per day and per process, so concurrent
            // processes write separate files.
            string logPath = Path.Combine(TelemetryUtility.GetAppLogFolder(), "Petrel\\{NameOfSchedulerAppExe}.AppEvents-{Version-Major}.{Date}-{ProcessId}.json");
            DateTimeOffset now = DateTimeOffset.Now;
            logPath = logPath
                .Replace("{Date}", now.ToString("yyyyMMdd"))
                .Replace("{Time}", now.ToString("HHmmss"))
                .Replace("{ProcessId}", Process.GetCurrentProcess().Id.ToString())
                .Replace("{Version-Major}", majorVersion);
            // Only %NAME% environment tokens are expanded here; brace placeholders are left as
            // they are.
            logPath = Environment.ExpandEnvironmentVariables(logPath);
            return logPath;
        }

        /// <summary>
        /// The default is ApplicationInsights, plus LocalFile when the write-local variable is
        /// true; the server variable then picks the result, where the first and last branches
        /// (including an unset variable) return that default. E.g. unset server variable and
        /// write-local true gives ApplicationInsights|LocalFile, while the experimental name gives
        /// None.
        /// </summary>
        private static TelemetryTarget GetTelemetryTarget(TelemetrySessionContext session)
        {
            TelemetryTarget target = TelemetryTarget.ApplicationInsights;
            bool isVelrorenEnv = TelemetryUtility.IsVelrorenEnv();
            session.AddProgress("IsVelrorenEnv", isVelrorenEnv ? "True" : "False");

            if (TelemetryUtility.IsVariableTrue(Constants.TelemetryWriteLocal))
            {
                target |= TelemetryTarget.LocalFile;
            }

            string key = Environment.GetEnvironmentVariable("VELROREN_PETREL_AM_APP_EVENT_SERVER");
            session.AddProgress("VELROREN_PETREL_AM_APP_EVENT_SERVER", key);

            if (key == XorStringDecoder.DecryptString("", 60135))
            {
                return target;
            }
            else if (key == XorStringDecoder.DecryptString("", 54368))
            {
                return TelemetryTarget.LocalFile;
            }
            else if (key == Constants.VelrorenEnvName)
            {
                return TelemetryTarget.LocalFile | TelemetryTarget.ApplicationInsights;
            }
            else if (key == Constants.PerfEnvName)
            {
                return TelemetryTarget.ApplicationInsights;
            }
            else if (key == Constants.ExperimentalEnvName)
            {
                return TelemetryTarget.None;
            }
            else
            {
                return target;
            }
        }

        private void LogMsg(string msg)
        {
            // No logger means messages are dropped.
            Logger?.LogInformation(msg);
        }

        private void AddInitialized()
        {
            ActivityRequest request = new ActivityRequest {Name = "Initialized", Description = "Initialized"};
            request.AddTag(TelemetryConstants.OperationName, "Initialized");
            AddActivity(request);
        }

        /// <summary>
        /// Looks up the manifest by domain and request name and registers one the first time a name
        /// is seen, using the request's description; every tag then becomes a payload entry. It
        /// always returns true, so failures surface only as exceptions from the service.
        /// </summary>
        public bool AddActivity(ActivityRequest request)
        {
            EnsureDefaultTags(request);
            AppEventManifest manifest = _appEventService.GetAppEventManifest(TelemetryConstants.AppEvent_Domain, request.Name);
            if (manifest == null)
            {
                manifest = new AppEventManifest
                {
                    Domain = TelemetryConstants.AppEvent_Domain,
                    EventType = request.Name,
                    Description = request.Description
                };
                _appEventService.RegisterAppEventManifest(manifest);
            }

            IAppEventPayload payload = _appEventService.CreateAppEventPayload(manifest);
            AddPayload(request, payload);
            _appEventService.SendEvent(payload);
            return true;
        }

        private void EnsureDefaultTags(ActivityRequest request)
        {
            request.EnsureDefaultTags();
            // Name and version are added after the request's own defaults, so each event carries
            // the values passed to Startup.
            request.AddTag(TelemetryConstants.AppName, _appName);
            request.AddTag(TelemetryConstants.AppVersion, _appVersion);
        }

        private static void AddPayload(ActivityRequest request, IAppEventPayload payload)
        {
            foreach (var kv in request.Tags)
            {
                payload.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// Set only when LocalFile is a target; otherwise it stays null.
        /// </summary>
        public string AppEventsLogFile
        {
            get => _appEventsLogFile;
            private set => _appEventsLogFile = value;
        }
    }
}
