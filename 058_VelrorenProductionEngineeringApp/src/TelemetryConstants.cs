/*
 * Gathers the fixed strings the telemetry code shares: a header name, a data file name,
 * environment-variable names, telemetry target keywords and app identity values. Many constants
 * are aliases that reuse another constant's value, so both names always hold the same string. Most
 * members are compile-time constants, but some are static fields. LogFolderPath can be reassigned
 * at run time, several readonly strings are empty, and FileTelemetryHost is computed from the
 * running platform when the class is initialized.
 */
namespace Velroren.Production.Engineering.AppMetricsCommon
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    public static class TelemetryConstants
    {
        public const string PipGuidHeaderName = "pip.guid";
        public const string PipEnvDataFileName = "pip.env.dat";
        public const string PipEnvPts = "PTS";
        public const string PipEnvLauncher = "AppDelivery";
        public const string PipEnvOnPrem = "OnPrem";

        public const string MetricsNamespace = "Velroren.Pipesim.";
        public const string DomainName = "Velroren.Pipesim.UI";

        public const string AppInitialized = "Initialized";
        public const string Duration = "Duration";

        public const string AppMetricsFolderName = "AppMetrics";

        public const string AppMetricsHostName = "Velroren.Production.Engineering.AppMetricsHost.exe";

        /// <summary>
        /// This is a plain static field rather than a const, so code can point it at another folder
        /// at run time. The default is a Windows drive path.
        /// </summary>
        public static string LogFolderPath = @"D:\data\LogFiles\AppMetrics";

        /// <summary>
        /// Both PipGuidHeaderName and PipEnvDataFileName start with this prefix.
        /// </summary>
        public const string PipPrefix = "pip.";

        /// <summary>
        /// Readonly and initialized to empty with no static constructor, so it always reads as an
        /// empty string.
        /// </summary>
        public static readonly string OperationName = string.Empty;

        public const string ENV_USER_USERPROFILE = "USER_USERPROFILE";
        public const string ENV_USER_SUBSCRIPTIONID = "USER_SUBSCRIPTIONID";

        public const string ENV_USERDNSDOMAIN = "USERDNSDOMAIN";

        public const string ENV_DELFI_LAUNCHER_ENV = "DELFI_LAUNCHER_ENV";

        public const string ENV_PROJECT_DELFI_LAUNCHER_ENV = "PROJECT_DELFI_LAUNCHER_ENV";

        public const string ENV_USERDOMAIN = "USERDOMAIN";
        public const string ENV_DELFI_PTS = "DELFI_PTS";

        public const string PIPESIM_FEAT_APPMETRICS = "PIPESIM_FEAT_APPMETRICS";

        public const string PIPESIM_FEAT_DIABLEAPPMETRICS = "PIPESIM_FEAT_DISABLEAPPMETRICS";

        public const string PIPESIM_FEAT_APPMETRICS_TELEMETRYTARGET = "PIPESIM_FEAT_APPMETRICS_TELEMETRYTARGET";

        public const string PIPESIM_FEAT_APPMETRICS_DISABLETELEMETRYMETRIC =
            "PIPESIM_FEAT_APPMETRICS_DISABLETELEMETRYMETRIC";

        public const string PIPESIM_FEAT_APPMETRICS_DISABLETELEMETRYADDITIONALCONTEXT =
            "PIPESIM_FEAT_APPMETRICS_DISABLETELEMETRYADDITIONALCONTEXT";

        public const string PIPESIM_FEAT_APPMETRICS_TELEMETRYCONNSTRING =
            "PIPESIM_FEAT_APPMETRICS_TELEMETRYCONNSTRING";

        public const string PIPESIM_FEAT_APPMETRICS_ENABLEFILELOG =
            "PIPESIM_FEAT_APPMETRICS_ENABLEFILELOG";

        public const string PIPESIM_FEAT_APPMETRICS_EVENTSLOGFILE =
            "PIPESIM_FEAT_APPMETRICS_EVENTSLOGFILE";

        /// <summary>
        /// The combined keyword spells out FILE and APPINSIGHTS together, matching the two
        /// single-target keywords below.
        /// </summary>
        public const string TelemetryTargetSundry = "FILEANDAPPINSIGHTS";

        public const string TelemetryTargetAppInsights = "APPINSIGHTS";

        public const string TelemetryTargetFile = "FILE";

        public const string TelemetryTargetDefault = "DEFAULT";
        public const string TelemetryTargetNone = "NONE";

        public const string VelrorenDomain = "VELROREN.COM";

        /// <summary>
        /// These readonly fields start as string.Empty, and the class has no static constructor to
        /// assign them. They therefore always read as empty strings.
        /// </summary>
        public static readonly string LaunchEnv = string.Empty;

        public static readonly string UserDnsDomain = string.Empty;
        public static readonly string UserDomain = string.Empty;
        public static readonly string UserProfile = string.Empty;
        public static readonly string UserSubscriptionId = string.Empty;

        public const string UnhandledException = "UnhandledException";

        /// <summary>
        /// These are static readonly rather than const, so callers read them at run time instead of
        /// having the value copied into their own compiled code.
        /// </summary>
        public static readonly string AppName = "PipeSim";
        public static readonly string AppVersion = "2024.1.113";
        public static readonly string OsVersion = string.Empty;

        /// <summary>
        /// Holds the same text as the UnhandledException constant, but as a readonly field instead
        /// of a const.
        /// </summary>
        public static readonly string Exception = UnhandledException;

        /// <summary>
        /// Each alias below copies another constant's value at compile time, so editing the source
        /// constant changes the alias as well.
        /// </summary>
        public const string PIPAuthentication = PipGuidHeaderName;
        public const string RequestIdName = PipGuidHeaderName;
        public const string AppEvent_Domain = DomainName;
        public const string EnvAppMetricsEnabled = PIPESIM_FEAT_DIABLEAPPMETRICS;
        public const string EnvAppMetricsCollect = PIPESIM_FEAT_APPMETRICS;
        public const string EnvVelrorenQuarter = PIPESIM_FEAT_APPMETRICS_DISABLETELEMETRYADDITIONALCONTEXT;
        public const string FileEnvDataLauncher = PipEnvDataFileName;
        public const string AppDeliveryEnvType = PipEnvLauncher;
        public const string ProductionEnvType = PipEnvPts;
        public const string VarEnv = ENV_DELFI_LAUNCHER_ENV;
        public const string PtsVarEnv = ENV_DELFI_PTS;
        public const string ProcessVarEnv = ENV_PROJECT_DELFI_LAUNCHER_ENV;
        /// <summary>
        /// This is the only entry in the alias block with its own literal value.
        /// </summary>
        public const string EnvSeparator = "-";
        public const string FolderTelemetryBinX64Release = AppMetricsFolderName;

        // The host program's file: the apphost has no extension outside Windows.
        public static readonly string FileTelemetryHost = RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
            ? AppMetricsHostName : Path.GetFileNameWithoutExtension(AppMetricsHostName);

        /// <summary>
        /// Always returns an empty string without reading any header, file or environment value.
        /// </summary>
        public static string GetPipGuid()
        {
            return string.Empty;
        }
    }
}
