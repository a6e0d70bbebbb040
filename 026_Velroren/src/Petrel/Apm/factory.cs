/*
 * Builds the application's telemetry service from a TelemetryServiceContext and keeps shared
 * session state. Create chooses brokers by config.Target and keeps only those that come up active.
 * It clears the Target flags of any that failed and falls back to a mock broker when no usable
 * service remains. It then stores the context, logs the starting payloads and registers the
 * built-in manifests. TelemetrySessionContext keeps session details in a NameValueCollection, and
 * TelemetryUtils holds write-once process-wide ids plus a UTC time formatter.
 */
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Velroren.Petrel.Apm;

using System;
using System.Collections.Generic;
using Velroren.AppEvents;
using Velroren.AppEvents.Engine;

#region    --- T E L E M E T R Y   S E R V I C E   F A C T O R Y ---

/// <summary>
/// Factory to create IAppEventsService service defined by configuration context
/// </summary>
public static class TelemetryServiceFactory
{
    /// <summary>
    /// Factory context for later reference
    /// </summary>
    static TelemetryServiceContext context;

    /// <summary>
    /// Manifest
    /// </summary>
    static IList<AppEventManifest> manifests;

    /// <summary>
    /// Create telemetry service based upon supplied context
    /// </summary>
    public static IAppEventService
        Create(TelemetryServiceContext context)
    {
        // A null context fails before any broker is created or any static state changes.
        if (context == null)
        {
            throw new ArgumentNullException(nameof(context));
        }

        var config = context.Config;
        // Target is matched against single case labels; a combined flag value that equals none of
        // them falls to the default and gets the mock broker.
        var target = config.Target;

        IAppEventService service = null;
        switch (target)
        {
            case TelemetryTarget.File:
                // TelemetryService throws ArgumentNullException if CreateBroker returns null, so
                // this path needs a broker object even when that broker is not active.
                var fileService = new TelemetryService(TelemetryBrokerFactory.CreateBroker<FileTelemetryWriter>(context));
                // IsServiceEnabled requires the broker to be Active and the base service to be
                // enabled. Otherwise this service is discarded, and service stays null for the
                // fallback below.
                if (fileService != null && fileService.IsServiceEnabled())
                {
                    service = fileService;
                }
                else
                {
                    // Clearing the File bit removes it from config.Target, so the target logged
                    // below no longer includes it.
                    config.Target &= ~TelemetryTarget.File;
                    TelemetryLogger.LogWarning($"{TelemetryTarget.File} is disabled ({fileService.State})");
                }

                break;

            case TelemetryTarget.AppInsights:
                var aiService = new TelemetryService(TelemetryBrokerFactory.CreateBroker<InsightsTelemetryBroker>(context));
                if (aiService != null && aiService.IsServiceEnabled())
                {
                    service = aiService;
                }
                else
                {
                    config.Target &= ~TelemetryTarget.AppInsights;
                    TelemetryLogger.LogWarning($"{TelemetryTarget.AppInsights} is disabled ({aiService.State})");
                }

                break;

            case TelemetryTarget.Sundry:
                // Unlike the single-target paths, this one tests each broker's State directly and
                // returns the combined service even if neither broker was added.
                var sundryService = new SundryTelemetryService();

                var file = TelemetryBrokerFactory.CreateBroker<FileTelemetryWriter>(context);
                if (file != null && file.State == BrokerState.Active)
                {
                    sundryService.AddBroker(file);
                }
                else
                {
                    config.Target &= ~TelemetryTarget.File;
                    // file may be null when the factory returns no broker, so its state is read
                    // conditionally here.
                    TelemetryLogger.LogWarning($"{TelemetryTarget.File} is disabled ({file?.State})");
                }

                var ai = TelemetryBrokerFactory.CreateBroker<InsightsTelemetryBroker>(context);
                if (ai != null && ai.State == BrokerState.Active)
                {
                    sundryService.AddBroker(ai);
                }
                else
                {
                    config.Target &= ~TelemetryTarget.AppInsights;
                    TelemetryLogger.LogWarning($"{TelemetryTarget.AppInsights} is disabled ({ai?.State})");
                }

                service = sundryService;
                break;

            case TelemetryTarget.None:
            default:
                service = new TelemetryService(TelemetryBrokerFactory.CreateBroker<MockTelemetryBroker>(context));
                break;
        }

        // Reached when a File or AppInsights service was not enabled; the mock broker gives
        // callers a non-null service.
        if (service == null)
        {
            service = new TelemetryService(TelemetryBrokerFactory.CreateBroker<MockTelemetryBroker>(context));
        }

        // Stored only after a service exists, so GetContext stays null until the first Create that
        // gets this far; each later call replaces it.
        TelemetryServiceFactory.context = context;

        var configPayload = context.ConfigPayload;
        TelemetryLogger.LogInformation("Info", $"Original {configPayload.EventType()}", configPayload.Properties());

        var sessionPayload = context.SessionPayload;
        TelemetryLogger.LogInformation("Info", $"Original {sessionPayload.EventType()}", sessionPayload.Properties());

        // Logged after the switch, so Target reflects any flags cleared above.
        TelemetryLogger.LogInformation("Info", $"Running telemetry target is {config.Target}", null);

        // Every created service registers the same cached manifest list, which PredefinedManifests
        // builds on first use.
        PredefinedManifests?.ToList().ForEach(m => service.RegisterAppEventManifest(m));

        // Done
        return service;
    }

    /// <summary>
    /// Fetch factory context
    /// </summary>
    public static TelemetryServiceContext GetContext => context;

    /// <summary>
    /// Predefined manifests
    /// </summary>
    public static IEnumerable<AppEventManifest> PredefinedManifests =>
        manifests ?? (manifests = GetManifests());

    /// <summary>
    /// Provide preknonw service-owned manifests
    /// </summary>
    static IList<AppEventManifest> GetManifests()
    {
        // Built once by PredefinedManifests and then reused from the static field.
        return new List<AppEventManifest>
        {
            new()
            {
                Domain = "Velroren.Petrel.Apm",
                EventType = "ErrorEvent",
                Description = "Errors occuring telemetry execution",
                PropertyDescriptions = new Dictionary<string, string>
                {
                    ["Code"] = "Contains the failing operation's last-error code value",
                    ["Message"] = "Describes the error",
                    ["EventLink"] = "Links to a telemetry event assosiated with this error"
                }
            }
        };
    }
}

#endregion

[Serializable]
public class TelemetrySessionContext
{
    public bool Disclose;

    /// <summary>
    /// NameValueCollection lets several values share one key: AddProgress appends, while the
    /// property setters replace.
    /// </summary>
    public NameValueCollection Context { get; } = new();

    readonly string MACHINE_NAME = "MachineName";
    readonly string OS_VERSION = "OSVersion";
    readonly string USER_NAME = "UserName";
    readonly string USER_DOMAIN = "UserDomainName";

    public void AddProgress(TelemetryTarget t, string msg)
    {
        AddProgress(t.ToString(), msg);
    }

    public void AddProgress(string target, string msg)
    {
        // Add keeps earlier entries for the same target, so AddProgress("File", "a") followed by
        // AddProgress("File", "b") leaves Context["File"] as "a,b".
        Context.Add(target, msg);
    }

    public string MachineName
    {
        get => Context[MACHINE_NAME];
        // Null or empty input is stored as "Unknown", so after any set the getter returns a
        // non-empty value; before any set it returns null.
        set => Context[MACHINE_NAME] = !string.IsNullOrEmpty(value) ? value : "Unknown";
    }

    public string OSVersion
    {
        get => Context[OS_VERSION];
        set => Context[OS_VERSION] = !string.IsNullOrEmpty(value) ? value : "Unknown";
    }

    public string UserName
    {
        get => Context[USER_NAME];
        // A null or empty user name becomes "Anonymous" rather than "Unknown".
        set => Context[USER_NAME] = !string.IsNullOrEmpty(value) ? value : "Anonymous";
    }

    public string UserDomain
    {
        get => Context[USER_DOMAIN];
        set => Context[USER_DOMAIN] = !string.IsNullOrEmpty(value) ? value : "Unknown";
    }
}

[Serializable]
public static class TelemetryUtils
{
    static string sid;
    static string pid;
    static string appVer;

    /// <summary>
    /// ToUniversalTime treats a DateTime of Unspecified kind as local time. The output has seven
    /// fractional-second digits and a trailing Z, and uses the invariant culture so separators do
    /// not vary by locale.
    /// </summary>
    public static string ToUtcTime(DateTime dateTime)
    {
        return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ",
            System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string SessionId
    {
        get => sid;
        set
        {
            // Write-once: the first non-empty value sticks, while null, empty or later values are
            // ignored, so setting "a" then "b" leaves "a". ProjectId and AppVersion follow the
            // same rule.
            if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(sid)) sid = value;
        }
    }

    public static string ProjectId
    {
        get => pid;
        set
        {
            if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(pid)) pid = value;
        }
    }

    public static string AppVersion
    {
        get => appVer;
        set
        {
            if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(appVer)) appVer = value;
        }
    }
}
