/*
 * Records which application, version and database version saved a model as a small indented JSON
 * file, and reads such a file back. The version-based constructor fills the fields, and Json.NET
 * writes the private fields under the constant key names. Load recreates an instance through the
 * parameterless constructor. The app version comes from the version map when it has a name for the
 * version, otherwise from the version-handling service's metadata. SetAppVersion can back-fill it
 * later from another fingerprint.
 */
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping
{
    public class JsonVersionFingerPrint
    {
        /// <summary>
        /// These constants are the JSON keys for the private fields below. Renaming one changes the
        /// file format and stops older files from filling that field on Load.
        /// </summary>
        [JsonIgnore]
        public const string SAVEBYAPP = "savedByApp";
        [JsonIgnore]
        public const string SAVEDBYVERSION = "savedByVersion";
        [JsonIgnore]
        public const string DATABASEVERSION = "databaseVersion";
        [JsonIgnore]
        public const string APPVERSION = "appVersion";
        [JsonIgnore]
        public const string VERSIONTIME = "versionTime";
        [JsonIgnore]
        public const string MODELSCHEMAVERSION = "modelSchemaVersion";

        /// <summary>
        /// Json.NET reads and writes these private fields directly because they carry JsonProperty,
        /// so no public setters are needed.
        /// </summary>
        [JsonProperty(PropertyName = SAVEBYAPP)]
        private string _savedByApp;
        [JsonProperty(PropertyName = SAVEDBYVERSION)]
        private string _savedByVersion;
        [JsonProperty(PropertyName = DATABASEVERSION)]
        private string _databaseVersion;
        [JsonProperty(PropertyName = APPVERSION)]
        private string _appVersion;
        /// <summary>
        /// The field is typed object, so a loaded file keeps whatever type the JSON parser
        /// produced. The constructor itself always stores a long.
        /// </summary>
        [JsonProperty(PropertyName = VERSIONTIME)]
        private object _versionTime;
        [JsonProperty(PropertyName = MODELSCHEMAVERSION)]
        private string _modelSchemaVersion;

        /// <summary>
        /// This value is not serialized; only its string form "0.0.1" goes into
        /// _modelSchemaVersion.
        /// </summary>
        private readonly Version _modelSchemaVersionValue = new Version(0, 0, 1);

        /// <summary>
        /// Json.NET uses this constructor during Load, so the persisted fields then come only from
        /// the file.
        /// </summary>
        public JsonVersionFingerPrint()
        {
        }

        public JsonVersionFingerPrint(PipesimVersion version)
        {
            _savedByApp = version.AppName;
            _savedByVersion = version.AppVersionLabel;
            _databaseVersion = version.DatabaseVersionTo;
            // The lookup returns an empty string for a version with major and minor both 0, or
            // when the map file is missing or empty. In that case the service metadata is used,
            // and if that metadata is null too the app version stays empty.
            string appVersion = VersionMap.GetVersionInfo(version.VersionTo, NuLogger.Error);
            if (string.IsNullOrEmpty(appVersion))
            {
                var app = VersionHandlingService.GetService();
                if (app.Metadata != null)
                {
                    appVersion = app.Metadata.AppVersionValue;
                }
            }
            _appVersion = appVersion;
            // This is whole seconds since the Unix epoch in UTC, truncated by the cast; for
            // example, 90.7 seconds after the epoch is stored as 90.
            _versionTime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            _modelSchemaVersion = _modelSchemaVersionValue.ToString();
        }

        public static void CreateJsonVersionFile(PipesimVersion version, string pathToTheFile)
        {
            var jsonFile = new JsonVersionFingerPrint(version);
            var json = JsonConvert.SerializeObject(jsonFile, Formatting.Indented);
            // WriteAllText replaces any existing file at this path.
            File.WriteAllText(pathToTheFile, json);
        }

        public static JsonVersionFingerPrint Load(string filePath)
        {
            // Any read or parse failure is logged and then rethrown unchanged, so callers still
            // have to handle it.
            try
            {
                var json = File.ReadAllText(filePath);
                var jsonFile = JsonConvert.DeserializeObject<JsonVersionFingerPrint>(json);
                return jsonFile;
            }
            catch (Exception exception)
            {
                NuLogger.Error("Error loading json version file", exception);
                throw;
            }
        }

        /// <summary>
        /// The value is copied only when this instance has no app version, so an existing value is
        /// never overwritten. The argument must be non-null in that case.
        /// </summary>
        public void SetAppVersion(JsonVersionFingerPrint jsonVersion)
        {
            if (string.IsNullOrEmpty(AppVersionValue))
            {
                _appVersion = jsonVersion.AppVersionValue;
            }
        }

        /// <summary>
        /// These read-only views are kept out of the JSON, so each value is written once, under its
        /// field's key.
        /// </summary>
        [JsonIgnore]
        public string SavedByAppValue { get { return _savedByApp; } }

        [JsonIgnore]
        public string SavedByVersionValue { get { return _savedByVersion; } }

        [JsonIgnore]
        public string DatabaseVersionValue { get { return _databaseVersion; } }

        [JsonIgnore]
        public string AppVersionValue { get { return _appVersion; } }
    }
}
