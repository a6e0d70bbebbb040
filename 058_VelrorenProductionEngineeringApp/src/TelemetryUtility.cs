/*
 * Gathers environment facts for telemetry: environment variables looked up in process, user, then
 * machine scope, the metrics host executable path, the launcher env-data file text, and a default
 * tag dictionary. Building tags starts with a launch environment value, computed once and cached
 * in a static field, then adds OS, domain, profile and subscription tags unless an opt-out
 * variable is true. The factory in this document relies on the variable checks, machine-name
 * check, host path and file-text helpers to choose between a real and a null service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using static System.Environment;

namespace Velroren.Production.Engineering.AppMetricsCommon
{
    /// <summary>
    /// Provides utility methods for the telemetry service.
    /// </summary>
    public class TelemetryUtility
    {
        /// <summary>
        /// Cached launch environment text, set on the first GetEnvType call and reused while
        /// non-blank, so later changes to the env-data file or variables are not picked up.
        /// </summary>
        private static string _envType;

        public static Dictionary<string, string> GetDefaultTags()
        {
            // A new dictionary is built on every call, so callers may change it freely.
            var tags = new Dictionary<string, string>();
            UpdateIfNotNull(tags, TelemetryConstants.LaunchEnv, GetEnvType());
            AddAdditionalTags(tags);

            return tags;
        }

        public static bool IsVariableTrue(string envName)
        {
            // Only a case-insensitive "true" counts: "True" or "TRUE" pass, while "1", "yes" or "
            // true" with a space fail because the value is not trimmed.
            var value = GetEnvironmentVariable(envName)?.ToLower() ?? string.Empty;
            return value == true.ToString().ToLower();
        }

        /// <summary>
        /// Get App Specific log folder.
        /// </summary>
        /// <returns>string.</returns>
        public static string GetAppLogFolder()
        {
            return Path.Combine(
                GetFolderPath(SpecialFolder.LocalApplicationData),
                TelemetryConstants.LogFolderPath,
                GetAssemblyVersion());
        }

        public static bool IsVelrorenEnv()
        {
            try
            {
                var computerName = GetEnvironmentVariable("COMPUTERNAME");
                // Case-insensitive substring match, e.g. a COMPUTERNAME of "ab-velroren-01"
                // returns true; a missing variable returns false.
                return !string.IsNullOrEmpty(computerName) && computerName.ToUpperInvariant().Contains("VELROREN".ToUpperInvariant());
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetAssemblyVersion()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            return version == null ? "1.0" : $"{version.Major}.{version.Minor}";
        }

        /// <summary>
        /// Get the specified variable in the process, if not found in user, if not found in machine env.
        /// </summary>
        /// <param name="variableName">Name of the environment variable to get.</param>
        /// <returns>string.</returns>
        public static string GetEnvironmentVariable(string variableName)
        {
            // Scopes are tried in this order and the first usable value wins, so a process-level
            // value overrides user and machine settings.
            var targets = new[]
            {
                EnvironmentVariableTarget.Process,
                EnvironmentVariableTarget.User,
                EnvironmentVariableTarget.Machine,
            };

            foreach (var target in targets)
            {
                var value = Environment.GetEnvironmentVariable(variableName, target);
                // Whitespace-only values are treated as unset and the next scope is tried.
                if (!string.IsNullOrWhiteSpace(value)) return value;
            }

            // Returns an empty string, never null, when no scope has a value.
            return string.Empty;
        }

        /// <summary>
        /// Determines the path to the APP Metrics (.Net C++) executable.
        /// </summary>
        /// <returns>The path to the executable.</returns>
        internal static string GetAppMetricsHostPath()
        {
            string host = Path.Combine(TelemetryPath.GetExecutingAssemblyFolder(), TelemetryConstants.FileTelemetryHost);
            // Falls back to the host inside the x64 release subfolder when none sits next to the
            // assembly.
            if (!File.Exists(host))
            {
                host = Path.Combine(
                    TelemetryPath.GetExecutingAssemblyFolder(),
                    TelemetryConstants.FolderTelemetryBinX64Release,
                    TelemetryConstants.FileTelemetryHost);
            }

            // The fallback path is returned even if it does not exist; the factory checks
            // File.Exists itself.
            return host;
        }

        internal static string GetCleanText(string pipEnvDataFile)
        {
            // Removes every line break, including inner ones, e.g. "ab\r\ncd\n" becomes "abcd"; a
            // lone "\r" is kept.
            return File.ReadAllText(pipEnvDataFile).Replace("\r\n", string.Empty).Replace("\n", string.Empty);
        }

        private static void UpdateIfNotNull(Dictionary<string, string> tags, string key, string value)
        {
            // Null or blank values add nothing, while a non-blank value overwrites any existing
            // entry for the key.
            if (string.IsNullOrWhiteSpace(value)) return;
            tags[key] = value;
        }

        /// <summary>
        ///   Gets the launcher type.
        /// </summary>
        /// <returns>string.</returns>
        private static string GetEnvType()
        {
            if (string.IsNullOrWhiteSpace(_envType))
            {
                // Reads the env-data file from the x64 release subfolder, while the factory's
                // IsPtsOrAppDelivery reads it from the assembly folder itself.
                var pipEnvDataFile = Path.Combine(
                    TelemetryPath.GetExecutingAssemblyFolder(),
                    TelemetryConstants.FolderTelemetryBinX64Release,
                    TelemetryConstants.FileEnvDataLauncher);
                // A missing file yields an empty string, which falls through to the launcher form
                // in DetermineEnvType.
                var pipEnv = File.Exists(pipEnvDataFile) ? GetCleanText(pipEnvDataFile) : string.Empty;
                _envType = DetermineEnvType(pipEnv);
            }

            return _envType;
        }

        private static string DetermineEnvType(string pipEnv)
        {
            // Comparison ignores case; app delivery and unknown values both use the launcher form,
            // and only production uses the PTS form.
            if (TelemetryConstants.AppDeliveryEnvType.Equals(pipEnv, StringComparison.InvariantCultureIgnoreCase))
            {
                return GetLauncherEnvType(pipEnv);
            }

            if (TelemetryConstants.ProductionEnvType.Equals(pipEnv, StringComparison.InvariantCultureIgnoreCase))
            {
                return GetPtsEnvType(pipEnv);
            }

            return GetLauncherEnvType(pipEnv); // Didn't find anything, default to launcher
        }

        private static string GetLauncherEnvType(string pipEnv)
        {
            // Result is the file text, the separator, then the variable, e.g. text "X" and
            // variable "Y" give "X", separator, "Y"; an unset variable leaves just the text and
            // separator.
            return pipEnv + TelemetryConstants.EnvSeparator + GetEnvironmentVariable(TelemetryConstants.VarEnv);
        }

        private static string GetPtsEnvType(string pipEnv)
        {
            var env = GetEnvironmentVariable(TelemetryConstants.PtsVarEnv) ?? GetEnvironmentVariable(TelemetryConstants.ProcessVarEnv)?.ToUpper() ?? string.Empty;

            return pipEnv + TelemetryConstants.EnvSeparator + env;
        }

        private static void AddAdditionalTags(Dictionary<string, string> tags)
        {
            // When the opt-out variable is true, only the launch environment tag is kept.
            if (IsVariableTrue(TelemetryConstants.EnvVelrorenQuarter)) return;

            UpdateIfNotNull(tags, TelemetryConstants.OsVersion, RuntimeInformation.OSDescription);
            UpdateIfNotNull(tags, TelemetryConstants.UserDnsDomain, GetEnvironmentVariable("USERDNSDOMAIN"));
            // UserDomainName comes from System.Environment via the static import, not from a
            // variable lookup.
            UpdateIfNotNull(tags, TelemetryConstants.UserDomain, UserDomainName);
            UpdateIfNotNull(tags, TelemetryConstants.UserProfile, GetEnvironmentVariable(TelemetryConstants.UserProfile));
            UpdateIfNotNull(tags, TelemetryConstants.UserSubscriptionId, GetEnvironmentVariable(TelemetryConstants.UserSubscriptionId));
        }
    }
}
