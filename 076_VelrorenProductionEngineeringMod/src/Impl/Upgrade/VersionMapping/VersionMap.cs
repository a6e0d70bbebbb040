/*
 * Translates a database version into a display name using VersionMap.Json from the application
 * base directory. The file is deserialized once into a process-wide static instance, and its
 * entries are sorted ascending by version. A lookup returns the exact entry's name, or "Before DB
 * version: " plus the first higher entry's name, or the last entry's name plus " (Newer)". A
 * missing file, a load error or an invalid input version is reported through the caller's log
 * action and yields an empty string.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping
{
    public class VersionMap
    {
        /// <summary>
        /// This cache is assigned only after the file exists and parses. After a missing file it
        /// stays null, so the next call tries the read again.
        /// </summary>
        [JsonIgnore]
        private static VersionMap _versionMap;
        /// <summary>
        /// Each call replaces this action, so the most recent caller's logger receives messages.
        /// </summary>
        [JsonIgnore]
        private static Action<string, Exception> m_logAction;
        [JsonIgnore]
        public const string JSON_FILE = "VersionMap.Json";
        [JsonIgnore]
        public const string VERSIONS = "Versions";

        [JsonProperty(PropertyName = VERSIONS)]
        private UpgradeVersion[] _versions;

        /// <summary>
        /// Unlike GetVersionInfo, Instance logs to the console and returns null when the file is
        /// missing.
        /// </summary>
        public static VersionMap Instance { get { return getVersionMap(defaultActionLog); } }
        public static string GetVersionInfo(Version version, Action<string, Exception> errorLogAction)
        {
            // Versions such as 0.0.5 are rejected before the map is loaded.
            if (version.Major == 0 && version.Minor == 0)
            {
                errorLogAction("Trying to get Version from version map, but input version is invalid", new ArgumentException());
                return string.Empty;
            }

            getVersionMap(errorLogAction);
            return _versionMap == null ? string.Empty : _versionMap.getVersionInfo(version);
        }

        public UpgradeVersion LastVersion
        {
            get
            {
                // This needs a loaded, non-empty map: First throws on an empty list, and a null
                // list throws before that.
                return Versions.OrderByDescending(v => v.Version).First();
            }
        }

        private static void defaultActionLog(string message, Exception t = null)
        {
            Console.WriteLine(message);
            if (t != null)
            {
                Console.WriteLine(t.ToString());
            }
        }

        [JsonIgnore]
        public IEnumerable<UpgradeVersion> Versions
        {
            get
            {
                return _versions;
            }
            set
            {
                // The sequence is materialized into an array, so the ordering applied at load is
                // evaluated once and then fixed.
                _versions = value.ToArray();
            }
        }
        private static VersionMap getVersionMap(Action<string, Exception> logAction)
        {
            m_logAction = logAction;
            if (_versionMap != null)
            {
                return _versionMap;
            }
            try
            {
                // The path is resolved against the application base directory, not the current
                // working directory.
                var jsonPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, JSON_FILE);
                if (!File.Exists(jsonPath))
                {
                    m_logAction("File: " + jsonPath + " does not exist", null);
                    return null;
                }
                var json = File.ReadAllText(jsonPath);
                _versionMap = JsonConvert.DeserializeObject<VersionMap>(json);
                // The ascending sort is what the First, Last and forward scan in getVersionInfo
                // rely on. If the file has no Versions entry, the sort throws, and the catch
                // leaves a cached map with a null list.
                _versionMap.Versions = _versionMap.Versions.OrderBy(v => v.Version);
            }
            catch (Exception exception)
            {
                m_logAction("Error loading json version map", exception);
            }
            return _versionMap;
        }

        private string getVersionInfo(Version targetVersion)
        {
            var version = targetVersion;
            if (Versions == null || !Versions.Any())
            {
                return string.Empty;
            }

            // Version equality compares every component, so 1.2 does not match an entry of 1.2.0.
            var exactVersion = Versions.FirstOrDefault(v => v.Version == version);
            if (exactVersion != null)
            {
                return exactVersion.Name;
            }

            if (version < Versions.First().Version)
            {
                return "Before DB version: " + Versions.First().Name;
            }

            // Because the list is sorted, this finds the nearest higher entry. With entries 1.0,
            // 2.0 and 3.0, a target of 2.5 returns "Before DB version: " plus 3.0's name.
            foreach (var ver in Versions)
            {
                if (ver.Version > version)
                {
                    return "Before DB version: " + ver.Name;
                }
            }
            // Execution gets here only when no entry is higher and none matched exactly; for
            // example, a target of 3.5 against those entries yields "<3.0 name> (Newer)".
            if (version > Versions.Last().Version)
            {
                return Versions.Last().Name + " (Newer)";
            }
            var appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            return appVersion;
        }
    }
}
