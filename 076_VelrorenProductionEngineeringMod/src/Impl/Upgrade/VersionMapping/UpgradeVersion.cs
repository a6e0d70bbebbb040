/*
 * One entry of the version map: a version string and a display name, stored in JSON under the keys
 * "version" and "name". The version is parsed into a System.Version on every read and never
 * cached.
 */
using Newtonsoft.Json;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping
{
    public class UpgradeVersion
    {
        [JsonIgnore]
        public const string VERSION = "version";
        [JsonIgnore]
        public const string NAME = "name";

        [JsonProperty(PropertyName = VERSION)]
        private string _version;
        [JsonProperty(PropertyName = NAME)]
        private string _name;

        public UpgradeVersion()
        {
        }

        public UpgradeVersion(string versionNr, string versionName)
        {
            _version = versionNr;
            _name = versionName;
        }

        [JsonIgnore]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [JsonIgnore]
        public Version Version
        {
            get
            {
                return parseVersion();
            }
        }

        /// <summary>
        /// Version.Parse runs on every access, for example "2.1" becomes 2.1. It throws
        /// ArgumentNullException when the string is null and FormatException when it is malformed,
        /// and sorting the map calls it repeatedly.
        /// </summary>
        private Version parseVersion()
        {
            return Version.Parse(_version);
        }
    }
}
